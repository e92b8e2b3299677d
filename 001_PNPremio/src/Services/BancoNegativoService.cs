/*
 * Turns an hours-bank movement list into a FaltaBancoNegativo when the last movement is a PAR
 * movement with a subtraction balance operation. That absence carries the movement's compensation
 * balance as a TimeSpan; in every other case the result is null.
 */
using System.Collections.Generic;
using System.Linq;
using WK;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using PNPremio.Domain;

namespace PNPremio.Services
{
    class BancoNegativoService
    {
        public FaltaBancoNegativo ApuraFalta(ICollection<MovimentoBancoDeHoras> movimentos)
        {
            // An empty collection yields no absence, and a null one throws on Count.
            if (movimentos.Count == 0)
            {
                return null;
            }
            
            var ultimoMovimento = movimentos.Last();

            if (TerminouComSaldoNegativo(ultimoMovimento))
            {
                var timeSpanSaldo = ultimoMovimento.SaldoCompensacao.TotalHoras.ParaTimeSpan();

                return new FaltaBancoNegativo(timeSpanSaldo);
            }
            return null;
        }

        private static bool TerminouComSaldoNegativo(MovimentoBancoDeHoras ultimoMovimento)
        {
            return ultimoMovimento.Tipo == TipoMovimentoBH.PAR && ultimoMovimento.TipoOperacaoSaldo == TipoOperacao.Subtracao;
        }
    }
}
