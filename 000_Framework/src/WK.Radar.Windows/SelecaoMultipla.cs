using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>
	/// Chooses several records of the company by their codes, typed as "1,3,5-7" (with
	/// ZeroComoTodos, "0" is all of them) or picked from the F4 list; DescricaoLabel shows the one
	/// chosen or how many.
	/// </summary>
	public abstract class TextBoxSelecaoMultipla : WKTextBox, IDataBindControl
	{
		private uint[] selecionados = new uint[0];

		protected TextBoxSelecaoMultipla() { GeneroMasculino = true; }

		public Label DescricaoLabel { get; set; }
		public bool GeneroMasculino { get; set; }
		public bool ZeroComoTodos { get; set; }

		/// <summary>The records to choose from: id, code and description.</summary>
		protected abstract IEnumerable<Tuple<uint, uint, string>> Registros();

		/// <summary>The plural name of the records, for the label and messages.</summary>
		protected abstract string DescricaoPlural { get; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public uint[] Selecionados
		{
			get { return selecionados; }
			set
			{
				selecionados = value ?? new uint[0];
				var registros = RadarInstance.TemEmpresaAberta ? Registros().Where(r => selecionados.Contains(r.Item1)).ToList() : new List<Tuple<uint, uint, string>>();
				Text = string.Join(",", registros.Select(r => r.Item2));
				if (DescricaoLabel != null)
				{
					DescricaoLabel.Text = registros.Count == 1 ? registros[0].Item3 : registros.Count == 0 ? "" : registros.Count + " " + DescricaoPlural;
					DescricaoLabel.Height = Math.Max(DescricaoLabel.Height, DescricaoLabel.PreferredHeight);
				}
			}
		}

		object IDataBindControl.BindValue
		{
			get { return Selecionados; }
			set { Selecionados = (uint[])value; }
		}

		/// <summary>The codes typed; null when the text is not a list of codes and ranges.</summary>
		private List<uint> Codigos()
		{
			var codigos = new List<uint>();
			foreach (string parte in Text.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] faixa = parte.Split('-');
				if (faixa.Length > 2 || !uint.TryParse(faixa[0].Trim(), out uint inicio))
					return null;
				uint fim = inicio;
				if (faixa.Length == 2 && (!uint.TryParse(faixa[1].Trim(), out fim) || fim < inicio))
					return null;
				for (uint codigo = inicio; codigo <= fim; codigo++)
					codigos.Add(codigo);
			}
			return codigos;
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			List<uint> codigos = Codigos();
			var registros = Registros().ToList();
			if (codigos != null && ZeroComoTodos && codigos.Count == 1 && codigos[0] == 0)
			{
				Selecionados = registros.Select(r => r.Item1).ToArray();
				return;
			}
			var invalidos = codigos == null ? new List<uint>() : codigos.Where(c => !registros.Any(r => r.Item2 == c)).ToList();
			if (codigos == null || invalidos.Count > 0)
			{
				string mensagem = codigos == null ? "Informe os códigos separados por vírgula ou faixas como 1-5."
					: "Código(s) inexistente(s): " + string.Join(",", invalidos) + ".";
				MessageBox.Show(FindForm(), mensagem, WK.Windows.WinApp.Current?.Titulo ?? "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
				return;
			}
			Selecionados = registros.Where(r => codigos.Contains(r.Item2)).Select(r => r.Item1).ToArray();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4)
			{
				e.Handled = true;
				Consulta();
			}
		}

		/// <summary>Lists the records with check boxes and takes the ones checked.</summary>
		public void Consulta()
		{
			var registros = Registros().ToList();
			using (var form = new Form { Text = "Consulta " + DescricaoPlural, Width = 420, Height = 420, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				foreach (var registro in registros)
					lista.Items.Add(registro.Item2 + " - " + registro.Item3, selecionados.Contains(registro.Item1));
				var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				form.Controls.Add(lista);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				if (form.ShowDialog(FindForm()) == DialogResult.OK)
					Selecionados = lista.CheckedIndices.Cast<int>().Select(i => registros[i].Item1).ToArray();
			}
		}
	}

	/// <summary>Chooses employees of the company.</summary>
	public class FuncionarioSelecaoTextBox : TextBoxSelecaoMultipla
	{
		/// <summary>The branch box whose branch limits the employees; none here limits nothing.</summary>
		public FilialTextBox FilialTextBox { get; set; }

		protected override string DescricaoPlural { get { return Funcionario.DescricaoTelaPlural; } }

		protected override IEnumerable<Tuple<uint, uint, string>> Registros()
		{
			return new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca().OrderBy(f => f.Codigo).Select(f => Tuple.Create(f.Id, f.Codigo, f.Nome));
		}
	}

	/// <summary>Chooses a reason (histórico) by its code; IdGrupo limits it to one group.</summary>
	public class HistoricoTextBox : RadarF4TextBox
	{
		public HistoricoTextBox()
		{
			FormatoTexto = "Codigo";
			FormatoDescricao = "Descricao";
			PropriedadeId = "Id";
			Numerico = true;
			F4 += (s, e) =>
			{
				e.DataSource = new HistoricoBiz(Empresa).Busca().Where(h => IdGrupo == 0 || h.IdGrupo == IdGrupo).ToArray();
				e.NomeConsulta = "Consulta Motivos";
				e.Columns.AddRange(new WKGridColumn("Código", 50, Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center, "Codigo"), new WKGridColumn("Descrição", 250, "Descricao"));
			};
			LeRegistro += (s, e) => e.Registro = new HistoricoBiz(Empresa).Le(Convert.ToUInt16(e.Id));
		}

		public ushort IdGrupo { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ushort IdHistorico
		{
			get { return Convert.ToUInt16(IdRegistroSelecionado ?? 0); }
			set { IdRegistroSelecionado = value; }
		}
	}
}
