/*
 * Controls that show what a REP reported of itself as a two-column list. The first row names the
 * REP, and then there is one row per key and value in the status. The Digicon variant appends one
 * row per reader after those rows, and the Trix variant adds nothing. VisualizaStatusRepForm hosts
 * any such control in a dialog sized from it. WaitForm is a modeless message window updated from a
 * job's progress events.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Ponto.Biz.IntegRep;
using WK.Radar.Ponto.Biz.IntegRep.Digicon;
using WK.Windows.Forms;

namespace WK.Radar.Ponto.Windows
{
	/// <summary>What a REP reported of itself, one line per value.</summary>
	public class VisualizaStatusRep : UserControl
	{
		/// <summary>
		/// Protected so subclasses can append rows after the base constructor has filled the list.
		/// </summary>
		protected readonly ListView lista = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public VisualizaStatusRep(StatusRep status)
		{
			Size = new Size(420, 260);
			lista.Columns.Add("Informação", 160);
			lista.Columns.Add("Valor", 240);
			lista.Items.Add(new ListViewItem(new[] { "REP", status.Rep.Codigo + " - " + status.Rep.Descricao }));
			foreach (var valor in status.Valores)
				lista.Items.Add(new ListViewItem(new[] { valor.Key, valor.Value }));
			Controls.Add(lista);
		}
	}

	/// <summary>The state of a Trix REP.</summary>
	public class VisualizaStatusRepTrixUserControl : VisualizaStatusRep
	{
		public VisualizaStatusRepTrixUserControl(StatusRep status) : base(status) { }
	}

	/// <summary>The state of a Digicon REP, with its readers.</summary>
	public class VisualizaStatusRepDigiconUserControl : VisualizaStatusRep
	{
		public VisualizaStatusRepDigiconUserControl(StatusRepDigicon status) : base(status)
		{
			// A null Leitores shows no reader rows instead of failing.
			foreach (var leitor in status.Leitores ?? Enumerable.Empty<WK.Radar.Ponto.Objetos.REPs.LeitorRep>())
				lista.Items.Add(new ListViewItem(new[] { "Leitor " + leitor.Numero, leitor.Descricao }));
		}
	}

	/// <summary>The window of a REP's state.</summary>
	public class VisualizaStatusRepForm : BaseForm
	{
		public VisualizaStatusRepForm(UserControl status)
		{
			Text = "Status do REP";
			StartPosition = FormStartPosition.CenterParent;
			// The 30 extra pixels of height leave room for the Fechar button docked below the
			// control.
			ClientSize = new Size(status.Width, status.Height + 30);
			status.Dock = DockStyle.Fill;
			var fechar = new Button { Text = "Fechar", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
			Controls.Add(status);
			Controls.Add(fechar);
			// CancelButton makes Esc close the dialog, just like the button.
			CancelButton = fechar;
		}
	}
}

namespace WK.Radar.Windows
{
	/// <summary>A small "wait" window shown while a short job runs on the same thread.</summary>
	public class WaitForm : BaseForm
	{
		private readonly Label mensagem = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Aguarde..." };

		public WaitForm(Form owner)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 60);
			Controls.Add(mensagem);
			// Shown modelessly only when the owner is visible; otherwise the form is created but
			// never shown.
			if (owner != null && owner.Visible)
				Show(owner);
		}

		/// <summary>The job's reports change the message.</summary>
		public WK.Remoting.RemoteEventHandler GetRemoteEventHandler()
		{
			return (s, e) =>
			{
				if (!string.IsNullOrEmpty(e.Mensagem))
				{
					mensagem.Text = e.Mensagem;
					// Because the job runs on this thread, DoEvents lets the label repaint. Empty
					// messages leave the current text in place.
					Application.DoEvents();
				}
			};
		}
	}
}
