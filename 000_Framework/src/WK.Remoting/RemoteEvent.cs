using System;

namespace WK.Remoting
{
	/// <summary>Progress of a job running on another thread: a message, how far it is, whether it ended.</summary>
	[Serializable]
	public class RemoteEventArgs : EventArgs
	{
		public RemoteEventArgs(string mensagem, int atual, int total, bool terminou = false)
		{
			Mensagem = mensagem;
			Atual = atual;
			Total = total;
			Terminou = terminou;
		}

		public string Mensagem { get; }
		public int Atual { get; }
		public int Total { get; }
		public bool Terminou { get; }

		/// <summary>The report that the job ended.</summary>
		public static RemoteEventArgs Fim(string mensagem = "") { return new RemoteEventArgs(mensagem, 1, 1, true); }
	}

	public delegate void RemoteEventHandler(object sender, RemoteEventArgs e);

	/// <summary>Hands the reports of a job to whoever listens to RemoteEvent.</summary>
	public class RemoteEventListener
	{
		public event RemoteEventHandler RemoteEvent;

		/// <summary>The handler the job reports through.</summary>
		public RemoteEventHandler GetLocalRemoteEventHandler()
		{
			return (sender, e) => RemoteEvent?.Invoke(sender, e);
		}
	}
}
