using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>
	/// Adds the commands in array order; a null array throws.
	/// </summary>
	public class CommandCollection : Collection<Command>
	{
		public void AddRange(Command[] commands)
		{
			foreach (Command command in commands)
				Add(command);
		}
	}

	/// <summary>
	/// The standard commands of a product form (company, editing, view, help) and the binding of
	/// commands to menu items, buttons and labels. SetCommand(form, null) names the form.
	/// </summary>
	public class RadarCommandList : Component, ISupportInitialize
	{
		private DataForm form;

		public RadarCommandList() : this(null) { }

		public RadarCommandList(IContainer container)
		{
			// A designer container disposes the component with its form; built without one, the
			// component is not registered anywhere.
			container?.Add(this);
			Commands = new CommandCollection();
			// Each Cria also appends to Commands, so Commands holds the commands in the order they
			// are created here.
			AbreEmpresaCommand = Cria("Abrir Empresa", () => RadarWinApp.Current.EscolheEmpresa());
			FechaEmpresaCommand = Cria("Fechar Empresa", () => RadarWinApp.Current.FechaEmpresa());
			// form stays null until SetCommand(form, null), and until then every action that uses
			// it does nothing.
			SairCommand = Cria("Sair", () => form?.Close());
			// EditorComEmpresa is null while no company is open, so the editing commands do
			// nothing then.
			IncluirCommand = Cria("Incluir", () => EditorComEmpresa()?.OnInclusao());
			// Alterar edits the records of the selected grid rows; with no grid or no selected row
			// nothing is edited.
			AlterarCommand = Cria("Alterar", () => { if (EditorComEmpresa() != null) Grid?.SelecionouLinhas(); });
			ExcluirCommand = Cria("Excluir", Exclui);
			LimparCommand = Cria("Limpar", Limpa);
			AtualizarCommand = Cria("Atualizar", () => RadarWinApp.Current.Atualiza());
			// Its action does nothing; SetCommand uses this command only to mark the labels that
			// show the editor's action.
			AlteracaoConsultaCommand = Cria("Inclusão", () => { });
			FiltroCommand = Cria("Filtro", () => { if (RadarInstance.TemEmpresaAberta) form?.GetFiltroForm()?.ShowDialog(form); });
			ImprimirCommand = Cria("Imprimir", () => { });
			LocalizarCommand = Cria("Localizar", () => { });
			// Copy, paste and cut act only on a text box that has focus; any other active control
			// is ignored.
			CopiarCommand = Cria("Copiar", () => (form?.ActiveControl as TextBoxBase)?.Copy());
			ColarCommand = Cria("Colar", () => (form?.ActiveControl as TextBoxBase)?.Paste());
			RecortarCommand = Cria("Recortar", () => (form?.ActiveControl as TextBoxBase)?.Cut());
			ExibirBarraStatusCommand = Cria("Barra de Status", () => Alterna(StatusBar));
			ExibirBarraFerramentasCommand = Cria("Barra de Ferramentas", () => Alterna(ToolBar));
			SobreCommand = Cria("Sobre", () => form?.MessageBox(WK.Windows.WinApp.Current.Nome + Environment.NewLine + WK.Windows.WinApp.Current.Titulo, MessageBoxIcon.Information));
			AjudaDoRadarCommand = Cria("Ajuda do Radar", MostraAjuda);
			ConteudoEIndiceCommand = Cria("Conteúdo e Índice", MostraAjuda);
		}

		public CommandCollection Commands { get; }
		public RadarStatusBar StatusBar { get; set; }
		public RadarToolBar ToolBar { get; set; }
		public WKGrid Grid { get; set; }

		public Command AbreEmpresaCommand { get; }
		public Command FechaEmpresaCommand { get; }
		public Command SairCommand { get; }
		public Command IncluirCommand { get; }
		public Command AlterarCommand { get; }
		public Command ExcluirCommand { get; }
		public Command LimparCommand { get; }
		public Command AtualizarCommand { get; }
		public Command AlteracaoConsultaCommand { get; }
		public Command FiltroCommand { get; }
		public Command ImprimirCommand { get; }
		public Command LocalizarCommand { get; }
		public Command CopiarCommand { get; }
		public Command ColarCommand { get; }
		public Command RecortarCommand { get; }
		public Command ExibirBarraStatusCommand { get; }
		public Command ExibirBarraFerramentasCommand { get; }
		public Command SobreCommand { get; }
		public Command AjudaDoRadarCommand { get; }
		public Command ConteudoEIndiceCommand { get; }

		private Command Cria(string descricao, Action acao)
		{
			var command = new Command { Description = descricao };
			// The handler drops sender and arguments, so every action runs without parameters.
			command.CommandExecute += (s, e) => acao();
			Commands.Add(command);
			return command;
		}

		private RegistroEditor EditorComEmpresa()
		{
			return RadarInstance.TemEmpresaAberta ? form?.Editor : null;
		}

		/// <summary>Deletes the edited records, then starts a new inclusion.</summary>
		private void Exclui()
		{
			RegistroEditor editor = EditorComEmpresa();
			// Only records being edited are deleted; during an inclusion there is nothing to
			// delete.
			if (editor == null || editor.EmInclusao)
				return;
			editor.Exclui();
			// After the deletion a new inclusion starts, so the form does not keep showing the
			// deleted records.
			editor.OnInclusao();
		}

		/// <summary>Clears the form: a new inclusion, or the edited records shown again unchanged.</summary>
		private void Limpa()
		{
			RegistroEditor editor = EditorComEmpresa();
			if (editor == null)
				return;
			if (editor.EmInclusao)
				editor.OnInclusao();
			else
				editor.EditaRegistros(editor.Selecionados.GetIniciais(), true);
		}

		private void Alterna(Control barra)
		{
			if (barra != null)
				barra.Visible = !barra.Visible;
		}

		private void MostraAjuda()
		{
			form?.MessageBox("A ajuda fica em " + RadarInstalacao.DiretorioAjuda, MessageBoxIcon.Information);
		}

		public void BeginInit() { }

		public void EndInit() { }

		/// <summary>Binds a command to a component; with a form and no command, names the form.</summary>
		public void SetCommand(object component, Command command)
		{
			if (command == null)
			{
				if (component is DataForm dataForm)
				{
					form = dataForm;
					// Linking waits for Load because the form's Editor is read only there. Naming
					// the form again adds another Load handler.
					form.Load += (s, e) => LigaEditor();
				}
				return;
			}
			switch (component)
			{
				case MenuItem menuItem:
					menuItem.Click += (s, e) => command.Execute();
					// EnabledChanged fires only on a change, so the next line copies the state the
					// command has now.
					command.EnabledChanged += (s, e) => menuItem.Enabled = command.Enabled;
					menuItem.Enabled = command.Enabled;
					if (command == ExibirBarraStatusCommand || command == ExibirBarraFerramentasCommand)
					{
						// The check starts set and flips on every click, next to Alterna flipping
						// the bar, so both must start visible to agree.
						menuItem.Checked = true;
						menuItem.Click += (s, e) => menuItem.Checked = !menuItem.Checked;
					}
					break;
				// This case must stay above the Control case, since a Label is also a Control.
				// These labels get the editor's action as their text and run nothing on click.
				case Label label when command == AlteracaoConsultaCommand:
					acaoLabels.Add(label);
					break;
				case Control control:
					// Unlike the menu items, the control's Enabled is not copied now; it follows
					// the command only from its next change.
					control.Click += (s, e) => command.Execute();
					command.EnabledChanged += (s, e) => control.Enabled = command.Enabled;
					break;
			}
		}

		private readonly List<Label> acaoLabels = new List<Label>();

		/// <summary>Shows the editor's action (inclusion or alteration) on the bound labels.</summary>
		private void LigaEditor()
		{
			// With no editor at Load, the bound labels never change.
			if (form.Editor == null)
				return;
			form.Editor.MostraRegistros += (s, e) =>
			{
				foreach (Label label in acaoLabels)
					label.Text = form.Editor.EmInclusao ? "Inclusão" : "Alteração";
			};
		}

		/// <summary>Binds the grid's configure-list items: each shows or hides its column.</summary>
		public void SetCommandsGrid(Menu.MenuItemCollection itens)
		{
			foreach (MenuItem item in itens)
			{
				// Grid must be set before this call; items whose Tag is not a column get no
				// handler. The check follows the column's state after the toggle.
				if (item.Tag is WKGridColumn coluna && Grid != null)
					item.Click += (s, e) => { Grid.AlternaColuna(coluna); item.Checked = coluna.Visible; };
			}
		}
	}

	/// <summary>The tool bar of the product's forms; each button runs a command of its RadarCommandList.</summary>
	public class RadarToolBar : ToolBar
	{
		private RadarCommandList commandList;
		/// <summary>
		/// Each button maps to a selector rather than to a Command, because the command list is set
		/// after the buttons are built.
		/// </summary>
		private readonly Dictionary<ToolBarButton, Func<RadarCommandList, Command>> comandos = new Dictionary<ToolBarButton, Func<RadarCommandList, Command>>();

		public RadarToolBar()
		{
			TextAlign = ToolBarTextAlign.Right;
			IncluirToolBarButton = Botao("Incluir", c => c.IncluirCommand);
			AlterarToolBarButton = Botao("Alterar", c => c.AlterarCommand);
			ExcluirToolBarButton = Botao("Excluir", c => c.ExcluirCommand);
			LimparToolBarButton = Botao("Limpar", c => c.LimparCommand);
			EditarSeparatorToolBarButton = Separador();
			FiltroToolBarButton = Botao("Filtro", c => c.FiltroCommand);
			LocalizarToolBarButton = Botao("Localizar", c => c.LocalizarCommand);
			ImprimirToolBarButton = Botao("Imprimir", c => c.ImprimirCommand);
			AcoesSeparatorToolBarButton = Separador();
			// Atualizar has no button property, so it can be reached only through Buttons.
			Botao("Atualizar", c => c.AtualizarCommand);
			SobreToolBarButton = Botao("Sobre", c => c.SobreCommand);
			ButtonClick += (s, e) =>
			{
				// Clicks before RadarCommandList is set, and clicks on separators (not in the
				// map), do nothing.
				if (commandList != null && comandos.TryGetValue(e.Button, out var comando))
					comando(commandList).Execute();
			};
		}

		public RadarCommandList RadarCommandList
		{
			get { return commandList; }
			set { commandList = value; }
		}

		public ToolBarButton IncluirToolBarButton { get; }
		public ToolBarButton AlterarToolBarButton { get; }
		public ToolBarButton ExcluirToolBarButton { get; }
		public ToolBarButton LimparToolBarButton { get; }
		public ToolBarButton EditarSeparatorToolBarButton { get; }
		public ToolBarButton FiltroToolBarButton { get; }
		public ToolBarButton LocalizarToolBarButton { get; }
		public ToolBarButton ImprimirToolBarButton { get; }
		public ToolBarButton AcoesSeparatorToolBarButton { get; }
		public ToolBarButton SobreToolBarButton { get; }

		private ToolBarButton Botao(string texto, Func<RadarCommandList, Command> comando)
		{
			var botao = new ToolBarButton(texto) { ToolTipText = texto };
			comandos[botao] = comando;
			Buttons.Add(botao);
			return botao;
		}

		private ToolBarButton Separador()
		{
			var botao = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
			Buttons.Add(botao);
			return botao;
		}
	}
}
