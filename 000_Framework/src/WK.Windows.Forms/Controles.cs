using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WK.Windows.Forms
{
	/// <summary>A control whose value the FormDataBinder reads and writes instead of its Text.</summary>
	public interface IDataBindControl
	{
		object BindValue { get; set; }
	}

	/// <summary>A control of a data form, with its own checks (OnControleValido).</summary>
	public class DataUserControl : UserControl
	{
		/// <summary>Whether the control's values may be used; a check that fails shows its message.</summary>
		protected virtual bool OnControleValido()
		{
			return true;
		}
	}

	/// <summary>A text box; Numerico lets only digits be typed.</summary>
	public class WKTextBox : TextBox
	{
		public bool Numerico { get; set; }

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (Numerico && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}

	public class WKSplitter : Splitter
	{
	}

	/// <summary>A tab control; owner-drawn, it draws each tab's text.</summary>
	public class WKTabControl : TabControl
	{
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, SystemColors.ControlText);
		}
	}

	/// <summary>The light of the status bar: green idle, yellow while a save runs, red after a failure.</summary>
	public enum CorSemaforo
	{
		Verde,
		Amarelo,
		Vermelho,
	}

	/// <summary>A status bar with a panel for the action and one for the records.</summary>
	public class WKStatusBar : StatusBar
	{
		private readonly StatusBarPanel acaoPanel = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Contents };
		private readonly StatusBarPanel registrosPanel = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Contents };
		private readonly StatusBarPanel filtroPanel = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Contents };
		private readonly StatusBarPanel informacaoPanel = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring };

		public WKStatusBar()
		{
			Panels.AddRange(new[] { acaoPanel, registrosPanel, filtroPanel, informacaoPanel });
		}

		/// <summary>Whether the records shown are filtered (shown in the filter panel).</summary>
		public bool ExibirFiltro
		{
			get { return exibirFiltro; }
			set
			{
				exibirFiltro = value;
				filtroPanel.Text = value ? "Filtro ativo" : "";
			}
		}

		private bool exibirFiltro;
		private CorSemaforo corSemaforo;

		/// <summary>Shown on the action panel while a save runs.</summary>
		public CorSemaforo CorSemaforo
		{
			get { return corSemaforo; }
			set
			{
				corSemaforo = value;
				acaoPanel.ToolTipText = value == CorSemaforo.Amarelo ? "Gravando..." : value == CorSemaforo.Vermelho ? "Falha" : "";
				if (value == CorSemaforo.Amarelo)
					acaoPanel.Text = "Gravando...";
			}
		}

		public void Mostra(string acao, string registros)
		{
			acaoPanel.Text = acao;
			registrosPanel.Text = registros;
		}

		/// <summary>The text of the last panel (company, user).</summary>
		public string Informacao
		{
			get { return informacaoPanel.Text; }
			set { informacaoPanel.Text = value; }
		}
	}

	/// <summary>A file path box; F4 or a double click opens the file dialog with ArquivoFilter.</summary>
	public class ArquivoTextBox : WKTextBox
	{
		public string ArquivoFilter { get; set; }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4)
				Procura();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Procura();
		}

		public void Procura()
		{
			using (var dialogo = new OpenFileDialog { Filter = ArquivoFilter ?? "" })
				if (dialogo.ShowDialog(FindForm()) == DialogResult.OK)
					Text = dialogo.FileName;
		}
	}

	/// <summary>A form of the framework: message boxes titled with the program's name.</summary>
	public class BaseForm : Form
	{
		public DialogResult MessageBox(string texto)
		{
			return MessageBox(texto, MessageBoxIcon.None);
		}

		public DialogResult MessageBox(string texto, MessageBoxIcon icone)
		{
			return MessageBox(texto, MessageBoxButtons.OK, icone);
		}

		public DialogResult MessageBox(string texto, MessageBoxIcon icone, MessageBoxButtons botoes)
		{
			return MessageBox(texto, botoes, icone);
		}

		public DialogResult MessageBox(string texto, MessageBoxButtons botoes, MessageBoxIcon icone)
		{
			return System.Windows.Forms.MessageBox.Show(this, texto, WinApp.Current != null ? WinApp.Current.Titulo : Text, botoes, icone);
		}

		/// <summary>Focuses the first control under pai, in tab order, that can take focus.</summary>
		protected static bool SetFocusInPrimeiroControle(Control pai)
		{
			foreach (Control controle in pai.Controls.Cast<Control>().OrderBy(c => c.TabIndex))
			{
				if (!controle.Visible || !controle.Enabled)
					continue;
				if (controle.CanSelect && controle.TabStop && !(controle is Label) && !(controle is ButtonBase) && controle.Controls.Count == 0)
				{
					controle.Focus();
					return true;
				}
				if (SetFocusInPrimeiroControle(controle))
					return true;
			}
			return false;
		}
	}

	/// <summary>A form that edits records through its Editor; its data controls sit in DataControlsParent.</summary>
	public class DataForm : BaseForm
	{
		public RegistroEditor Editor { get; set; }

		public Control DataControlsParent { get; set; }

		/// <summary>Whether the user may use this form; checked when a company opens.</summary>
		public virtual bool PossuiPermissao()
		{
			return true;
		}

		public void SetFocusInPrimeiroControle()
		{
			SetFocusInPrimeiroControle(DataControlsParent ?? this);
		}

		public void SetFocusIn(Control controle)
		{
			controle.Focus();
		}

		/// <summary>The form of the Filtro command, when the form has one.</summary>
		public virtual Form GetFiltroForm()
		{
			return null;
		}
	}

	/// <summary>What the binder does with a control (it binds by SetBindProperty alone).</summary>
	[Flags]
	public enum DataBindActions
	{
		None = 0,
		DataBind = 1,
		Relationship = 2,
		Default = DataBind | Relationship,
		Get = 4,
		GetSet = 12,
		DataSource = 16,
	}

	public enum DataBindFormat
	{
		None,
		NoFormat = None,
		Default,
	}

	/// <summary>
	/// Binds controls to properties of the edited record: Mostra writes the record's values into
	/// the controls, Recupera reads them back.
	/// </summary>
	public class FormDataBinder : Component
	{
		private readonly System.Collections.Generic.Dictionary<Control, string> propriedades = new System.Collections.Generic.Dictionary<Control, string>();

		public void SetBindActions(Control controle, DataBindActions acoes) { }

		public void SetBindFormat(Control controle, DataBindFormat formato) { }

		public void SetBindProperty(Control controle, string propriedade)
		{
			if (string.IsNullOrEmpty(propriedade))
				propriedades.Remove(controle);
			else
				propriedades[controle] = propriedade;
		}

		public void Mostra(RegistroCollection registros)
		{
			if (registros.Count == 0)
				return;
			object registro = registros[0].Editado;
			foreach (var par in propriedades)
			{
				var propriedade = registro.GetType().GetProperty(par.Value);
				if (propriedade == null)
					continue;
				object valor = propriedade.GetValue(registro, null);
				if (par.Key is IDataBindControl ligado)
					ligado.BindValue = valor;
				else if (par.Key is CheckBox caixa)
					caixa.Checked = valor is bool marcado && marcado;
				else
					par.Key.Text = valor == null ? "" : Convert.ToString(valor);
			}
		}

		public void Recupera(RegistroCollection registros)
		{
			foreach (Registro registro in registros)
			{
				foreach (var par in propriedades)
				{
					var propriedade = registro.Editado.GetType().GetProperty(par.Value);
					if (propriedade == null || !propriedade.CanWrite)
						continue;
					object valor;
					if (par.Key is IDataBindControl ligado)
						valor = ligado.BindValue == null || propriedade.PropertyType.IsInstanceOfType(ligado.BindValue) ? ligado.BindValue
							: Convert.ChangeType(ligado.BindValue, propriedade.PropertyType);
					else if (par.Key is CheckBox caixa)
						valor = caixa.Checked;
					else
						valor = Converte(par.Key.Text, propriedade.PropertyType);
					propriedade.SetValue(registro.Editado, valor, null);
				}
			}
		}

		private static object Converte(string texto, Type tipo)
		{
			if (tipo == typeof(string))
				return texto;
			if (string.IsNullOrEmpty(texto))
				return tipo.IsValueType ? Activator.CreateInstance(tipo) : null;
			try
			{
				return tipo.IsEnum ? Enum.Parse(tipo, texto) : Convert.ChangeType(texto, tipo);
			}
			catch (Exception e) when (e is FormatException || e is OverflowException)
			{
				return Activator.CreateInstance(tipo);
			}
		}
	}

	/// <summary>A command bound to menu items, buttons and tool bar buttons.</summary>
	public class Command : Component
	{
		private bool enabled = true;

		public event EventHandler CommandExecute;
		public event EventHandler EnabledChanged;

		public Command() { }
		public Command(IContainer container) { container?.Add(this); }

		public string Description { get; set; }
		public string ToolTipText { get; set; }
		public bool UpdateOnly { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				EnabledChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Execute()
		{
			if (Enabled)
				CommandExecute?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Lists a job's problems in a window.</summary>
	public class OcorrenciaForm : BaseForm
	{
		public static void MostraOcorrencias(OcorrenciaCollection ocorrencias, WKGridColumnCollection colunas, IWin32Window owner)
		{
			using (var form = new OcorrenciaForm())
			{
				form.Text = "Ocorrências";
				form.Width = 640;
				form.Height = 360;
				form.StartPosition = FormStartPosition.CenterParent;
				var grid = ConsultaForm.Grade(colunas, ocorrencias);
				var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				form.Controls.Add(grid);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				form.ShowDialog(owner);
			}
		}
	}
}
