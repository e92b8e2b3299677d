/*
 * Holds the inputs and the output of one save pass of EfetuarCalculoRegistroEditor. The editor
 * reads it from the event tag: it takes the remote event handler, the period bounds, the earlier
 * changed apuração, the keep-values flag and the extra employee ids to remove. It writes each
 * ResultadoApuracao back into Resultado.
 */
namespace PNCalc
{
    using System;
    using WK.Radar.Ponto.Biz;
    using WK.Radar.Ponto.Objetos;
    using WK.Remoting;

    internal class CalculoTag
    {
        private RemoteEventHandler remoteEventHandler;

        private uint[] idsFuncionariosRemover;

        public CalculoTag(RemoteEventHandler remoteEventHandler, uint[] idsFuncionariosRemover)
        {
            // A handler is required because OnGravaRegistros subscribes it to a new listener on
            // every save, while the id array is stored as given.
            if (remoteEventHandler == null) throw new ArgumentNullException("remoteEventHandler");

            this.remoteEventHandler = remoteEventHandler;
            this.idsFuncionariosRemover = idsFuncionariosRemover;
        }

        public RemoteEventHandler RemoteEventHandler
        {
            get { return remoteEventHandler; }
        }

        public uint[] IdsFuncionariosRemover
        {
            get { return this.idsFuncionariosRemover; }
        }

        public DateTime InicioPeriodoApuracao { set; get; }

        public DateTime FimPeriodoApuracao { set; get; }

        public FuncionariosApuradosList ApuracaoAlterada { set; get; }

        public bool ManterValoresApuracaoAnterior { set; get; }

        public ResultadoApuracao Resultado { set; get; }
    }
}
