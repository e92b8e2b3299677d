/*
 * Checks one day's calculated situations against the configured list of excluded situations and
 * returns a fault for each match. The excluded list is kept as given and is enumerated again on
 * every call.
 */
using System.Collections.Generic;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using System;
using PNPremio.Domain;

namespace PNPremio.Services
{
    internal class SituacaoNaoPermitidaService
    {
        private readonly IEnumerable<Situacao> situacoesNaoPermitidas;

        public SituacaoNaoPermitidaService(IEnumerable<Situacao> situacoesNaoPermitidas)
        {
            this.situacoesNaoPermitidas = situacoesNaoPermitidas;
        }

        public IEnumerable<FaltaSituacaoEspecifica> ApuraFaltas(DateTime data, IEnumerable<SituacaoApurada> situacoesApuradas)
        {
            IList<FaltaSituacaoEspecifica> faltas = new List<FaltaSituacaoEspecifica>();

            // Matching is by Id, and every matching pair adds its own fault. A situation that
            // appears twice in the day, or an Id listed twice among the excluded situations, gives
            // more than one fault for the same date.
            foreach (SituacaoApurada situacaoApurada in situacoesApuradas)
            {
                foreach (Situacao situacaoNaoPermitida in situacoesNaoPermitidas)
                {
                    if (situacaoNaoPermitida.Id == situacaoApurada.IdSituacao)
                    {
                        faltas.Add(new FaltaSituacaoEspecifica(situacaoNaoPermitida, data));
                    }
                }
            }

            return faltas;
        }
    }
}
