/*
 * An absence entry whose Descricao shows the date and the HH:mm time of the given Marcacao, both
 * read from its single Data value.
 */
using WK;
using WK.Radar.Ponto.Objetos;

namespace PNPremio.Domain
{
    class FaltaAusencia : FaltaPremio
    {
        private readonly Marcacao marcacaoAusencia;

        public FaltaAusencia(Marcacao marcacaoAusencia)
        {
            this.marcacaoAusencia = marcacaoAusencia;
        }

        public override string Descricao
        {
            get { return string.Format("{0}Hor. Obrg: {1}", marcacaoAusencia.Data.FormatDateTimeToString(), marcacaoAusencia.Data.ToString("HH:mm")); }
        }
    }
}
