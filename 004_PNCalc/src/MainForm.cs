/*
 * Builds the calculation window of the company. A CalculoGrid at the top lists the calculations,
 * and the panel below holds, for the one chosen, the period, the option to keep the previous
 * values and the employee selection. The form and the grid share one EfetuarCalculoRegistroEditor:
 * its MostraRegistros event fills the panel from the chosen record, and RecuperaRegistros writes
 * the employee selection back into it. OK then saves through the editor on a worker thread while a
 * progress window shows. The menu also removes the stored results of the chosen employees and
 * opens the AFD and punch-file import windows when a company is open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Objetos;
using WK.Radar.Ponto;
using WK.Radar.Windows;
using WK.Windows;
using WK.Windows.Forms;

namespace PNCalc
{
	/// <summary>
	/// The calculations of the company: the grid of CalculoGrid, and for the one chosen the period
	/// and employees to calculate, run behind a progress window; the import of AFD files and of
	/// punch text files.
	/// </summary>
	internal sealed class MainForm : RadarDataForm
	{
		private readonly RadarCommandList radarCommandList = new RadarCommandList();
		private readonly RadarToolBar radarToolBar = new RadarToolBar { Appearance = ToolBarAppearance.Flat, ShowToolTips = true };
		private readonly RadarStatusBar radarStatusBar = new RadarStatusBar { ShowPanels = true };
		private readonly CalculoGrid calculoGrid = new CalculoGrid { Dock = DockStyle.Top, Height = 200 };
		private readonly Panel dataPanel = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };
		private readonly Label acaoLabel = new Label { Left = 12, Top = 8, AutoSize = true };
		private readonly DataTextBox inicioTextBox = new DataTextBox { Left = 160, Top = 34, Width = 80 };
		private readonly DataTextBox fimTextBox = new DataTextBox { Left = 270, Top = 34, Width = 80 };
		private readonly CheckBox manterCheckBox = new CheckBox { Left = 12, Top = 62, Width = 400, Text = "Manter os valores da apuração anterior" };
		private readonly SelecaoFuncionariosControl selecaoFuncionariosControl = new SelecaoFuncionariosControl { Left = 12, Top = 112, Width = 400, Height = 200 };
		private readonly Button okButton = new Button { Text = "OK", Width = 75 };
		private readonly Button excluirButton = new Button { Text = "Excluir apuração", Width = 120 };
		/// <summary>
		/// Cancel skips validation, so a date box holding bad text cannot block it; its click exits
		/// the whole application.
		/// </summary>
		private readonly Button cancelarButton = new Button { Text = "Cancelar", Width = 75, CausesValidation = false };

		public MainForm()
		{
			// The editor is set first because the Editor property below casts base.Editor, and the
			// wiring at the end of the constructor goes through it.
			base.Editor = new EfetuarCalculoRegistroEditor();
			ClientSize = new Size(900, 640);
			Menu = new MainMenu();
			var arquivo = Menu.MenuItems.Add("&Arquivo");
			var editar = Menu.MenuItems.Add("&Editar");
			var exibir = Menu.MenuItems.Add("E&xibir");
			var ajuda = Menu.MenuItems.Add("Aj&uda");
			radarCommandList.SetCommand(this, null);
			radarCommandList.SetCommand(arquivo.MenuItems.Add("&Abrir Empresa..."), radarCommandList.AbreEmpresaCommand);
			radarCommandList.SetCommand(arquivo.MenuItems.Add("&Fechar Empresa"), radarCommandList.FechaEmpresaCommand);
			arquivo.MenuItems.Add("-");
			arquivo.MenuItems.Add("Importar A&FD...", (s, e) => ImportaAfd());
			arquivo.MenuItems.Add("Importar &marcações...", (s, e) => ImportaMarcacoes());
			arquivo.MenuItems.Add("-");
			radarCommandList.SetCommand(arquivo.MenuItems.Add("&Sair"), radarCommandList.SairCommand);
			editar.MenuItems.Add("&Excluir apuração dos empregados", (s, e) => ExcluiApuracao());
			radarCommandList.SetCommand(exibir.MenuItems.Add("Barra de &Ferramentas"), radarCommandList.ExibirBarraFerramentasCommand);
			radarCommandList.SetCommand(exibir.MenuItems.Add("Barra de &Status"), radarCommandList.ExibirBarraStatusCommand);
			radarCommandList.SetCommand(exibir.MenuItems.Add("&Atualizar", (s, e) => { }), radarCommandList.AtualizarCommand);
			radarCommandList.SetCommand(ajuda.MenuItems.Add("&Sobre " + WinApp.Current.Nome), radarCommandList.SobreCommand);
			radarCommandList.SetCommand(acaoLabel, radarCommandList.AlteracaoConsultaCommand);
			radarCommandList.Grid = calculoGrid;
			radarCommandList.StatusBar = radarStatusBar;
			radarCommandList.ToolBar = radarToolBar;
			radarToolBar.RadarCommandList = radarCommandList;
			foreach (ToolBarButton botao in new[] { radarToolBar.IncluirToolBarButton, radarToolBar.AlterarToolBarButton, radarToolBar.ExcluirToolBarButton,
				radarToolBar.LimparToolBarButton, radarToolBar.FiltroToolBarButton, radarToolBar.LocalizarToolBarButton, radarToolBar.ImprimirToolBarButton, radarToolBar.SobreToolBarButton })
				botao.Visible = false;

			dataPanel.Controls.AddRange(new Control[] { acaoLabel, new Label { Text = "Período de apuração:", Left = 12, Top = 37, AutoSize = true }, inicioTextBox,
				new Label { Text = "até", Left = 246, Top = 37, AutoSize = true }, fimTextBox, manterCheckBox,
				new Label { Text = Funcionario.DescricaoTelaPlural.FirstCharToUpper() + ":", Left = 12, Top = 92, AutoSize = true }, selecaoFuncionariosControl,
				okButton, excluirButton, cancelarButton });
			okButton.SetBounds(440, 290, 75, 23);
			excluirButton.SetBounds(520, 290, 120, 23);
			cancelarButton.SetBounds(645, 290, 75, 23);
			// The fill panel is added first because Windows Forms lays out docked controls
			// starting from the last one added: the toolbar, status bar, grid and splitter take
			// their edges, and the panel fills what is left.
			Controls.Add(dataPanel);
			Controls.Add(new WKSplitter { Dock = DockStyle.Top });
			Controls.Add(calculoGrid);
			Controls.Add(radarStatusBar);
			Controls.Add(radarToolBar);
			DataControlsParent = dataPanel;
			AcceptButton = okButton;
			CancelButton = cancelarButton;
			KeyPreview = true;

			Editor.StatusBar = radarStatusBar;
			calculoGrid.Editor = Editor;
			Editor.MostraRegistros += OnMostraRegistros;
			Editor.RecuperaRegistros += OnRecuperaRegistros;
			okButton.Click += okButton_Click;
			excluirButton.Click += (s, e) => ExcluiApuracao();
			cancelarButton.Click += (s, e) => Application.Exit();
			// Each time a company is opened, the editor goes back to OnInclusao, the same call
			// ExcluiApuracao ends with; while EmInclusao holds, CalculoEscolhido is null.
			RadarInstance.InicializouEmpresa += (s, e) => Editor.OnInclusao();
		}

		internal new EfetuarCalculoRegistroEditor Editor { get { return (EfetuarCalculoRegistroEditor)base.Editor; } }

		public override bool PossuiPermissao()
		{
			return RadarPermissao.PossuiPermissao(RadarInstance.EmpresaAtual, new PermissaoAcesso(Modulo.Ponto, TipoPermissaoPonto.Ponto));
		}

		private Calculo CalculoEscolhido
		{
			// Null while the editor is including or nothing is selected; otherwise the calculation
			// of the first selected record, so with several selected only the first one counts.
			get { return Editor.EmInclusao || Editor.Selecionados.Count == 0 ? null : (Calculo)Editor.Selecionados[0].Editado; }
		}

		private void OnMostraRegistros(object sender, RegistroEventArgs e)
		{
			// Only the first record is shown. In inclusion mode there is no stored calculation to
			// run or clear, so OK and Excluir are disabled.
			var calculo = (Calculo)e.Registros[0].Editado;
			inicioTextBox.Data = calculo.InicioPonto;
			fimTextBox.Data = calculo.FinalPonto;
			selecaoFuncionariosControl.Selecionados = calculo.FuncionariosApuracao.ToArray();
			okButton.Enabled = excluirButton.Enabled = !Editor.EmInclusao;
		}

		/// <summary>
		/// Only the employee selection goes back into the record. The period typed travels
		/// separately in the CalculoTag built by okButton_Click, so the calculation's own
		/// InicioPonto and FinalPonto are left as stored.
		/// </summary>
		private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
		{
			((Calculo)e.Registros[0].Editado).FuncionariosApuracao = selecaoFuncionariosControl.Selecionados.ToList();
		}

		/// <summary>Checks the period and employees chosen for the calculation; the message when one is wrong.</summary>
		private string Consiste(Calculo calculo)
		{
			if (calculo == null)
				return "Um cálculo deve ser selecionado.";
			// A blank DataTextBox holds DateTime.MinValue, so a box left empty is caught here,
			// before the range checks compare it.
			if (inicioTextBox.Data == DateTime.MinValue || fimTextBox.Data == DateTime.MinValue)
				return "O período de apuração deve ser informado.";
			// The period must lie inside the calculation's own range. With a calculation running
			// from the 1st to the 31st of a month, a period from the 5th to the 10th of the next
			// month fails because its end passes the 31st, and the 10th to the 5th fails because
			// it runs backwards.
			if (inicioTextBox.Data > fimTextBox.Data || inicioTextBox.Data < calculo.InicioPonto || fimTextBox.Data > calculo.FinalPonto)
				return string.Format("O período de apuração deve estar entre {0} e {1}.", calculo.InicioPonto.FormatDateTimeToString(), calculo.FinalPonto.FormatDateTimeToString());
			if (selecaoFuncionariosControl.Selecionados.Length == 0)
				return string.Format("Ao menos um {0} deve ser selecionado.", Funcionario.DescricaoTela);
			return null;
		}

		/// <summary>Runs the calculation on another thread behind the progress window.</summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			string erro = Consiste(CalculoEscolhido);
			if (erro != null)
			{
				MessageBox(erro, MessageBoxIcon.Exclamation);
				return;
			}
			Editor.Recupera();
			var progressBarForm = new ProgressBarForm { FormPodeAbortar = false };
			var tag = new CalculoTag(progressBarForm.GetRemoteEventHandler(), new uint[0])
			{
				InicioPeriodoApuracao = inicioTextBox.Data,
				FimPeriodoApuracao = fimTextBox.Data,
				ManterValoresApuracaoAnterior = manterCheckBox.Checked,
			};
			Func<object, bool> grava = Editor.Grava;
			// Grava runs on a pool thread through the delegate's BeginInvoke. Its callback calls
			// Termina from that thread when the save ends, and ShowDialog below keeps the window
			// modal in the meantime.
			IAsyncResult gravacao = grava.BeginInvoke(tag, r => progressBarForm.Termina(), null);
			progressBarForm.ShowDialog(this);
			// If the dialog closes before the save has finished, this loop keeps pumping messages
			// until it completes. EndInvoke then rethrows any exception from Grava; the exception
			// reaches WinApp's ThreadException handler, and the summary message is skipped.
			while (!gravacao.IsCompleted)
				Application.DoEvents();
			grava.EndInvoke(gravacao);
			// Resultado is read only after EndInvoke, so the worker thread is done with the tag.
			MessageBox(string.Format("Apuração concluída: {0} {1} calculado(s).", tag.Resultado.FuncionariosApurados.Count, Funcionario.DescricaoTelaPlural), MessageBoxIcon.Information);
		}

		/// <summary>Removes the stored result of the employees chosen, after the question.</summary>
		private void ExcluiApuracao()
		{
			// The menu item and the button both call this method. It repeats Consiste's checks for
			// the calculation and the employees but not the period, which the deletion call is
			// never given.
			if (CalculoEscolhido == null || selecaoFuncionariosControl.Selecionados.Length == 0)
			{
				MessageBox(CalculoEscolhido == null ? "Um cálculo deve ser selecionado." : string.Format("Ao menos um {0} deve ser selecionado.", Funcionario.DescricaoTela), MessageBoxIcon.Exclamation);
				return;
			}
			if (MessageBox(string.Format("Excluir a apuração dos {0} selecionados?", Funcionario.DescricaoTelaPlural), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// After deleting, the search and the grid reload show the stored state again.
			// OnInclusao then returns the editor to inclusion, where CalculoEscolhido is null.
			Editor.ExcluiApuracaoFuncionariosSelecionados(new RegistroEventArgs(Editor.Selecionados, null));
			Editor.Busca();
			calculoGrid.Reload();
			Editor.OnInclusao();
		}

		private void ImportaAfd()
		{
			// Without an open company nothing happens; otherwise the form is disposed once its
			// modal run ends.
			if (RadarInstance.TemEmpresaAberta)
				using (var form = new ImportarAfdForm())
					form.ShowDialog(this);
		}

		private void ImportaMarcacoes()
		{
			if (RadarInstance.TemEmpresaAberta)
				using (var form = new RadarImportacaoForm { Funcao = "MarcacaoImp", Modulo = Modulo.Ponto, Controle = this, Text = "Importação de Marcações" })
					form.ShowDialog(this);
		}
	}
}
