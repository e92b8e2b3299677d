using System;
using System.Windows.Forms;

namespace WK.Windows
{
	/// <summary>A Windows Forms program of the framework: Run shows its main form.</summary>
	public class WinApp
	{
		public static WinApp Current { get; private set; }

		public WinApp()
		{
			Current = this;
		}

		private string titulo;

		public string Nome { get; set; }
		/// <summary>The title of the program's windows; a program that sets only Nome has that as its title.</summary>
		public string Titulo
		{
			get { return titulo ?? Nome; }
			set { titulo = value; }
		}
		public Form MainForm { get; private set; }

		/// <summary>Creates the main form of the given type and runs the program until it closes.</summary>
		public void Run(Type tipoMainForm)
		{
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException -= OnThreadException;
			Application.ThreadException += OnThreadException;
			MainForm = (Form)Activator.CreateInstance(tipoMainForm, true);
			MainForm.Text = Titulo;
			// The company opens before the form shows, so its Load handlers find it open; a check
			// there may already have closed the program.
			Iniciou();
			if (MainForm.IsDisposed)
				return;
			Application.Run(MainForm);
		}

		/// <summary>Runs once the main form is created, before it shows.</summary>
		protected virtual void Iniciou()
		{
		}

		private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			Current.MostraErro(e.Exception);
		}

		/// <summary>Shows an error that reached the program.</summary>
		public void MostraErro(Exception erro)
		{
			string texto = erro.Message;
			for (Exception interna = erro.InnerException; interna != null; interna = interna.InnerException)
				texto += Environment.NewLine + interna.Message;
			MessageBox.Show(MainForm, texto, Titulo, MessageBoxButtons.OK,
				erro is WKConsistenciaException ? MessageBoxIcon.Exclamation : MessageBoxIcon.Error);
		}
	}
}
