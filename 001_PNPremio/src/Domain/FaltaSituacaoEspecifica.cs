/*
 * Records an award fault caused by an excluded Situacao on a given day. Its text is the formatted
 * date joined directly to the situation's description.
 */
using System;
using WK;
using WK.Radar.Objetos;

namespace PNPremio.Domain
{
    internal class FaltaSituacaoEspecifica : FaltaPremio
    {
        private readonly Situacao situacao;
        private readonly DateTime dataFalta;

        public FaltaSituacaoEspecifica(Situacao situacao, DateTime dataFalta)
        {
            this.situacao = situacao;
            this.dataFalta = dataFalta;
        }


        public override string Descricao
        {
            get { return string.Format("{0}Situação: {1}", StringHelper.FormatDateTimeToString(dataFalta), situacao.Descricao); }
        }
    }
}
