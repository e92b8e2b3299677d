/*
 * Runs a Windows Forms screen that lists Calculo records by competence and integrates the selected
 * one. An IntegracaoRegistroEditor drives the screen, and the form subscribes to its
 * MostraRegistros, RecuperaRegistros and RegistrosGravados events. formDataBinder copies values
 * between the controls and the edited Calculo in both directions. Choosing a node in the
 * competence tree asks the editor to load all records, a year or a month, then reloads the grid.
 * OK copies the screen into the record and runs Editor.Grava on a delegate's worker thread while a
 * modal progress form is shown. The Exportar menu opens an export dialog filtered by the selected
 * calculation's Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Windows;
using WK.Radar.Windows.AfastamentosImportacao;
using WK.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;

namespace PNInteg
{
	/// <summary>
	/// Screen whose record handling is delegated to the IntegracaoRegistroEditor assigned in the
	/// constructor; the grid, status bar and command list all point to that same editor.
	/// </summary>
	internal sealed class MainForm : RadarDataForm
	{
		private RadarStatusBar radarStatusBar;
		private RadarCommandList radarCommandList;
		private RadarToolBar radarToolBar;
		private WKGrid wkGrid;
		private WKSplitter horzSplitter;
		/// <summary>
		/// Empty child that keeps the Configurar Lista submenu non-empty until
		/// exibirConfigurarListaMenuItem_Select replaces its items with the grid's configuration
		/// entries.
		/// </summary>
		private MenuItem exibirConfigurarListaPlaceHolderMenuItem;
		private MenuItem exibirConfigurarListaMenuItem;
		private Panel dataPanel;
		private Button okButton;
		private Button cancelarButton;
		private Label acaoLabel;
		private MainMenu mainMenu;
		private MenuItem arquivoMenuItem;
		private MenuItem arquivoAbrirEmpresaMenuItem;
		private MenuItem arquivoFecharEmpresaMenuItem;
		private MenuItem arquivoImprimirMenuItem;
		private MenuItem arquivoSairMenuItem;
		private MenuItem editarMenuItem;
		private MenuItem editarRecortarMenuItem;
		private MenuItem editarCopiarMenuItem;
		private MenuItem editarColarMenuItem;
		private MenuItem editarIncluirMenuItem;
		private MenuItem exibirMenuItem;
		private MenuItem exibirBarraFerramentasMenuItem;
		private MenuItem exibirBarraStatusMenuItem;
		private MenuItem exibirFiltroMenuItem;
		private MenuItem separator1MenuItem;
		private MenuItem separator2MenuItem;
		private MenuItem separator3MenuItem;
		private MenuItem separador4MenuItem;
		private MenuItem ajudaMenuItem;
		private MenuItem ajudaAjudaRadarMenuItem;
		private MenuItem ajudaConteudoIndiceMenuItem;
		private MenuItem separator5MenuItem;
		private MenuItem ajudaSobreMenuItem;
		private MenuItem exibirAtualizarMenuItem;
		private MenuItem menuItem2;
		private FormDataBinder formDataBinder;
		private FormValidator formValidator;
		private MenuItem editarExcluirMenuItem;
		private MenuItem editarLimparMenuItem;
		private MenuItem exibirLocalizarMenuItem;
		private WKSplitter vertSplitter;
		private RadarDataTreeView treeView;
		private WKGridColumn competenciaGridColumn;
		private WKGridColumn tipoFolhaGridColumn;
		private WKGridColumn periodoPontoGridColumn;
		private WKGridColumn periodoFolhaGridColumn;
		private WKGridColumn situacaoGridColumn;
		private WKGridColumn codigoGridColumn;
		private WKTabControl efetuarCalculoTabControl;
		private TabPage efetuarCalculoTabPage;
		private MascaraTextBox codigoTextBox;
		private Label codigoLabel;
		private Label situacaoCalculoLabel;
		private DataTextBox periodoFolhaFinalEfetuarCalculoTextBox;
		private DataTextBox periodoFolhaInicialEfetuarCalculoTextBox;
		private DataTextBox periodoPontoFinalEfetuarCalculoTextBox;
		private DataTextBox periodoPontoInicialEfetuarCalculoTextBox;
		private CompetenciaTextBox competenciaEfetuarCalculoTextBox;
		private Label labelB;
		private Label labelA;
		private Label situacaoLabel;
		private Label periodoFolhaLabel;
		private Label periodoPontoLabel;
		private Label tipoFolhaLabel;
		private Label competenciaLabel;
		private TabPage selecaoEfetuarCalculoTabPage;
		private SelecaoFuncionariosControl selecaoFuncionariosControl;
		private Label tipoFolhaCalculoLabel;
		private System.ComponentModel.IContainer components;
        private MenuItem arquivoExportarMenuItem;
        private MenuItem separador6MenuItem;
        /// <summary>
        /// Added to radarCommandList in InitializeComponent and bound to both the Exportar parent
        /// item and its Rubricas Programadas child, so either item runs
        /// exportarEventosProgramadosCommand_CommandExecute.
        /// </summary>
        private Command exportarEventosProgramadosCommand;
        private MenuItem arquivoExportarRubricasProgramadasMenuItem;
        private MenuItem arquivoExportarAfastamentosMenuItem;
        private Command exportarAfastamentosCommand;

		/// <summary>
		/// The `as` cast yields null if base.Editor was replaced by an editor of another type.
		/// </summary>
		internal IntegracaoRegistroEditor Editor
		{
			get { return base.Editor as IntegracaoRegistroEditor; }
		}

		/// <summary>
		/// The editor must be assigned before WKInitializeForm, because that method reads
		/// this.Editor to attach handlers. OnInclusao comes last so that anything it raises reaches
		/// handlers that are already attached.
		/// </summary>
		public MainForm()
		{
			IntegracaoRegistroEditor editor = new IntegracaoRegistroEditor();
			base.Editor = editor;

			InitializeComponent();

			WKInitializeForm();

			editor.OnInclusao();

		}

		/// <summary>
		/// Grants access only if the current company has the Ponto module's IntegracaoFolha
		/// permission.
		/// </summary>
		public override bool PossuiPermissao()
		{
			return RadarPermissao.PossuiPermissao(RadarInstance.EmpresaAtual, new PermissaoAcesso(Modulo.Ponto, TipoPermissaoPonto.IntegracaoFolha));
		}

		/// <summary>
		/// Adapts the shared Radar menus and toolbar to this screen by hiding print, filter, find,
		/// about and include. It then connects the editor to the status bar and grid, binds the
		/// standard commands to menu items, and waits for a company to be initialized before
		/// filling the tree.
		/// </summary>
		private void WKInitializeForm()
		{
			this.separator1MenuItem.Visible = false;

			// Clears the Ctrl+P shortcut set in InitializeComponent as well as hiding the item.
			this.arquivoImprimirMenuItem.Shortcut = Shortcut.None;
			this.arquivoImprimirMenuItem.Visible = false;
			this.radarToolBar.FiltroToolBarButton.Visible = false;
			this.exibirFiltroMenuItem.Visible = false;

			this.Editor.StatusBar = this.radarStatusBar;

			this.wkGrid.Editor = this.Editor;
			// These three handlers are how the editor moves data: Mostra writes record to
			// controls, Recupera reads controls back into the record, and Gravados reports the
			// save outcome.
			this.Editor.MostraRegistros += OnMostraRegistros;
			this.Editor.RecuperaRegistros += OnRecuperaRegistros;
			this.Editor.RegistrosGravados += OnRegistrosGravados;

			this.radarCommandList.Grid = this.wkGrid;

			this.radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, this.radarCommandList.AbreEmpresaCommand);
			this.radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, this.radarCommandList.FechaEmpresaCommand);
			this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, this.radarCommandList.AtualizarCommand);
			this.radarCommandList.SetCommand(this.acaoLabel, this.radarCommandList.AlteracaoConsultaCommand);
			this.radarCommandList.SetCommand(this.editarIncluirMenuItem, this.radarCommandList.IncluirCommand);
			this.radarCommandList.SetCommand(this.editarExcluirMenuItem, this.radarCommandList.ExcluirCommand);
			this.radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, this.radarCommandList.ExibirBarraStatusCommand);
			this.radarCommandList.SetCommand(this.arquivoImprimirMenuItem, this.radarCommandList.ImprimirCommand);
			this.radarCommandList.SetCommand(this.editarLimparMenuItem, this.radarCommandList.LimparCommand);
			this.radarCommandList.SetCommand(this.ajudaSobreMenuItem, this.radarCommandList.SobreCommand);
			this.radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, this.radarCommandList.AjudaDoRadarCommand);
			this.radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, this.radarCommandList.ConteudoEIndiceCommand);
			this.radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, this.radarCommandList.ExibirBarraFerramentasCommand);
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, this.radarCommandList.SairCommand);
			this.radarCommandList.SetCommand(this.editarCopiarMenuItem, this.radarCommandList.CopiarCommand);
			this.radarCommandList.SetCommand(this.editarColarMenuItem, this.radarCommandList.ColarCommand);
			this.radarCommandList.SetCommand(this.editarRecortarMenuItem, this.radarCommandList.RecortarCommand);
			// The About caption is built from the running application's name, not the fixed
			// "&Sobre" text set by the designer.
			this.ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;

			this.radarToolBar.SobreToolBarButton.Visible = false;
			this.radarToolBar.LocalizarToolBarButton.Visible = false;
			this.radarToolBar.ImprimirToolBarButton.Visible = false;
			this.radarToolBar.AcoesSeparatorToolBarButton.Visible = false;
			this.radarToolBar.IncluirToolBarButton.Visible = false;
			this.editarIncluirMenuItem.Visible = false;

            formValidator.Modulo = Modulo.Ponto;

			// The tree is filled only from OnInicializouEmpresa, so it stays empty until a company
			// is opened.
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		}

		/// <summary>
		/// Reports the result of a save. e.Tag is cast directly to GravacaoIntegracaoTag, the type
		/// okButton_Click passes to Grava. Any other tag type throws InvalidCastException.
		/// </summary>
		private void OnRegistrosGravados(object sender, RegistroEventArgs e)
		{
			OcorrenciaCollection ocorrencias = ((GravacaoIntegracaoTag)e.Tag).Resultado.Ocorrencias;
			// With one or more occurrences, a grid of their Message and DetalheMessage values is
			// shown. A null or empty collection counts as success.
			if (ocorrencias != null && ocorrencias.Count > 0)
			{
				WKGridColumnCollection gridColumns = new WKGridColumnCollection(
					new WKGridColumn("Descrição", 280, "Message"),
					new WKGridColumn(Funcionario.DescricaoTela.FirstCharToUpper(), 120, "DetalheMessage"));
				OcorrenciaForm.MostraOcorrencias(ocorrencias, gridColumns, this);
			}
			else
			{
                MessageBox("Integração efetuada com sucesso.");
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer's component container; the base class
			// always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.wkGrid = new WK.Windows.Forms.WKGrid();
            this.competenciaGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.tipoFolhaGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.periodoPontoGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.periodoFolhaGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.situacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.codigoGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.exibirConfigurarListaMenuItem = new System.Windows.Forms.MenuItem();
            this.exibirConfigurarListaPlaceHolderMenuItem = new System.Windows.Forms.MenuItem();
            this.horzSplitter = new WK.Windows.Forms.WKSplitter();
            this.vertSplitter = new WK.Windows.Forms.WKSplitter();
            this.treeView = new WK.Radar.Windows.RadarDataTreeView();
            this.radarToolBar = new WK.Radar.Windows.RadarToolBar();
            this.radarCommandList = new WK.Radar.Windows.RadarCommandList(this.components);
            this.exportarEventosProgramadosCommand = new WK.Windows.Forms.Command(this.components);
            this.exportarAfastamentosCommand = new WK.Windows.Forms.Command(this.components);
            this.radarStatusBar = new WK.Radar.Windows.RadarStatusBar();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelarButton = new System.Windows.Forms.Button();
            this.acaoLabel = new System.Windows.Forms.Label();
            this.arquivoMenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoAbrirEmpresaMenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoFecharEmpresaMenuItem = new System.Windows.Forms.MenuItem();
            this.separator1MenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoImprimirMenuItem = new System.Windows.Forms.MenuItem();
            this.separator2MenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoExportarMenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoExportarRubricasProgramadasMenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoExportarAfastamentosMenuItem = new System.Windows.Forms.MenuItem();
            this.separador6MenuItem = new System.Windows.Forms.MenuItem();
            this.arquivoSairMenuItem = new System.Windows.Forms.MenuItem();
            this.editarMenuItem = new System.Windows.Forms.MenuItem();
            this.editarRecortarMenuItem = new System.Windows.Forms.MenuItem();
            this.editarCopiarMenuItem = new System.Windows.Forms.MenuItem();
            this.editarColarMenuItem = new System.Windows.Forms.MenuItem();
            this.separator3MenuItem = new System.Windows.Forms.MenuItem();
            this.editarIncluirMenuItem = new System.Windows.Forms.MenuItem();
            this.editarExcluirMenuItem = new System.Windows.Forms.MenuItem();
            this.editarLimparMenuItem = new System.Windows.Forms.MenuItem();
            this.exibirMenuItem = new System.Windows.Forms.MenuItem();
            this.exibirBarraFerramentasMenuItem = new System.Windows.Forms.MenuItem();
            this.exibirBarraStatusMenuItem = new System.Windows.Forms.MenuItem();
            this.separador4MenuItem = new System.Windows.Forms.MenuItem();
            this.exibirLocalizarMenuItem = new System.Windows.Forms.MenuItem();
            this.exibirAtualizarMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.exibirFiltroMenuItem = new System.Windows.Forms.MenuItem();
            this.ajudaMenuItem = new System.Windows.Forms.MenuItem();
            this.ajudaAjudaRadarMenuItem = new System.Windows.Forms.MenuItem();
            this.ajudaConteudoIndiceMenuItem = new System.Windows.Forms.MenuItem();
            this.separator5MenuItem = new System.Windows.Forms.MenuItem();
            this.ajudaSobreMenuItem = new System.Windows.Forms.MenuItem();
            this.efetuarCalculoTabControl = new WK.Windows.Forms.WKTabControl();
            this.efetuarCalculoTabPage = new System.Windows.Forms.TabPage();
            this.tipoFolhaCalculoLabel = new System.Windows.Forms.Label();
            this.codigoTextBox = new WK.Radar.Windows.MascaraTextBox();
            this.codigoLabel = new System.Windows.Forms.Label();
            this.situacaoCalculoLabel = new System.Windows.Forms.Label();
            this.periodoFolhaFinalEfetuarCalculoTextBox = new WK.Windows.Forms.DataTextBox();
            this.periodoFolhaInicialEfetuarCalculoTextBox = new WK.Windows.Forms.DataTextBox();
            this.periodoPontoFinalEfetuarCalculoTextBox = new WK.Windows.Forms.DataTextBox();
            this.periodoPontoInicialEfetuarCalculoTextBox = new WK.Windows.Forms.DataTextBox();
            this.competenciaEfetuarCalculoTextBox = new WK.Windows.Forms.CompetenciaTextBox();
            this.labelB = new System.Windows.Forms.Label();
            this.labelA = new System.Windows.Forms.Label();
            this.situacaoLabel = new System.Windows.Forms.Label();
            this.periodoFolhaLabel = new System.Windows.Forms.Label();
            this.periodoPontoLabel = new System.Windows.Forms.Label();
            this.tipoFolhaLabel = new System.Windows.Forms.Label();
            this.competenciaLabel = new System.Windows.Forms.Label();
            this.selecaoEfetuarCalculoTabPage = new System.Windows.Forms.TabPage();
            this.selecaoFuncionariosControl = new WK.Radar.Windows.SelecaoFuncionariosControl();
            this.dataPanel = new System.Windows.Forms.Panel();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.formDataBinder = new WK.Windows.Forms.FormDataBinder();
            this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
            ((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
            this.efetuarCalculoTabControl.SuspendLayout();
            this.efetuarCalculoTabPage.SuspendLayout();
            this.selecaoEfetuarCalculoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selecaoFuncionariosControl)).BeginInit();
            this.dataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formDataBinder
            // 
            this.formDataBinder.SetBindActions(this.wkGrid, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.wkGrid, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.wkGrid, null);
            // 
            // wkGrid
            // 
            this.wkGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.competenciaGridColumn,
            this.tipoFolhaGridColumn,
            this.periodoPontoGridColumn,
            this.periodoFolhaGridColumn,
            this.situacaoGridColumn,
            this.codigoGridColumn});
            this.radarCommandList.SetCommand(this.wkGrid, null);
            this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.wkGrid.Location = new System.Drawing.Point(124, 27);
            this.wkGrid.Name = "wkGrid";
            this.wkGrid.Size = new System.Drawing.Size(554, 128);
            this.wkGrid.TabIndex = 2;
            this.wkGrid.TabStop = false;
            this.wkGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.wkGrid_LoadCellStyle);
            // 
            // competenciaGridColumn
            // 
            this.competenciaGridColumn.MappingName = "CompetenciaCalculo";
            this.competenciaGridColumn.Text = "Competência";
            // 
            // tipoFolhaGridColumn
            // 
            this.tipoFolhaGridColumn.MappingName = "TipoFolha";
            this.tipoFolhaGridColumn.Text = "Tipo Folha";
            // 
            // periodoPontoGridColumn
            // 
            this.periodoPontoGridColumn.DefaultWidth = 150;
            this.periodoPontoGridColumn.MappingName = null;
            this.periodoPontoGridColumn.Text = "Período Ponto";
            // 
            // periodoFolhaGridColumn
            // 
            this.periodoFolhaGridColumn.DefaultWidth = 150;
            this.periodoFolhaGridColumn.MappingName = null;
            this.periodoFolhaGridColumn.Text = "Período Folha";
            // 
            // situacaoGridColumn
            // 
            this.situacaoGridColumn.MappingName = "TipoSituacaoCalculo";
            this.situacaoGridColumn.Text = "Situação";
            // 
            // codigoGridColumn
            // 
            this.codigoGridColumn.DefaultWidth = 80;
            this.codigoGridColumn.MappingName = "Codigo";
            this.codigoGridColumn.Text = "Código";
            // 
            // exibirConfigurarListaMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirConfigurarListaMenuItem, null);
            this.exibirConfigurarListaMenuItem.Index = 7;
            this.exibirConfigurarListaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirConfigurarListaPlaceHolderMenuItem});
            this.exibirConfigurarListaMenuItem.Text = "&Configurar Lista";
            this.exibirConfigurarListaMenuItem.Select += new System.EventHandler(this.exibirConfigurarListaMenuItem_Select);
            // 
            // exibirConfigurarListaPlaceHolderMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirConfigurarListaPlaceHolderMenuItem, null);
            this.exibirConfigurarListaPlaceHolderMenuItem.Index = 0;
            this.exibirConfigurarListaPlaceHolderMenuItem.Text = "";
            // 
            // horzSplitter
            // 
            this.formDataBinder.SetBindActions(this.horzSplitter, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.horzSplitter, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.horzSplitter, null);
            this.radarCommandList.SetCommand(this.horzSplitter, null);
            this.horzSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.horzSplitter.Location = new System.Drawing.Point(124, 155);
            this.horzSplitter.Name = "horzSplitter";
            this.horzSplitter.Size = new System.Drawing.Size(554, 3);
            this.horzSplitter.TabIndex = 1;
            this.horzSplitter.TabStop = false;
            // 
            // vertSplitter
            // 
            this.formDataBinder.SetBindActions(this.vertSplitter, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.vertSplitter, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.vertSplitter, null);
            this.radarCommandList.SetCommand(this.vertSplitter, null);
            this.vertSplitter.Location = new System.Drawing.Point(121, 27);
            this.vertSplitter.Name = "vertSplitter";
            this.vertSplitter.Size = new System.Drawing.Size(3, 446);
            this.vertSplitter.TabIndex = 3;
            this.vertSplitter.TabStop = false;
            // 
            // treeView
            // 
            this.formDataBinder.SetBindActions(this.treeView, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.treeView, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.treeView, null);
            this.treeView.CausesValidation = false;
            this.radarCommandList.SetCommand(this.treeView, null);
            this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 27);
            this.treeView.MostrarData = false;
            this.treeView.Name = "treeView";
            this.treeView.RootName = "Competências";
            this.treeView.Size = new System.Drawing.Size(121, 446);
            this.treeView.TabIndex = 4;
            this.treeView.SelecionouAno += new WK.Windows.Forms.DataTreeViewAnoEventHandler(this.treeView_SelecionouAno);
            this.treeView.SelecionouMesAno += new WK.Windows.Forms.DataTreeViewMesAnoEventHandler(this.treeView_SelecionouMesAno);
            this.treeView.SelecionouElementoRaiz += new System.Windows.Forms.TreeViewEventHandler(this.treeView_SelecionouElementoRaiz);
            // 
            // radarToolBar
            // 
            this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.formDataBinder.SetBindActions(this.radarToolBar, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.radarToolBar, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.radarToolBar, null);
            this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
            this.radarToolBar.DropDownArrows = true;
            this.radarToolBar.Location = new System.Drawing.Point(0, 0);
            this.radarToolBar.Name = "radarToolBar";
            this.radarToolBar.RadarCommandList = this.radarCommandList;
            this.radarToolBar.ShowToolTips = true;
            this.radarToolBar.Size = new System.Drawing.Size(678, 27);
            this.radarToolBar.TabIndex = 5;
            // 
            // radarCommandList
            // 
            this.radarCommandList.Commands.AddRange(new WK.Windows.Forms.Command[] {
            this.exportarEventosProgramadosCommand,
            this.exportarAfastamentosCommand});
            this.radarCommandList.StatusBar = this.radarStatusBar;
            this.radarCommandList.ToolBar = this.radarToolBar;
            // 
            // exportarEventosProgramadosCommand
            // 
            this.exportarEventosProgramadosCommand.Description = "Exportar integração";
            this.exportarEventosProgramadosCommand.UpdateOnly = false;
            this.exportarEventosProgramadosCommand.CommandExecute += new System.EventHandler(this.exportarEventosProgramadosCommand_CommandExecute);
            // 
            // exportarAfastamentosCommand
            // 
            this.exportarAfastamentosCommand.Description = "Exportar Afastamentos";
            this.exportarAfastamentosCommand.UpdateOnly = false;
            this.exportarAfastamentosCommand.CommandExecute += new System.EventHandler(this.exportarAfastamentosCommand_CommandExecute);
            // 
            // radarStatusBar
            // 
            this.formDataBinder.SetBindActions(this.radarStatusBar, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.radarStatusBar, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.radarStatusBar, null);
            this.radarCommandList.SetCommand(this.radarStatusBar, null);
            this.radarStatusBar.ExibirFiltro = false;
            this.radarStatusBar.Location = new System.Drawing.Point(0, 473);
            this.radarStatusBar.Name = "radarStatusBar";
            this.radarStatusBar.ShowPanels = true;
            this.radarStatusBar.Size = new System.Drawing.Size(678, 22);
            this.radarStatusBar.TabIndex = 6;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.formDataBinder.SetBindActions(this.okButton, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.okButton, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.okButton, null);
            this.radarCommandList.SetCommand(this.okButton, null);
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(386, 279);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelarButton
            // 
            this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.formDataBinder.SetBindActions(this.cancelarButton, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.cancelarButton, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.cancelarButton, null);
            this.cancelarButton.CausesValidation = false;
            this.radarCommandList.SetCommand(this.cancelarButton, null);
            this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelarButton.Location = new System.Drawing.Point(466, 279);
            this.cancelarButton.Name = "cancelarButton";
            this.cancelarButton.Size = new System.Drawing.Size(75, 23);
            this.cancelarButton.TabIndex = 2;
            this.cancelarButton.Text = "Cancelar";
            this.cancelarButton.Click += new System.EventHandler(this.OnSair);
            // 
            // acaoLabel
            // 
            this.formDataBinder.SetBindActions(this.acaoLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.acaoLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.acaoLabel, null);
            this.radarCommandList.SetCommand(this.acaoLabel, null);
            this.acaoLabel.Location = new System.Drawing.Point(8, 8);
            this.acaoLabel.Name = "acaoLabel";
            this.acaoLabel.Size = new System.Drawing.Size(248, 16);
            this.acaoLabel.TabIndex = 3;
            this.acaoLabel.Text = "Inclusão";
            // 
            // arquivoMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoMenuItem, null);
            this.arquivoMenuItem.Index = 0;
            this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoAbrirEmpresaMenuItem,
            this.arquivoFecharEmpresaMenuItem,
            this.separator1MenuItem,
            this.arquivoImprimirMenuItem,
            this.separator2MenuItem,
            this.arquivoExportarMenuItem,
            this.separador6MenuItem,
            this.arquivoSairMenuItem});
            this.arquivoMenuItem.Text = "&Arquivo";
            // 
            // arquivoAbrirEmpresaMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, null);
            this.arquivoAbrirEmpresaMenuItem.Index = 0;
            this.arquivoAbrirEmpresaMenuItem.Text = "&Abrir Empresa...";
            // 
            // arquivoFecharEmpresaMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, null);
            this.arquivoFecharEmpresaMenuItem.Index = 1;
            this.arquivoFecharEmpresaMenuItem.Text = "&Fechar Empresa";
            // 
            // separator1MenuItem
            // 
            this.radarCommandList.SetCommand(this.separator1MenuItem, null);
            this.separator1MenuItem.Index = 2;
            this.separator1MenuItem.Text = "-";
            // 
            // arquivoImprimirMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoImprimirMenuItem, null);
            this.arquivoImprimirMenuItem.Index = 3;
            this.arquivoImprimirMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.arquivoImprimirMenuItem.Text = "&Imprimir...";
            // 
            // separator2MenuItem
            // 
            this.radarCommandList.SetCommand(this.separator2MenuItem, null);
            this.separator2MenuItem.Index = 4;
            this.separator2MenuItem.Text = "-";
            // 
            // arquivoExportarMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoExportarMenuItem, this.exportarEventosProgramadosCommand);
            this.arquivoExportarMenuItem.Index = 5;
            this.arquivoExportarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoExportarRubricasProgramadasMenuItem,
            this.arquivoExportarAfastamentosMenuItem});
            this.arquivoExportarMenuItem.Text = "&Exportar";
            // 
            // arquivoExportarRubricasProgramadasMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoExportarRubricasProgramadasMenuItem, this.exportarEventosProgramadosCommand);
            this.arquivoExportarRubricasProgramadasMenuItem.Index = 0;
            this.arquivoExportarRubricasProgramadasMenuItem.Text = "Rubricas Programadas...";
            // 
            // arquivoExportarAfastamentosMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoExportarAfastamentosMenuItem, this.exportarAfastamentosCommand);
            this.arquivoExportarAfastamentosMenuItem.Index = 1;
            this.arquivoExportarAfastamentosMenuItem.Text = "Afastamentos....";
            // 
            // separador6MenuItem
            // 
            this.radarCommandList.SetCommand(this.separador6MenuItem, null);
            this.separador6MenuItem.Index = 6;
            this.separador6MenuItem.Text = "-";
            // 
            // arquivoSairMenuItem
            // 
            this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
            this.arquivoSairMenuItem.Index = 7;
            this.arquivoSairMenuItem.Text = "&Sair";
            this.arquivoSairMenuItem.Click += new System.EventHandler(this.OnSair);
            // 
            // editarMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarMenuItem, null);
            this.editarMenuItem.Index = 1;
            this.editarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editarRecortarMenuItem,
            this.editarCopiarMenuItem,
            this.editarColarMenuItem,
            this.separator3MenuItem,
            this.editarIncluirMenuItem,
            this.editarExcluirMenuItem,
            this.editarLimparMenuItem});
            this.editarMenuItem.Text = "&Editar";
            // 
            // editarRecortarMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarRecortarMenuItem, null);
            this.editarRecortarMenuItem.Index = 0;
            this.editarRecortarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.editarRecortarMenuItem.Text = "&Recortar";
            // 
            // editarCopiarMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarCopiarMenuItem, null);
            this.editarCopiarMenuItem.Index = 1;
            this.editarCopiarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.editarCopiarMenuItem.Text = "&Copiar";
            // 
            // editarColarMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarColarMenuItem, null);
            this.editarColarMenuItem.Index = 2;
            this.editarColarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.editarColarMenuItem.Text = "Co&lar";
            // 
            // separator3MenuItem
            // 
            this.radarCommandList.SetCommand(this.separator3MenuItem, null);
            this.separator3MenuItem.Index = 3;
            this.separator3MenuItem.Text = "-";
            // 
            // editarIncluirMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarIncluirMenuItem, null);
            this.editarIncluirMenuItem.Index = 4;
            this.editarIncluirMenuItem.Text = "&Incluir";
            // 
            // editarExcluirMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarExcluirMenuItem, null);
            this.editarExcluirMenuItem.Index = 5;
            this.editarExcluirMenuItem.Text = "&Excluir";
            // 
            // editarLimparMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarLimparMenuItem, null);
            this.editarLimparMenuItem.Index = 6;
            this.editarLimparMenuItem.Text = "&Limpar";
            // 
            // exibirMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirMenuItem, null);
            this.exibirMenuItem.Index = 2;
            this.exibirMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirBarraFerramentasMenuItem,
            this.exibirBarraStatusMenuItem,
            this.separador4MenuItem,
            this.exibirLocalizarMenuItem,
            this.exibirAtualizarMenuItem,
            this.menuItem2,
            this.exibirFiltroMenuItem,
            this.exibirConfigurarListaMenuItem});
            this.exibirMenuItem.Text = "E&xibir";
            // 
            // exibirBarraFerramentasMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, null);
            this.exibirBarraFerramentasMenuItem.Index = 0;
            this.exibirBarraFerramentasMenuItem.Text = "Barra de &Ferramentas";
            // 
            // exibirBarraStatusMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, null);
            this.exibirBarraStatusMenuItem.Index = 1;
            this.exibirBarraStatusMenuItem.Text = "Barra de &Status";
            // 
            // separador4MenuItem
            // 
            this.radarCommandList.SetCommand(this.separador4MenuItem, null);
            this.separador4MenuItem.Index = 2;
            this.separador4MenuItem.Text = "-";
            // 
            // exibirLocalizarMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirLocalizarMenuItem, null);
            this.exibirLocalizarMenuItem.Index = 3;
            this.exibirLocalizarMenuItem.Text = "&Localizar...";
            // 
            // exibirAtualizarMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, null);
            this.exibirAtualizarMenuItem.Index = 4;
            this.exibirAtualizarMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.exibirAtualizarMenuItem.Text = "&Atualizar";
            // 
            // menuItem2
            // 
            this.radarCommandList.SetCommand(this.menuItem2, null);
            this.menuItem2.Index = 5;
            this.menuItem2.Text = "-";
            // 
            // exibirFiltroMenuItem
            // 
            this.radarCommandList.SetCommand(this.exibirFiltroMenuItem, null);
            this.exibirFiltroMenuItem.Index = 6;
            this.exibirFiltroMenuItem.Text = "&Filtro...";
            // 
            // ajudaMenuItem
            // 
            this.radarCommandList.SetCommand(this.ajudaMenuItem, null);
            this.ajudaMenuItem.Index = 3;
            this.ajudaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ajudaAjudaRadarMenuItem,
            this.ajudaConteudoIndiceMenuItem,
            this.separator5MenuItem,
            this.ajudaSobreMenuItem});
            this.ajudaMenuItem.Text = "Aj&uda";
            // 
            // ajudaAjudaRadarMenuItem
            // 
            this.radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, null);
            this.ajudaAjudaRadarMenuItem.Index = 0;
            this.ajudaAjudaRadarMenuItem.Text = "&Ajuda do Radar";
            // 
            // ajudaConteudoIndiceMenuItem
            // 
            this.radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, null);
            this.ajudaConteudoIndiceMenuItem.Index = 1;
            this.ajudaConteudoIndiceMenuItem.Text = "&Conteúdo e Índice";
            // 
            // separator5MenuItem
            // 
            this.radarCommandList.SetCommand(this.separator5MenuItem, null);
            this.separator5MenuItem.Index = 2;
            this.separator5MenuItem.Text = "-";
            // 
            // ajudaSobreMenuItem
            // 
            this.radarCommandList.SetCommand(this.ajudaSobreMenuItem, null);
            this.ajudaSobreMenuItem.Index = 3;
            this.ajudaSobreMenuItem.Text = "&Sobre";
            // 
            // efetuarCalculoTabControl
            // 
            this.efetuarCalculoTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.formDataBinder.SetBindActions(this.efetuarCalculoTabControl, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.efetuarCalculoTabControl, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.efetuarCalculoTabControl, null);
            this.radarCommandList.SetCommand(this.efetuarCalculoTabControl, null);
            this.efetuarCalculoTabControl.Controls.Add(this.efetuarCalculoTabPage);
            this.efetuarCalculoTabControl.Controls.Add(this.selecaoEfetuarCalculoTabPage);
            this.efetuarCalculoTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.efetuarCalculoTabControl.Location = new System.Drawing.Point(11, 27);
            this.efetuarCalculoTabControl.Name = "efetuarCalculoTabControl";
            this.efetuarCalculoTabControl.SelectedIndex = 0;
            this.efetuarCalculoTabControl.Size = new System.Drawing.Size(529, 242);
            this.efetuarCalculoTabControl.TabIndex = 0;
            this.efetuarCalculoTabControl.TabStop = false;
            // 
            // efetuarCalculoTabPage
            // 
            this.efetuarCalculoTabPage.Controls.Add(this.tipoFolhaCalculoLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.codigoTextBox);
            this.efetuarCalculoTabPage.Controls.Add(this.codigoLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.situacaoCalculoLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.periodoFolhaFinalEfetuarCalculoTextBox);
            this.efetuarCalculoTabPage.Controls.Add(this.periodoFolhaInicialEfetuarCalculoTextBox);
            this.efetuarCalculoTabPage.Controls.Add(this.periodoPontoFinalEfetuarCalculoTextBox);
            this.efetuarCalculoTabPage.Controls.Add(this.periodoPontoInicialEfetuarCalculoTextBox);
            this.efetuarCalculoTabPage.Controls.Add(this.competenciaEfetuarCalculoTextBox);
            this.efetuarCalculoTabPage.Controls.Add(this.labelB);
            this.efetuarCalculoTabPage.Controls.Add(this.labelA);
            this.efetuarCalculoTabPage.Controls.Add(this.situacaoLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.periodoFolhaLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.periodoPontoLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.tipoFolhaLabel);
            this.efetuarCalculoTabPage.Controls.Add(this.competenciaLabel);
            this.efetuarCalculoTabPage.Location = new System.Drawing.Point(4, 22);
            this.efetuarCalculoTabPage.Name = "efetuarCalculoTabPage";
            this.efetuarCalculoTabPage.Size = new System.Drawing.Size(521, 216);
            this.efetuarCalculoTabPage.TabIndex = 0;
            this.efetuarCalculoTabPage.Text = "Cálculo";
            this.efetuarCalculoTabPage.UseVisualStyleBackColor = true;
            // 
            // tipoFolhaCalculoLabel
            // 
            this.formDataBinder.SetBindActions(this.tipoFolhaCalculoLabel, WK.Windows.Forms.DataBindActions.Get);
            this.formDataBinder.SetBindFormat(this.tipoFolhaCalculoLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.tipoFolhaCalculoLabel, "TipoFolha");
            this.radarCommandList.SetCommand(this.tipoFolhaCalculoLabel, null);
            this.tipoFolhaCalculoLabel.Location = new System.Drawing.Point(107, 62);
            this.tipoFolhaCalculoLabel.Name = "tipoFolhaCalculoLabel";
            this.tipoFolhaCalculoLabel.Size = new System.Drawing.Size(205, 16);
            this.tipoFolhaCalculoLabel.TabIndex = 2;
            this.tipoFolhaCalculoLabel.Text = "(Nenhum)";
            // 
            // codigoTextBox
            // 
            this.formDataBinder.SetBindActions(this.codigoTextBox, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.codigoTextBox, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.codigoTextBox, "Codigo");
            this.radarCommandList.SetCommand(this.codigoTextBox, null);
            this.codigoTextBox.Location = new System.Drawing.Point(110, 8);
            this.codigoTextBox.Mascara = "####-######";
            this.codigoTextBox.MensagemErro = "";
            this.codigoTextBox.MostrarMascaraSempre = true;
            this.codigoTextBox.Name = "codigoTextBox";
            this.codigoTextBox.ReadOnly = true;
            this.codigoTextBox.Size = new System.Drawing.Size(80, 20);
            this.codigoTextBox.TabIndex = 0;
            this.codigoTextBox.TabStop = false;
            this.codigoTextBox.Text = "-";
            this.codigoTextBox.TextoNaoFormatado = "-";
            this.codigoTextBox.TipoDigito = WK.Radar.Windows.TipoDigito.SoNumeros;
            this.codigoTextBox.ValidaZero = true;
            // 
            // codigoLabel
            // 
            this.codigoLabel.AutoSize = true;
            this.formDataBinder.SetBindActions(this.codigoLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.codigoLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.codigoLabel, null);
            this.radarCommandList.SetCommand(this.codigoLabel, null);
            this.codigoLabel.Location = new System.Drawing.Point(7, 15);
            this.codigoLabel.Name = "codigoLabel";
            this.codigoLabel.Size = new System.Drawing.Size(43, 13);
            this.codigoLabel.TabIndex = 8;
            this.codigoLabel.Text = "Código:";
            // 
            // situacaoCalculoLabel
            // 
            this.formDataBinder.SetBindActions(this.situacaoCalculoLabel, WK.Windows.Forms.DataBindActions.Get);
            this.formDataBinder.SetBindFormat(this.situacaoCalculoLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.situacaoCalculoLabel, "TipoSituacaoCalculo");
            this.radarCommandList.SetCommand(this.situacaoCalculoLabel, null);
            this.situacaoCalculoLabel.Location = new System.Drawing.Point(107, 140);
            this.situacaoCalculoLabel.Name = "situacaoCalculoLabel";
            this.situacaoCalculoLabel.Size = new System.Drawing.Size(205, 16);
            this.situacaoCalculoLabel.TabIndex = 7;
            this.situacaoCalculoLabel.Text = "(Nenhum)";
            // 
            // periodoFolhaFinalEfetuarCalculoTextBox
            // 
            this.formDataBinder.SetBindActions(this.periodoFolhaFinalEfetuarCalculoTextBox, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.periodoFolhaFinalEfetuarCalculoTextBox, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.periodoFolhaFinalEfetuarCalculoTextBox, "FinalFolha");
            this.radarCommandList.SetCommand(this.periodoFolhaFinalEfetuarCalculoTextBox, null);
            this.periodoFolhaFinalEfetuarCalculoTextBox.Location = new System.Drawing.Point(224, 113);
            this.periodoFolhaFinalEfetuarCalculoTextBox.Name = "periodoFolhaFinalEfetuarCalculoTextBox";
            this.periodoFolhaFinalEfetuarCalculoTextBox.ReadOnly = true;
            this.periodoFolhaFinalEfetuarCalculoTextBox.Size = new System.Drawing.Size(88, 20);
            this.periodoFolhaFinalEfetuarCalculoTextBox.TabIndex = 6;
            this.periodoFolhaFinalEfetuarCalculoTextBox.TabStop = false;
            this.periodoFolhaFinalEfetuarCalculoTextBox.Text = "00/00/0000";
            // 
            // periodoFolhaInicialEfetuarCalculoTextBox
            // 
            this.formDataBinder.SetBindActions(this.periodoFolhaInicialEfetuarCalculoTextBox, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.periodoFolhaInicialEfetuarCalculoTextBox, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.periodoFolhaInicialEfetuarCalculoTextBox, "InicioFolha");
            this.radarCommandList.SetCommand(this.periodoFolhaInicialEfetuarCalculoTextBox, null);
            this.periodoFolhaInicialEfetuarCalculoTextBox.Location = new System.Drawing.Point(110, 113);
            this.periodoFolhaInicialEfetuarCalculoTextBox.Name = "periodoFolhaInicialEfetuarCalculoTextBox";
            this.periodoFolhaInicialEfetuarCalculoTextBox.ReadOnly = true;
            this.periodoFolhaInicialEfetuarCalculoTextBox.Size = new System.Drawing.Size(88, 20);
            this.periodoFolhaInicialEfetuarCalculoTextBox.TabIndex = 5;
            this.periodoFolhaInicialEfetuarCalculoTextBox.TabStop = false;
            this.periodoFolhaInicialEfetuarCalculoTextBox.Text = "00/00/0000";
            // 
            // periodoPontoFinalEfetuarCalculoTextBox
            // 
            this.formDataBinder.SetBindActions(this.periodoPontoFinalEfetuarCalculoTextBox, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.periodoPontoFinalEfetuarCalculoTextBox, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.periodoPontoFinalEfetuarCalculoTextBox, "FinalPonto");
            this.radarCommandList.SetCommand(this.periodoPontoFinalEfetuarCalculoTextBox, null);
            this.periodoPontoFinalEfetuarCalculoTextBox.Location = new System.Drawing.Point(224, 87);
            this.periodoPontoFinalEfetuarCalculoTextBox.Name = "periodoPontoFinalEfetuarCalculoTextBox";
            this.periodoPontoFinalEfetuarCalculoTextBox.ReadOnly = true;
            this.periodoPontoFinalEfetuarCalculoTextBox.Size = new System.Drawing.Size(88, 20);
            this.periodoPontoFinalEfetuarCalculoTextBox.TabIndex = 4;
            this.periodoPontoFinalEfetuarCalculoTextBox.TabStop = false;
            this.periodoPontoFinalEfetuarCalculoTextBox.Text = "00/00/0000";
            // 
            // periodoPontoInicialEfetuarCalculoTextBox
            // 
            this.formDataBinder.SetBindActions(this.periodoPontoInicialEfetuarCalculoTextBox, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.periodoPontoInicialEfetuarCalculoTextBox, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.periodoPontoInicialEfetuarCalculoTextBox, "InicioPonto");
            this.radarCommandList.SetCommand(this.periodoPontoInicialEfetuarCalculoTextBox, null);
            this.periodoPontoInicialEfetuarCalculoTextBox.Location = new System.Drawing.Point(110, 87);
            this.periodoPontoInicialEfetuarCalculoTextBox.Name = "periodoPontoInicialEfetuarCalculoTextBox";
            this.periodoPontoInicialEfetuarCalculoTextBox.ReadOnly = true;
            this.periodoPontoInicialEfetuarCalculoTextBox.Size = new System.Drawing.Size(88, 20);
            this.periodoPontoInicialEfetuarCalculoTextBox.TabIndex = 3;
            this.periodoPontoInicialEfetuarCalculoTextBox.TabStop = false;
            this.periodoPontoInicialEfetuarCalculoTextBox.Text = "00/00/0000";
            // 
            // competenciaEfetuarCalculoTextBox
            // 
            this.formDataBinder.SetBindActions(this.competenciaEfetuarCalculoTextBox, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.competenciaEfetuarCalculoTextBox, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.competenciaEfetuarCalculoTextBox, "CompetenciaCalculo");
            this.radarCommandList.SetCommand(this.competenciaEfetuarCalculoTextBox, null);
            this.competenciaEfetuarCalculoTextBox.Location = new System.Drawing.Point(110, 34);
            this.competenciaEfetuarCalculoTextBox.Name = "competenciaEfetuarCalculoTextBox";
            this.competenciaEfetuarCalculoTextBox.ReadOnly = true;
            this.competenciaEfetuarCalculoTextBox.Size = new System.Drawing.Size(80, 20);
            this.competenciaEfetuarCalculoTextBox.TabIndex = 1;
            this.competenciaEfetuarCalculoTextBox.Text = "00/0000";
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.formDataBinder.SetBindActions(this.labelB, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.labelB, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.labelB, null);
            this.radarCommandList.SetCommand(this.labelB, null);
            this.labelB.Location = new System.Drawing.Point(203, 120);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(13, 13);
            this.labelB.TabIndex = 14;
            this.labelB.Text = "a";
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.formDataBinder.SetBindActions(this.labelA, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.labelA, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.labelA, null);
            this.radarCommandList.SetCommand(this.labelA, null);
            this.labelA.Location = new System.Drawing.Point(203, 94);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(13, 13);
            this.labelA.TabIndex = 12;
            this.labelA.Text = "a";
            // 
            // situacaoLabel
            // 
            this.situacaoLabel.AutoSize = true;
            this.formDataBinder.SetBindActions(this.situacaoLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.situacaoLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.situacaoLabel, null);
            this.radarCommandList.SetCommand(this.situacaoLabel, null);
            this.situacaoLabel.Location = new System.Drawing.Point(7, 145);
            this.situacaoLabel.Name = "situacaoLabel";
            this.situacaoLabel.Size = new System.Drawing.Size(52, 13);
            this.situacaoLabel.TabIndex = 15;
            this.situacaoLabel.Text = "Situação:";
            // 
            // periodoFolhaLabel
            // 
            this.periodoFolhaLabel.AutoSize = true;
            this.formDataBinder.SetBindActions(this.periodoFolhaLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.periodoFolhaLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.periodoFolhaLabel, null);
            this.radarCommandList.SetCommand(this.periodoFolhaLabel, null);
            this.periodoFolhaLabel.Location = new System.Drawing.Point(7, 119);
            this.periodoFolhaLabel.Name = "periodoFolhaLabel";
            this.periodoFolhaLabel.Size = new System.Drawing.Size(77, 13);
            this.periodoFolhaLabel.TabIndex = 13;
            this.periodoFolhaLabel.Text = "Período Folha:";
            // 
            // periodoPontoLabel
            // 
            this.periodoPontoLabel.AutoSize = true;
            this.formDataBinder.SetBindActions(this.periodoPontoLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.periodoPontoLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.periodoPontoLabel, null);
            this.radarCommandList.SetCommand(this.periodoPontoLabel, null);
            this.periodoPontoLabel.Location = new System.Drawing.Point(7, 93);
            this.periodoPontoLabel.Name = "periodoPontoLabel";
            this.periodoPontoLabel.Size = new System.Drawing.Size(79, 13);
            this.periodoPontoLabel.TabIndex = 11;
            this.periodoPontoLabel.Text = "Período Ponto:";
            // 
            // tipoFolhaLabel
            // 
            this.tipoFolhaLabel.AutoSize = true;
            this.formDataBinder.SetBindActions(this.tipoFolhaLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.tipoFolhaLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.tipoFolhaLabel, null);
            this.radarCommandList.SetCommand(this.tipoFolhaLabel, null);
            this.tipoFolhaLabel.Location = new System.Drawing.Point(7, 67);
            this.tipoFolhaLabel.Name = "tipoFolhaLabel";
            this.tipoFolhaLabel.Size = new System.Drawing.Size(60, 13);
            this.tipoFolhaLabel.TabIndex = 10;
            this.tipoFolhaLabel.Text = "Tipo Folha:";
            // 
            // competenciaLabel
            // 
            this.competenciaLabel.AutoSize = true;
            this.formDataBinder.SetBindActions(this.competenciaLabel, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.competenciaLabel, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.competenciaLabel, null);
            this.radarCommandList.SetCommand(this.competenciaLabel, null);
            this.competenciaLabel.Location = new System.Drawing.Point(7, 41);
            this.competenciaLabel.Name = "competenciaLabel";
            this.competenciaLabel.Size = new System.Drawing.Size(72, 13);
            this.competenciaLabel.TabIndex = 9;
            this.competenciaLabel.Text = "Competência:";
            // 
            // selecaoEfetuarCalculoTabPage
            // 
            this.selecaoEfetuarCalculoTabPage.Controls.Add(this.selecaoFuncionariosControl);
            this.selecaoEfetuarCalculoTabPage.Location = new System.Drawing.Point(4, 22);
            this.selecaoEfetuarCalculoTabPage.Name = "selecaoEfetuarCalculoTabPage";
            this.selecaoEfetuarCalculoTabPage.Size = new System.Drawing.Size(521, 216);
            this.selecaoEfetuarCalculoTabPage.TabIndex = 1;
            this.selecaoEfetuarCalculoTabPage.Text = "Seleção";
            this.selecaoEfetuarCalculoTabPage.UseVisualStyleBackColor = true;
            // 
            // selecaoFuncionariosControl
            // 
            this.formDataBinder.SetBindActions(this.selecaoFuncionariosControl, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this.selecaoFuncionariosControl, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this.selecaoFuncionariosControl, null);
            this.radarCommandList.SetCommand(this.selecaoFuncionariosControl, null);
            this.selecaoFuncionariosControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selecaoFuncionariosControl.Funcionarios = null;
            this.selecaoFuncionariosControl.IniciarSelecionados = false;
            this.selecaoFuncionariosControl.Location = new System.Drawing.Point(0, 0);
            this.selecaoFuncionariosControl.Name = "selecaoFuncionariosControl";
            this.selecaoFuncionariosControl.Size = new System.Drawing.Size(521, 216);
            this.selecaoFuncionariosControl.TabIndex = 0;
            this.selecaoFuncionariosControl.TabStop = false;
            // 
            // dataPanel
            // 
            this.dataPanel.AutoScroll = true;
            this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(480, 190);
            this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataPanel.Controls.Add(this.efetuarCalculoTabControl);
            this.dataPanel.Controls.Add(this.acaoLabel);
            this.dataPanel.Controls.Add(this.cancelarButton);
            this.dataPanel.Controls.Add(this.okButton);
            this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPanel.Location = new System.Drawing.Point(124, 158);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(554, 315);
            this.dataPanel.TabIndex = 0;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoMenuItem,
            this.editarMenuItem,
            this.exibirMenuItem,
            this.ajudaMenuItem});
            // 
            // MainForm
            // 
            this.AcceptButton = this.okButton;
            this.formDataBinder.SetBindActions(this, WK.Windows.Forms.DataBindActions.GetSet);
            this.formDataBinder.SetBindFormat(this, WK.Windows.Forms.DataBindFormat.None);
            this.formDataBinder.SetBindProperty(this, null);
            this.CancelButton = this.cancelarButton;
            this.ClientSize = new System.Drawing.Size(678, 495);
            this.radarCommandList.SetCommand(this, null);
            this.Controls.Add(this.dataPanel);
            this.Controls.Add(this.horzSplitter);
            this.Controls.Add(this.wkGrid);
            this.Controls.Add(this.vertSplitter);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.radarStatusBar);
            this.Controls.Add(this.radarToolBar);
            this.DataControlsParent = this.dataPanel;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.Text = "MainForm";
            ((System.ComponentModel.ISupportInitialize)(this.wkGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
            this.efetuarCalculoTabControl.ResumeLayout(false);
            this.efetuarCalculoTabPage.ResumeLayout(false);
            this.efetuarCalculoTabPage.PerformLayout();
            this.selecaoEfetuarCalculoTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selecaoFuncionariosControl)).EndInit();
            this.dataPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Shared by the Sair menu item and the Cancelar button. Because Cancelar is the form's
		/// CancelButton, pressing Esc also closes the whole application.
		/// </summary>
		private void OnSair(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Runs when the editor collects screen values. Bound controls are read first, then the
		/// first record's employee list is replaced with the current selection. That first record
		/// must be a Calculo.
		/// </summary>
		private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
		{
			this.formDataBinder.Recupera(e.Registros);
            Calculo calculo = e.Registros[0].Editado as Calculo;
            calculo.FuncionariosApuracao.Clear();
            calculo.FuncionariosApuracao.AddRange(this.selecaoFuncionariosControl.Selecionados);
		}

		/// <summary>
		/// Runs when the editor displays records. It fills the bound controls, then rebuilds the
		/// employee list using a filter taken from the first record's Calculo.
		/// </summary>
		private void OnMostraRegistros(object sender, RegistroEventArgs e)
		{
			this.formDataBinder.Mostra(e.Registros);

			Calculo calculo = (Calculo)e.Registros[0].Editado;
            // With no open company the employee list is left untouched.
            if (RadarInstance.EmpresaAtual != null)
            {
                FuncionarioFiltroEx regrasFiltro = new FuncionarioFiltroEx();
                // A company whose personalization CodigoCliente is 319 gets the dedicated
                // CriaFiltroApuracaoLORLATRA filter. Every other company gets the calculation's
                // own participation rule.
                if (RadarInstance.LePersonalizacaoEmpresaAtual(Modulo.Ponto, RadarInstance.EmpresaAtual).CodigoCliente == 319)
                {
                    regrasFiltro.CriaFiltroApuracaoLORLATRA(calculo);
                }
                else
                {
                    regrasFiltro.AdicionaRegra(calculo.CriaFiltroFuncionariosPodemParticipar());
                }
                // Mostra repopulates the list, so the saved FuncionariosApuracao selection is
                // applied after it, inside one BeginUpdate/EndUpdate pair.
                this.selecaoFuncionariosControl.BeginUpdate();
                this.selecaoFuncionariosControl.Mostra(regrasFiltro);
                this.selecaoFuncionariosControl.Selecionados = calculo.FuncionariosApuracao.ToArray();
                this.selecaoFuncionariosControl.EndUpdate();
            }

			// In inclusion mode no calculation is chosen, so OK and employee selection stay
			// disabled. Picking an existing record from the grid enables them.
			if (this.Editor.EmInclusao)
			{
				this.SetFocusInPrimeiroControle();
				this.wkGrid.Selections.Clear();

				this.okButton.Enabled = false;
                this.selecaoFuncionariosControl.Enabled = false;
			}
			else
			{
				this.okButton.Enabled = true;
                this.selecaoFuncionariosControl.Enabled = true;
			}
		}

		/// <summary>
		/// Fills the tree from the newly opened company, then checks whether its event table needs
		/// updating, passing this form as owner.
		/// </summary>
		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			PreencheTree();
            AtualizacaoTabelaPadrao.VerificaAtualizacaoTabelaEventos(RadarInstance.EmpresaAtual, false, this);
		}

		/// <summary>
		/// Fills the tree from the company's movement-blocking periods. A zero start date
		/// (DateTime.MinValue) stops loading with a WKException naming the setting to correct.
		/// </summary>
		private void PreencheTree()
		{
			PeriodoMovimentacaoBloqueio periodoMovimentacaoBloqueio = Editor.CalculoBiz.LePeriodoMovimentacaoBloqueio();
			if (periodoMovimentacaoBloqueio.InicioVisualizacao.DataInicial == DateTime.MinValue)
			{
                throw new WKException("O campo 'Visualizar movimentos a partir de:', em Propriedades Gerais do Radar Folha, não pode conter valor zerado");
			}
			this.treeView.SetPeriodo(periodoMovimentacaoBloqueio.InicioVisualizacao, periodoMovimentacaoBloqueio.TerminoVisualizacao);

			PeriodosEmpresarial periodosEmpresarial = Editor.CalculoBiz.GetPeriodosEmpresarial();

			//Os períodos empresariais servirão apenas para mostrar as competências na tree.quando selecionado o elemento raiz
			this.treeView.PeriodosEmpresarial = periodosEmpresarial;
            // Assumes SetPeriodo has created at least the root node; expanding it shows the
            // competences immediately.
            this.treeView.Nodes[0].Expand();
		}

		/// <summary>
		/// Integrates the shown calculation. Nothing happens unless formValidator passes.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (this.formValidator.IsValid)
			{
				BaseForm parentForm = this.FindForm() as BaseForm;
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// Pulls the screen into the record through OnRecuperaRegistros, including the
					// selected employees, before the save starts.
					this.Editor.Recupera();
					ProgressBarForm progressBarForm = new ProgressBarForm();
					// The progress form cannot be cancelled, so the worker always runs to the end.
					progressBarForm.FormPodeAbortar = false;
					ParametrosIntegracaoFolhaProgressBar parametrosProgressBar = new ParametrosIntegracaoFolhaProgressBar();
					progressBarForm.ParametrosProgressBar = parametrosProgressBar;
					// The tag carries the progress form's event handler, so Grava can report
					// progress. The same tag later reaches OnRegistrosGravados with the result.
					GravacaoIntegracaoTag integracaoTag = new GravacaoIntegracaoTag(progressBarForm.GetRemoteEventHandler());

					GravaIntegracaoEventHandler gravaIntegracaoEventHandler = new GravaIntegracaoEventHandler(OnGrava);
					// OnGrava runs on a worker thread while the UI thread blocks in ShowDialog
					// below.
					IAsyncResult asyncResult = gravaIntegracaoEventHandler.BeginInvoke(integracaoTag, null, null);

					progressBarForm.ShowDialog(parentForm);
					parentForm.Cursor = Cursors.WaitCursor;
					// ShowDialog can return before the worker ends, so the UI keeps pumping
					// messages until the async call is complete.
					while (!asyncResult.IsCompleted)
					{
						Application.DoEvents();
					}
					progressBarForm.Dispose();
					// Raises here what the transfer threw, so the user sees it.
					gravaIntegracaoEventHandler.EndInvoke(asyncResult);

					// After a successful save the screen returns to inclusion mode. This is
					// skipped if EndInvoke throws.
					this.Editor.OnInclusao();
				}
				catch (OcorrenciaException)
				{
					//Ocorrencia já exibida.
				}
				catch (WKBizException bizException)
				{
					throw bizException;
				}
				finally
				{
					// Resets the cursor that was set to wait before the dialog, even when the save
					// fails.
					parentForm.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Worker-thread entry point matching GravaIntegracaoEventHandler; it forwards the tag
		/// unchanged to Editor.Grava.
		/// </summary>
		private void OnGrava(object integracaoTag)
		{
			this.Editor.Grava(integracaoTag);
		}

		/// <summary>
		/// Rebuilds the Configurar Lista submenu each time it is selected. The old items are
		/// cleared, the grid adds its column entries, then the command list binds grid commands to
		/// them.
		/// </summary>
		private void exibirConfigurarListaMenuItem_Select(object sender, EventArgs e)
		{
			this.exibirConfigurarListaMenuItem.MenuItems.Clear();
			this.wkGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);
			this.radarCommandList.SetCommandsGrid(this.exibirConfigurarListaMenuItem.MenuItems);
		}

		/// <summary>
		/// The root node loads every record. Afterwards the grid scrolls so the cell at row
		/// RowCount, column 1 is visible; the scroll is skipped when the grid is empty.
		/// </summary>
		private void treeView_SelecionouElementoRaiz(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.Editor.MostraTudo();
			this.wkGrid.Reload();

			if (this.wkGrid.RowCount > 0)
			{
				this.wkGrid.GridControl.ScrollCellInView(this.wkGrid.RowCount, 1);
			}
		}

		/// <summary>
		/// A zero or negative year is ignored. Otherwise the year is narrowed to ushort; for
		/// example, 2024 passes through as 2024.
		/// </summary>
		private void treeView_SelecionouAno(object sender, AnoSelecionadoEventArgs e)
		{
			if (e.Ano > 0)
			{
				this.Editor.MostraAno((ushort)(e.Ano));
				this.wkGrid.Reload();

				if (this.wkGrid.RowCount > 0)
				{
					this.wkGrid.GridControl.ScrollCellInView(this.wkGrid.RowCount, 1);
				}
			}
		}

		/// <summary>
		/// Loads records only when both the month and the year are positive, so a node carrying
		/// only a year does nothing here.
		/// </summary>
		private void treeView_SelecionouMesAno(object sender, MesAnoSelecionadoEventArgs e)
		{
			if (e.MesAno.Ano > 0)
			{
				if (e.MesAno.Mes > 0)
				{
					this.Editor.MostraMesAno(e.MesAno);
					this.wkGrid.Reload();

					if (this.wkGrid.RowCount > 0)
					{
						this.wkGrid.GridControl.ScrollCellInView(this.wkGrid.RowCount, 1);
					}
				}
			}
		}

		/// <summary>
		/// Formats each grid cell from its row's Calculo. The two period columns have no
		/// MappingName, so their text exists only when built here.
		/// </summary>
		private void wkGrid_LoadCellStyle(object sender, WK.Windows.Forms.LoadCellStyleEventArgs e)
		{
			Calculo calculo = e.DataSource as Calculo;
			if (calculo != null)
			{
				if (e.Column == this.periodoPontoGridColumn)
				{
					// If either date is zero, the period cell keeps its default text. Otherwise it
					// shows the start date, " até ", then the end date.
					if (!calculo.InicioPonto.EhDataZerada() && !calculo.FinalPonto.EhDataZerada())
					{
						e.Style.Text = calculo.InicioPonto.FormatDateTimeToString() + " até " + calculo.FinalPonto.FormatDateTimeToString();
					}
				}
				else if (e.Column == this.periodoFolhaGridColumn)
				{
					if (!calculo.InicioFolha.EhDataZerada() && !calculo.FinalFolha.EhDataZerada())
					{
						e.Style.Text = calculo.InicioFolha.FormatDateTimeToString() + " até " + calculo.FinalFolha.FormatDateTimeToString();
					}
				}
				else if (e.Column == this.tipoFolhaGridColumn)
				{
					// The enum-valued columns show the enum's description instead of its raw
					// value.
					e.Style.Text = calculo.TipoFolha.GetDescricao();
				}
				else if (e.Column == this.situacaoGridColumn)
				{
					e.Style.Text = calculo.TipoSituacaoCalculo.GetDescricao();
				}

				// Applies to every column of the row, outside the column branches, so whole rows
				// of generated integration payrolls appear red.
				if (calculo.TipoFolhaGerada == TipoFolhaGerada.Integracao)
				{
					e.Style.TextColor = Color.Red;
				}
			}
		}

        /// <summary>
        /// Exports programmed items for the first selected record. Id greater than zero means a
        /// stored calculation; otherwise the user is told to select one and focus returns to the
        /// grid.
        /// </summary>
        private void exportarEventosProgramadosCommand_CommandExecute(object sender, EventArgs e)
        {
            Calculo calculo = (Calculo)this.Editor.Selecionados[0].Editado;
            if (calculo.Id > 0)
            {
                EvtosProgramadosFiltro filtro = new EvtosProgramadosFiltro();
                filtro.IdCalculoIntegracao = calculo.Id;

                RadarExportacaoForm exportacaoForm = new RadarExportacaoForm();
                exportacaoForm.Modulo = Modulo.Default;
                exportacaoForm.Filtro = filtro;
                exportacaoForm.Funcao = "EvProgExp";
                // The dialog creates this nested type, which rejects an empty result, instead of
                // the plain exporter.
                exportacaoForm.ExportacaoType = typeof(ExportacaoEvtosProgramadosIntegracaoCustom);
                exportacaoForm.Controle = this;
                exportacaoForm.Text = "Exportação de Rubricas Programadas (Integração)";

                exportacaoForm.ShowDialog(this.FindForm());
                // The dialog is disposed right after ShowDialog returns, since it is not reused.
                exportacaoForm.Dispose();
            }
            else
            {
                this.MessageBox("Para prosseguir com a integração, é necessário que um cálculo seja selecionado.");
                this.wkGrid.Focus();
            }
        }

        /// <summary>
        /// Same flow as the programmed-items export, with an AfastamentoFiltro on the calculation
        /// Id and the absence exporter.
        /// </summary>
        private void exportarAfastamentosCommand_CommandExecute(object sender, EventArgs e)
        {
            Calculo calculo = (Calculo)this.Editor.Selecionados[0].Editado;
            if (calculo.Id > 0)
            {
                AfastamentoFiltro filtro = new AfastamentoFiltro();
                filtro.IdCalculoIntegracao = calculo.Id;

                RadarExportacaoForm exportacaoForm = new RadarExportacaoForm();
                exportacaoForm.Modulo = Modulo.Default;
                exportacaoForm.Funcao = "AfastamentoExp";
                exportacaoForm.Filtro = filtro;
                exportacaoForm.ExportacaoType = typeof(ExportacaoAfastamentosIntegracaoCustom);
                exportacaoForm.Controle = this;
                exportacaoForm.Text = "Exportação de Afastamentos (Integração)";

                exportacaoForm.ShowDialog(this.FindForm());
                exportacaoForm.Dispose();
            }
            else
            {
                this.MessageBox("Para prosseguir com a integração, é necessário que um cálculo seja selecionado.");
                this.wkGrid.Focus();
            }
        }

        /// <summary>
        /// Exporter whose BuscaRegistros turns an empty result into a WKConsistenciaException
        /// telling the user to run the integration first.
        /// </summary>
        private class ExportacaoEvtosProgramadosIntegracaoCustom : ExportacaoEvtosProgramados
        {
            public ExportacaoEvtosProgramadosIntegracaoCustom(WK.Importacao.CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
                : base(camposDisponiveis, tipoObjeto, tipoBiz)
            { }

            protected override object[] BuscaRegistros()
            {
                object[] retorno = base.BuscaRegistros();
                if (retorno.Length == 0)
                {
                    throw new WKConsistenciaException("É necessário realizar a integração das rubricas programadas antes da exportação, mesmo que a base de dados não esteja personalizada com Radar Folha.");
                }
                return retorno;
            }
        }

        /// <summary>
        /// Same empty-result rule as the programmed-items exporter, applied to absences.
        /// </summary>
        private class ExportacaoAfastamentosIntegracaoCustom : ExportacaoAfastamentosIntegracao
        {
            public ExportacaoAfastamentosIntegracaoCustom(WK.Importacao.CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
                : base(camposDisponiveis, tipoObjeto, tipoBiz)
            { }

            protected override object[] BuscaRegistros()
            {
                object[] retorno = base.BuscaRegistros();
                if (retorno.Length == 0)
                {
                    throw new WKConsistenciaException("É necessário realizar a integração dos afastamentos antes da exportação, mesmo que a base de dados não esteja personalizada com Radar Folha.");
                }
                return retorno;
            }
        }

		/// <summary>
		/// Signature of OnGrava, used by okButton_Click for BeginInvoke and EndInvoke.
		/// </summary>
		private delegate void GravaIntegracaoEventHandler(object tag);
	}
}
