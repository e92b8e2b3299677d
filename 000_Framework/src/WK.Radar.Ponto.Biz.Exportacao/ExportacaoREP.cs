using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Remoting;
using WK.Windows.Forms;

namespace WK.Radar.Ponto.Biz.Exportacao
{
	public enum TipoExportacaoRep
	{
		[EnumDescricao("Dimep")] Dimep,
		[EnumDescricao("Telemática")] Telematica,
	}

	/// <summary>Where to write the export, and of which REPs.</summary>
	public class FiltroExportacaoRep
	{
		public string Diretorio { get; set; }
		public List<Rep> REPs { get; set; }
	}

	/// <summary>
	/// Writes, for each REP, its employees to a file "REP&lt;code&gt;_&lt;kind&gt;.txt" in the chosen
	/// folder, one line per employee in the layout of the REP's vendor; a REP that cannot be
	/// written becomes an occurrence.
	/// </summary>
	public abstract class ExportacaoREPBiz
	{
		protected abstract string Sufixo { get; }

		/// <summary>The line of one employee.</summary>
		protected abstract string Linha(Funcionario funcionario, FuncionarioPontoInformacaoAdicional ponto);

		public void GeraExportacaoREP(FiltroExportacaoRep filtro, ref OcorrenciaCollection ocorrencias, RemoteEventHandler progresso)
		{
			// All employees are read once and keyed by id. A duplicate id makes ToDictionary throw
			// before any file is written.
			var funcionarios = new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca().ToDictionary(f => f.Id);
			foreach (Rep rep in filtro.REPs)
			{
				// Current and total are 0, so the report carries only the message.
				progresso?.Invoke(this, new RemoteEventArgs("Exportando REP " + rep.Codigo, 0, 0));
				// Only file-system and path errors become occurrences, and the loop moves on to
				// the next REP. Any other exception ends the export, and the files of earlier REPs
				// stay written.
				try
				{
					// Ids of the REP that match no employee are skipped without an occurrence.
					var linhas = rep.IdsFuncionarios.Where(funcionarios.ContainsKey).Select(id => funcionarios[id])
						.Select(f => Linha(f, (FuncionarioPontoInformacaoAdicional)f.GetInformacaoAdicional(Modulo.Ponto)));
					// WriteAllLines enumerates the lazy query, so Linha runs inside the try. An
					// existing file is overwritten. A REP with no employees still gets an empty
					// file. UTF8Encoding(false) writes no byte order mark.
					File.WriteAllLines(Path.Combine(filtro.Diretorio, string.Format("REP{0}_{1}.txt", rep.Codigo, Sufixo)), linhas, new UTF8Encoding(false));
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
				{
					ocorrencias.Add(new OcorrenciaException(string.Format("REP {0} - {1}: {2}", rep.Codigo, rep.Descricao, e.Message)));
				}
			}
		}
	}

	/// <summary>Dimep: "PIS;name;card", the PIS with its 11 digits.</summary>
	public class ExportacaoREPDimepBiz : ExportacaoREPBiz
	{
		protected override string Sufixo { get { return "Dimep"; } }

		protected override string Linha(Funcionario f, FuncionarioPontoInformacaoAdicional ponto)
		{
			return string.Join(";", StringHelper.OnlyNumbers(f.PisPasep).PadLeft(11, '0'), f.Nome, ponto.Cartao);
		}
	}

	/// <summary>Telemática: fixed columns, PIS 12 digits, name 52 characters, card 20 characters.</summary>
	public class ExportacaoREPTelematicaBiz : ExportacaoREPBiz
	{
		protected override string Sufixo { get { return "Telematica"; } }

		protected override string Linha(Funcionario f, FuncionarioPontoInformacaoAdicional ponto)
		{
			// The name is cut at 52 characters so the card column starts at a fixed place. With a
			// 12-digit PIS and a card of up to 20 characters, a line is 84 characters.
			string nome = f.Nome.Length > 52 ? f.Nome.Substring(0, 52) : f.Nome;
			return StringHelper.OnlyNumbers(f.PisPasep).PadLeft(12, '0') + nome.PadRight(52) + (ponto.Cartao ?? "").PadRight(20);
		}
	}

	/// <summary>Asks for the folder the export is written to.</summary>
	public class ExportacaoREPBaseForm : BaseForm
	{
		private readonly TextBox diretorioTextBox = new TextBox { Left = 70, Top = 12, Width = 300 };

		public ExportacaoREPBaseForm(TipoExportacaoRep tipo)
		{
			Text = "Exportação " + EnumHelper.GetDescricao(tipo);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new Size(420, 80);
			// The field starts with the Ponto data folder of the open company.
			diretorioTextBox.Text = RadarInstalacao.GetDiretorioDados(Modulo.Ponto, RadarInstance.EmpresaAtual);
			var procurar = new Button { Text = "...", Left = 376, Top = 11, Width = 32 };
			var ok = new Button { Text = "OK", Left = 252, Top = 46, Width = 75 };
			var cancelar = new Button { Text = "Cancelar", Left = 333, Top = 46, Width = 75, DialogResult = DialogResult.Cancel };
			procurar.Click += (s, e) =>
			{
				using (var dialogo = new FolderBrowserDialog { SelectedPath = diretorioTextBox.Text })
					if (dialogo.ShowDialog(this) == DialogResult.OK)
						diretorioTextBox.Text = dialogo.SelectedPath;
			};
			ok.Click += (s, e) =>
			{
				// OK closes the dialog only when the folder exists. Otherwise it warns and stays
				// open.
				if (!Directory.Exists(diretorioTextBox.Text))
					MessageBox("A pasta informada não existe.", MessageBoxIcon.Exclamation);
				else
					DialogResult = DialogResult.OK;
			};
			Controls.AddRange(new Control[] { new Label { Text = "Pasta:", Left = 12, Top = 15, AutoSize = true }, diretorioTextBox, procurar, ok, cancelar });
			AcceptButton = ok;
			CancelButton = cancelar;
		}

		public FiltroExportacaoRep GetFiltro()
		{
			// REPs is left null. The caller must fill it before GeraExportacaoREP, which iterates
			// it.
			return new FiltroExportacaoRep { Diretorio = diretorioTextBox.Text };
		}
	}
}
