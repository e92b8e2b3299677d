/*
 * Collects the punches (Marcacao) that show flexible-hours use and turns them into a single fault
 * whose text lists each punch's date and time. Punches are added one at a time or passed in all
 * together at construction.
 */
using System.Collections.Generic;
using System.Text;
using WK;
using WK.Radar.Ponto.Objetos;

namespace PNPremio.Domain
{
    internal class FaltaUsoHorarioFlexivel : FaltaPremio
    {
        private readonly IList<Marcacao> marcacoes;

        public FaltaUsoHorarioFlexivel()
        {
            marcacoes = new List<Marcacao>();
        }

        public FaltaUsoHorarioFlexivel(IEnumerable<Marcacao> marcacoes)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not change this fault.
            this.marcacoes = new List<Marcacao>(marcacoes);
        }


        public void AdicionaMarcacao(Marcacao marcacao)
        {
            marcacoes.Add(marcacao);
        }


        public override string Descricao
        {
            get
            {
                var descricao = new StringBuilder();
                descricao.Append("Hor. Flex: ");

                foreach (Marcacao marcacao in marcacoes)
                {
                    // Each punch adds its formatted date, its HH:mm time and a trailing space, so
                    // the text always ends with a space when there is at least one punch.
                    descricao.Append(string.Format("{0} {1} ", StringHelper.FormatDateTimeToString(marcacao.Data), marcacao.Data.ToString("HH:mm")));
                }

                return descricao.ToString();
            }
        }
    }
}
