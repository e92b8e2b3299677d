using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace WK.Windows.Forms
{
	public class ValidaTextoEventArgs : EventArgs
	{
		public bool Handled { get; set; }
		public bool Valido { get; set; }
		public object Registro { get; set; }
		public string ErrorMessage { get; set; }
	}

	public delegate void ValidaTextoEventHandler(object sender, ValidaTextoEventArgs e);

	public class F4EventArgs : EventArgs
	{
		public F4EventArgs() { Columns = new F4ColumnCollection(); }

		public object DataSource { get; set; }
		public string NomeConsulta { get; set; }
		public F4ColumnCollection Columns { get; }
	}

	public class F4ColumnCollection : WKGridColumnCollection
	{
		public new void AddRange(params WKGridColumn[] colunas) { base.AddRange(colunas); }
	}

	public delegate void F4EventHandler(object sender, F4EventArgs e);

	public class LeRegistroEventArgs : EventArgs
	{
		public LeRegistroEventArgs(object id) { Id = id; }
		public object Id { get; }
		public object Registro { get; set; }
	}

	public delegate void LeRegistroEventHandler(object sender, LeRegistroEventArgs e);

	/// <summary>A code box whose F4 key opens the list of its records (Consulta); DescricaoLabel shows what was chosen.</summary>
	public abstract class ConsultaTextBox : WKTextBox
	{
		protected ConsultaTextBox() { GeneroMasculino = true; TemBotaoF4 = true; }

		/// <summary>Whether F4 opens the list.</summary>
		public bool TemBotaoF4 { get; set; }
		/// <summary>Whether a record may be included from the box (the lists here only choose).</summary>
		public bool PermiteInclusao { get; set; }
		public Label DescricaoLabel { get; set; }
		/// <summary>The gender of the record's name, for the messages.</summary>
		public bool GeneroMasculino { get; set; }

		/// <summary>Lists the records and takes the ones chosen.</summary>
		public abstract void Consulta();

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4 && TemBotaoF4)
			{
				e.Handled = true;
				Consulta();
			}
		}
	}

	/// <summary>
	/// A code box with an F4 lookup: the typed code is checked through ValidaTexto, F4 lists the
	/// records to choose from, and the chosen record's description shows in DescricaoLabel.
	/// </summary>
	public class F4TextBox : ConsultaTextBox, IDataBindControl
	{
		private object registroSelecionado;

		public event ValidaTextoEventHandler ValidaTexto;
		public event F4EventHandler F4;
		public event LeRegistroEventHandler LeRegistro;
		public event EventHandler Inicializa;
		/// <summary>The record shown changed.</summary>
		public event EventHandler RegistroChanged;

		public string FormatoTexto { get; set; }
		public string FormatoDescricao { get; set; }
		public string PropriedadeId { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object RegistroSelecionado
		{
			get { return registroSelecionado; }
			set
			{
				registroSelecionado = value;
				Text = Propriedade(value, FormatoTexto);
				if (DescricaoLabel != null)
				{
					DescricaoLabel.Text = Propriedade(value, FormatoDescricao);
					DescricaoLabel.Height = Math.Max(DescricaoLabel.Height, DescricaoLabel.PreferredHeight);
				}
				RegistroChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>The records chosen: the one shown, or those picked in multi-selection.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList ObjetosSelecionados
		{
			get { return selecaoMultipla ? objetosSelecionados : registroSelecionado == null ? new object[0] : new[] { registroSelecionado }; }
			set
			{
				objetosSelecionados = new ArrayList(value ?? new object[0]);
				if (selecaoMultipla)
					MostraSelecionados();
			}
		}

		private ArrayList objetosSelecionados = new ArrayList();
		private bool selecaoMultipla;

		/// <summary>From now on several records may be chosen: codes separated by commas, or checked in F4.</summary>
		public void AtivaSelecaoMultipla()
		{
			selecaoMultipla = true;
		}

		/// <summary>In multi-selection a numeric box also takes the commas between codes.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (selecaoMultipla && e.KeyChar == ',')
				return;
			base.OnKeyPress(e);
		}

		private void MostraSelecionados()
		{
			Text = string.Join(",", objetosSelecionados.Cast<object>().Select(r => Propriedade(r, FormatoTexto)));
			if (DescricaoLabel != null)
				DescricaoLabel.Text = objetosSelecionados.Count == 1 ? Propriedade(objetosSelecionados[0], FormatoDescricao)
					: objetosSelecionados.Count == 0 ? "" : objetosSelecionados.Count + " selecionados";
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object IdRegistroSelecionado
		{
			get { return registroSelecionado == null ? null : registroSelecionado.GetType().GetProperty(PropriedadeId).GetValue(registroSelecionado, null); }
			set
			{
				if (value == null || Convert.ToInt64(value) == 0)
				{
					RegistroSelecionado = null;
					return;
				}
				var args = new LeRegistroEventArgs(value);
				LeRegistro?.Invoke(this, args);
				RegistroSelecionado = args.Registro;
			}
		}

		object IDataBindControl.BindValue
		{
			get { return IdRegistroSelecionado; }
			set { IdRegistroSelecionado = value; }
		}

		private static string Propriedade(object registro, string nome)
		{
			if (registro == null || string.IsNullOrEmpty(nome))
				return "";
			return Convert.ToString(registro.GetType().GetProperty(nome)?.GetValue(registro, null));
		}

		protected void OnInicializa()
		{
			Inicializa?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Checks the typed code; an unknown one is refused with its message.</summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (selecaoMultipla)
			{
				ValidaSelecaoMultipla(e);
				return;
			}
			if (Text.Trim() == "")
			{
				RegistroSelecionado = null;
				return;
			}
			if (registroSelecionado != null && Propriedade(registroSelecionado, FormatoTexto) == Text)
				return;
			var args = new ValidaTextoEventArgs();
			ValidaTexto?.Invoke(this, args);
			if (!args.Handled)
			{
				var consulta = new F4EventArgs();
				F4?.Invoke(this, consulta);
				args.Registro = (consulta.DataSource as IEnumerable)?.Cast<object>().FirstOrDefault(r => Propriedade(r, FormatoTexto) == Text.Trim());
				args.Valido = args.Registro != null;
				args.ErrorMessage = "Código inválido.";
			}
			if (args.Valido)
			{
				RegistroSelecionado = args.Registro;
				return;
			}
			if (DescricaoLabel != null)
				DescricaoLabel.Text = "";
			registroSelecionado = null;
			MessageBox.Show(FindForm(), args.ErrorMessage, WinApp.Current != null ? WinApp.Current.Titulo : "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			e.Cancel = true;
		}

		/// <summary>Each code typed must be a record of the F4 list.</summary>
		private void ValidaSelecaoMultipla(CancelEventArgs e)
		{
			var consulta = new F4EventArgs();
			F4?.Invoke(this, consulta);
			var registros = (consulta.DataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
			var escolhidos = ConsultaForm.PorCodigos(this, registros, r => Propriedade(r, FormatoTexto));
			if (escolhidos == null)
				e.Cancel = true;
			else
				ObjetosSelecionados = escolhidos;
		}

		/// <summary>Lists the records (F4) and takes the chosen one.</summary>
		public override void Consulta()
		{
			var args = new F4EventArgs();
			F4?.Invoke(this, args);
			object[] registros = (args.DataSource as IEnumerable)?.Cast<object>().ToArray() ?? new object[0];
			if (selecaoMultipla)
			{
				object[] marcados = ConsultaForm.Marca(FindForm(), args.NomeConsulta ?? "Consulta", registros, objetosSelecionados.Cast<object>(), r => Propriedade(r, FormatoTexto) + " - " + Propriedade(r, FormatoDescricao));
				if (marcados != null)
					ObjetosSelecionados = marcados;
				return;
			}
			object escolhido = ConsultaForm.Escolhe(FindForm(), args.NomeConsulta ?? "Consulta", args.Columns, registros);
			if (escolhido != null)
				RegistroSelecionado = escolhido;
		}
	}

	/// <summary>The lookup windows of the F4 boxes: the records in a list, one chosen or several checked.</summary>
	public static class ConsultaForm
	{
		/// <summary>
		/// The records checked, null on Cancel. With local (a place on the screen and a width), the
		/// list opens there without a window's border, as tall as its items.
		/// </summary>
		public static object[] Marca(IWin32Window owner, string titulo, object[] registros, IEnumerable<object> marcados, Func<object, string> texto, Rectangle? local = null)
		{
			using (var form = new Form { Text = titulo, Width = 420, Height = 420, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				var jaMarcados = marcados.Select(texto).ToList();
				foreach (object registro in registros)
					lista.Items.Add(texto(registro), jaMarcados.Contains(texto(registro)));
				var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				form.Controls.Add(lista);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				if (local.HasValue)
				{
					form.FormBorderStyle = FormBorderStyle.None;
					form.ShowInTaskbar = false;
					form.StartPosition = FormStartPosition.Manual;
					form.Bounds = new Rectangle(local.Value.Location, new Size(local.Value.Width, lista.ItemHeight * (registros.Length + 1) + ok.Height + 8));
				}
				if (form.ShowDialog(owner) != DialogResult.OK)
					return null;
				return lista.CheckedIndices.Cast<int>().Select(i => registros[i]).ToArray();
			}
		}

		public static object Escolhe(IWin32Window owner, string titulo, WKGridColumnCollection colunas, object[] registros)
		{
			using (var form = new Form { Text = titulo, Width = 480, Height = 360, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var grid = Grade(colunas, registros);
				grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				grid.MultiSelect = false;
				var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				grid.CellDoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
				form.Controls.Add(grid);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				if (form.ShowDialog(owner) != DialogResult.OK || grid.CurrentRow == null)
					return null;
				return registros[grid.CurrentRow.Index];
			}
		}

		/// <summary>A read-only grid of the records, one column per WKGridColumn.</summary>
		public static DataGridView Grade(WKGridColumnCollection colunas, IEnumerable registros)
		{
			var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
			foreach (WKGridColumn coluna in colunas)
				grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = coluna.Text, Width = coluna.DefaultWidth });
			foreach (object registro in registros)
				grid.Rows.Add(colunas.Select(c => (object)c.GetTexto(registro)).ToArray());
			return grid;
		}

		/// <summary>
		/// The records whose code is among those typed in the box, separated by commas (leading
		/// zeros aside); null after saying which codes no record has.
		/// </summary>
		public static List<object> PorCodigos(Control caixa, IEnumerable<object> registros, Func<object, string> codigo)
		{
			Func<string, string> semZeros = texto => texto.Trim().TrimStart('0');
			var codigos = caixa.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToList();
			var invalidos = codigos.Where(c => !registros.Any(r => semZeros(codigo(r)) == semZeros(c))).ToList();
			if (invalidos.Count > 0)
			{
				MessageBox.Show(caixa.FindForm(), "Código(s) inexistente(s): " + string.Join(",", invalidos) + ".", WinApp.Current != null ? WinApp.Current.Titulo : "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return null;
			}
			return registros.Where(r => codigos.Any(c => semZeros(c) == semZeros(codigo(r)))).ToList();
		}
	}
}
