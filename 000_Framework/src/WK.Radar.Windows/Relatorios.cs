/*
 * Shows reports in the Windows program. ConfiguraRelatorio asks which layout to use and returns an
 * ExibeConfiguradorResult. The ExibeRelatoriosWKRel overloads use that result to make a report
 * file, either through one document or once for each company of a filter. The last overload opens
 * the file in RelatorioViewerForm as a modal window over the main form. SetCursorForm and Dono
 * both look up the main form, do nothing or give null when there is none or it is disposed, and
 * move the work to the form's thread when called from another one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.RadarInterop;
using WK.Radar.Relatorio;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>The program's cursor while a report is made.</summary>
	public static class SetCursorForm
	{
		public static void SetWaitCursor() { Cursor(Cursors.WaitCursor); }
		public static void SetDefaultCursor() { Cursor(Cursors.Default); }

		private static void Cursor(System.Windows.Forms.Cursor cursor)
		{
			// WinApp.Current can be null before the program has started, so the lookup is
			// null-conditional and the cursor call then does nothing.
			Form form = WK.Windows.WinApp.Current?.MainForm;
			if (form != null && !form.IsDisposed)
			{
				// BeginInvoke queues the change without waiting, so a report thread is not held up
				// by the UI thread.
				if (form.InvokeRequired)
					form.BeginInvoke((Action)(() => form.Cursor = cursor));
				else
					form.Cursor = cursor;
			}
		}
	}

	/// <summary>The plain read-only viewer of report files (the stand-in for the print preview).</summary>
	public class RelatorioViewerForm : BaseForm
	{
		public RelatorioViewerForm(string titulo, string arquivo)
		{
			Text = titulo;
			Width = 800;
			Height = 560;
			StartPosition = FormStartPosition.CenterParent;
			Arquivo = arquivo;
			// Each "\n" becomes Environment.NewLine because a multiline TextBox breaks lines only
			// on the full pair; the whole file is read into memory at once.
			var texto = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
				Font = new Font(FontFamily.GenericMonospace, 9), Text = File.ReadAllText(arquivo).Replace("\n", Environment.NewLine) };
			// Setting both DialogResult Cancel and CancelButton lets either the button or Esc
			// close the modal viewer.
			var fechar = new Button { Text = "Fechar", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
			Controls.Add(texto);
			Controls.Add(fechar);
			CancelButton = fechar;
		}

		public string Arquivo { get; }
	}

	public partial class RadarWinApp
	{
		/// <summary>The owner of the report windows: the main form, while it is open.</summary>
		private static Form Dono
		{
			// Gives null both when there is no main form and when it has been disposed, so callers
			// never pass a destroyed window as owner.
			get { return Current?.MainForm == null || Current.MainForm.IsDisposed ? null : Current.MainForm; }
		}

		/// <summary>Asks which layout of the function to print; Cancel leaves GerarRelatorio false.</summary>
		public static ExibeConfiguradorResult ConfiguraRelatorio(Modulo modulo, string funcao, string titulo, TipoDataRelatorio tipoData, TipoUtilizacaoLinhaSub linhaSub)
		{
			// Module, function and title are filled in before the dialog opens, so they come back
			// even when the user cancels.
			var resultado = new ExibeConfiguradorResult { Modulo = modulo, Funcao = funcao, Titulo = titulo };
			using (var form = new Form { Text = titulo, Width = 360, Height = 260, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var lista = new ListBox { Dock = DockStyle.Fill };
				// The first layout is preselected so that Enter prints it at once; with no layouts
				// the list stays empty and OK produces nothing.
				lista.Items.AddRange(LeiauteRelatorio.Lista(modulo, funcao).ToArray());
				if (lista.Items.Count > 0)
					lista.SelectedIndex = 0;
				var botoes = new Panel { Dock = DockStyle.Bottom, Height = 32 };
				var ok = new Button { Text = "OK", Left = 160, Top = 4, Width = 75, DialogResult = DialogResult.OK };
				var cancelar = new Button { Text = "Cancelar", Left = 240, Top = 4, Width = 75, DialogResult = DialogResult.Cancel };
				botoes.Controls.AddRange(new Control[] { ok, cancelar });
				// The list is added first so that it docks last and fills the space left by the
				// label above and the button panel below.
				form.Controls.Add(lista);
				form.Controls.Add(new Label { Text = "Leiaute:", Dock = DockStyle.Top });
				form.Controls.Add(botoes);
				form.AcceptButton = ok;
				form.CancelButton = cancelar;
				// A report is made only when the dialog returns OK and an item is selected;
				// closing with the window's X returns Cancel.
				if (form.ShowDialog(Dono) == DialogResult.OK && lista.SelectedItem != null)
				{
					resultado.GerarRelatorio = true;
					resultado.nomeRelatorio = ((LeiauteRelatorio)lista.SelectedItem).Nome;
				}
			}
			return resultado;
		}

		/// <summary>Makes the document's report with the layout chosen and shows it.</summary>
		public static void ExibeRelatoriosWKRel(AbreEmpresaResult empresa, IGeradorWKRel documento, ExibeConfiguradorResult configurador, string arquivoSaida)
		{
			if (!configurador.GerarRelatorio)
				return;
			// GeraRelatorio returns the path of the file it wrote, which the viewer overload then
			// opens; an empty path shows nothing.
			ExibeRelatoriosWKRel(configurador, documento.GeraRelatorio(empresa, configurador.nomeRelatorio, arquivoSaida));
		}

		/// <summary>Makes and shows the document's report for each company of the filter, with the filter's layout.</summary>
		public static void ExibeRelatoriosWKRel(ExibeConfiguradorResult configurador, IDocumentoWKRel documento, FiltroWKRel filtro)
		{
			FiltroBaseWKRel filtroBase = filtro.FiltroBase;
			// Each company gets its own generator and viewer, so the user closes one modal report
			// before the next one is made.
			foreach (AbreEmpresaResult empresa in filtroBase.Empresas)
			{
				var gerador = new GeradorRelatorios(empresa, filtroBase.Modulo, filtroBase.Funcao, filtroBase.NomeRelatorio, null);
				// The document fills the generator through the reflection wrapper, and the file is
				// written only afterwards by GeraRelatorio.
				documento.Preenche(empresa, filtro, new ReflectionGeradorRelatorios(gerador));
				ExibeRelatoriosWKRel(configurador, gerador.GeraRelatorio());
			}
		}

		/// <summary>Shows a report file in the viewer.</summary>
		public static void ExibeRelatoriosWKRel(ExibeConfiguradorResult configurador, string arquivo)
		{
			if (string.IsNullOrEmpty(arquivo))
				return;
			Form dono = Dono;
			Action mostra = () =>
			{
				// The title falls back to the layout name when the configurator has no title.
				using (var viewer = new RelatorioViewerForm(configurador.Titulo ?? configurador.nomeRelatorio, arquivo))
					viewer.ShowDialog(dono);
			};
			// Invoke waits for the call to finish, so a caller on another thread is blocked until
			// the viewer is closed.
			if (dono != null && dono.InvokeRequired)
				dono.Invoke(mostra);
			else
				mostra();
		}
	}
}
