using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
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

	/// <summary>
	/// A code box with an F4 lookup: the typed code is checked through ValidaTexto, F4 lists the
	/// records to choose from, and the chosen record's description shows in DescricaoLabel.
	/// </summary>
	public class F4TextBox : WKTextBox, IDataBindControl
	{
		private object registroSelecionado;

		public event ValidaTextoEventHandler ValidaTexto;
		public event F4EventHandler F4;
		public event LeRegistroEventHandler LeRegistro;
		public event EventHandler Inicializa;

		public F4TextBox() { GeneroMasculino = true; }

		public string FormatoTexto { get; set; }
		public string FormatoDescricao { get; set; }
		public string PropriedadeId { get; set; }
		public Label DescricaoLabel { get; set; }
		/// <summary>The gender of the record's name, for the messages.</summary>
		public bool GeneroMasculino { get; set; }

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
			}
		}

		/// <summary>The records chosen: the one shown, or those picked in multi-selection.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object[] ObjetosSelecionados
		{
			get { return objetosSelecionados ?? (registroSelecionado == null ? new object[0] : new[] { registroSelecionado }); }
			set { objetosSelecionados = value; }
		}

		private object[] objetosSelecionados;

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

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4)
			{
				e.Handled = true;
				Consulta();
			}
		}

		/// <summary>Lists the records (F4) and takes the chosen one.</summary>
		public void Consulta()
		{
			var args = new F4EventArgs();
			F4?.Invoke(this, args);
			object[] registros = (args.DataSource as IEnumerable)?.Cast<object>().ToArray() ?? new object[0];
			object escolhido = ConsultaForm.Escolhe(FindForm(), args.NomeConsulta ?? "Consulta", args.Columns, registros);
			if (escolhido != null)
				RegistroSelecionado = escolhido;
		}
	}

	/// <summary>The lookup window of the F4 boxes: the records in a list, one chosen.</summary>
	public static class ConsultaForm
	{
		public static object Escolhe(IWin32Window owner, string titulo, WKGridColumnCollection colunas, object[] registros)
		{
			using (var form = new Form { Text = titulo, Width = 480, Height = 360, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
				foreach (WKGridColumn coluna in colunas)
					grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = coluna.Text, Width = coluna.DefaultWidth });
				foreach (object registro in registros)
					grid.Rows.Add(colunas.Select(c => (object)c.GetTexto(registro)).ToArray());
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
	}
}
