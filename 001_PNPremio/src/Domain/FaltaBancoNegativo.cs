using System;

namespace PNPremio.Domain
{
    /// <summary>
    /// Loss caused by a negative hour-bank balance.
    /// </summary>
    internal class FaltaBancoNegativo : FaltaPremio
    {
        private TimeSpan saldo;

        public FaltaBancoNegativo(TimeSpan saldo)
        {
            this.saldo = saldo;
        }


        public override string Descricao
        {
            // The minus sign is fixed text, so the balance is expected as a positive size.
            get { return string.Format("Saldo negativo Horário Flexível (-{0:00}:{1:00})", (int)saldo.TotalHours, saldo.Minutes); }
        }
    }
}
