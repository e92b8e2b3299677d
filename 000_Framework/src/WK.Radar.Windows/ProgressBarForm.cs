using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WK.Remoting;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>What a progress window shows before the first report.</summary>
	public class ParametrosProgressBar
	{
		public ParametrosProgressBar() : this("Processando...") { }
		public ParametrosProgressBar(string mensagemInicial) { MensagemInicial = mensagemInicial; }

		public string MensagemInicial { get; set; }
	}

	/// <summary>
	/// Shows the progress that a job on another thread reports through GetRemoteEventHandler;
	/// it closes itself when the job reports that it ended (also when that came before it showed), and the job's
	/// thread goes on only once it has closed.
	/// </summary>
	public class ProgressBarForm : BaseForm
	{
		private readonly Label mensagemLabel = new Label { Left = 12, Top = 12, Width = 396, Height = 32 };
		private readonly ProgressBar progressBar = new ProgressBar { Left = 12, Top = 48, Width = 396, Height = 20 };
		private readonly Button abortarButton = new Button { Text = "Abortar", Left = 333, Top = 78, Width = 75 };
		private readonly object trava = new object();
		private readonly Thread criador = Thread.CurrentThread;
		private readonly ManualResetEvent fechou = new ManualResetEvent(false);
		private bool terminou;

		public ProgressBarForm()
		{
			Text = WK.Windows.WinApp.Current?.Titulo ?? "";
			ClientSize = new Size(420, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			ShowInTaskbar = false;
			Controls.AddRange(new Control[] { mensagemLabel, progressBar, abortarButton });
			abortarButton.Click += (s, e) => { Abortou = true; abortarButton.Enabled = false; };
			FormPodeAbortar = true;
		}

		/// <summary>Whether the user may ask the job to stop.</summary>
		public bool FormPodeAbortar
		{
			get { return abortarButton.Visible; }
			set { abortarButton.Visible = value; }
		}

		/// <summary>The user asked the job to stop.</summary>
		public bool Abortou { get; private set; }

		public ParametrosProgressBar ParametrosProgressBar { get; set; }

		public RemoteEventHandler GetRemoteEventHandler()
		{
			return OnRemoteEvent;
		}

		private void OnRemoteEvent(object sender, RemoteEventArgs e)
		{
			lock (trava)
			{
				if (e.Terminou)
					terminou = true;
				if (IsHandleCreated)
					BeginInvoke((Action)(() => Mostra(e)));
			}
			if (e.Terminou && Thread.CurrentThread != criador)
				fechou.WaitOne();
		}

		/// <summary>Closes the window now, or as soon as it shows.</summary>
		public void Termina()
		{
			OnRemoteEvent(this, RemoteEventArgs.Fim());
		}

		private void Mostra(RemoteEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Mensagem))
				mensagemLabel.Text = e.Mensagem;
			if (e.Total > 0)
			{
				progressBar.Maximum = e.Total;
				progressBar.Value = Math.Min(e.Atual, e.Total);
			}
			if (e.Terminou && Visible)
				Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			fechou.Set();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			mensagemLabel.Text = ParametrosProgressBar?.MensagemInicial ?? "Processando...";
			lock (trava)
				if (terminou)
					BeginInvoke((Action)Close);
		}
	}
}
