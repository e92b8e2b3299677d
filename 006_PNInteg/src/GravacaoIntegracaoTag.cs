using System;
using WK.Radar.Objetos;
using WK.Remoting;

namespace PNInteg
{
	/// <summary>
	/// Classe de controle da integração, que é passada para o método Grava da classe de Registro.
	/// </summary>
	class GravacaoIntegracaoTag
	{
		/// <summary>
		/// The handler is required and fixed at construction; the result is filled in by the editor
		/// after each successful integration.
		/// </summary>
		private RemoteEventHandler remoteEventHandler;
		private WK.Radar.Ponto.Biz.ResultadoIntegracaoFolha resultado;

		/// <summary>
		/// Construtor.
		/// </summary>
		/// <param name="remoteEventHandler">Delegado para chamada remota do evento.</param>
		public GravacaoIntegracaoTag(RemoteEventHandler remoteEventHandler)
		{
			// A null handler is rejected here because the editor subscribes it to each remote
			// listener without a check.
			if (remoteEventHandler == null)
				throw new ArgumentNullException("remoteEventHandler");

			this.remoteEventHandler = remoteEventHandler;
		}

		/// <summary>
		/// Resultado da integração.
		/// </summary>
		public WK.Radar.Ponto.Biz.ResultadoIntegracaoFolha Resultado
		{
			get { return resultado; }
			set { resultado = value; }
		}

		public RemoteEventHandler RemoteEventHandler
		{
			get { return remoteEventHandler; }
		}
	}
}
