/*
 * Shows a grid of REP records with a checkbox column for choosing REPs, and below it three tabs:
 * one assigns employees to the chosen REPs, one synchronizes them (sends employer data, time,
 * employees, cards and biometrics, or receives cards and biometrics), and one collects punches and
 * shows the stored logs. Export menu commands run against the same choice. The SelecaoReps
 * instance is the single source of the choice: toggling it recomputes the merged employee
 * selection and which options and buttons are enabled. Long device operations run a manager method
 * through a delegate's BeginInvoke, show a modal ProgressBarForm, pump messages until the call
 * completes and then collect the result with EndInvoke. Four of them dispose the cached
 * GerenciadorReps afterwards and clear the field, so the next access to the property creates a new
 * manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Windows;
using WK.Radar.Windows;
using Syncfusion.Windows.Forms.Grid;
using WK.Windows.Forms;
using WK.Radar;
using WK.Radar.Windows.Relatorio;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Biz.IntegRep;
using WK.Radar.Ponto.Biz.IntegRep.Digicon;
using WK.Radar.Ponto.Windows;
using WK.Radar.Ponto.Biz.Exportacao;
using WK.Radar.Ponto.Objetos;

namespace PNRepSinc
{
	public class MainForm : RadarDataForm
	{
		/// <summary>
		/// Set of REP ids ticked in the checkbox column, kept apart from the grid's own row
		/// highlighting; ChangeSelection never adds an id that is already present, so the list
		/// holds no duplicates.
		/// </summary>
		private class SelecaoReps
		{
			public IList<ushort> Selecionados { get; private set; }

			public SelecaoReps()
			{
				Selecionados = new List<ushort>();
			}

			/// <summary>
			/// Toggles membership. For example, with {3} selected, toggling 3 leaves {} and
			/// toggling 5 then gives {5}.
			/// </summary>
			public void ChangeSelection(ushort rep)
			{
				if(Selecionados.Contains(rep))
				{
					Selecionados.Remove(rep);
				}
				else
				{
					Selecionados.Add(rep);
				}
			}

			public bool IsSelected(ushort rep)
			{
				return Selecionados.Contains(rep);
			}

			/// <summary>
			/// Callers use it for the "none selected" and "exactly one selected" checks.
			/// </summary>
			public int Count { get { return Selecionados.Count; } }
		}


		#region Designer
		private System.ComponentModel.IContainer components;
		private WK.Radar.Windows.RadarToolBar radarToolBar;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem arquivoMenuItem;
		private System.Windows.Forms.MenuItem arquivoAbrirEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoFecharEmpresaMenuItem;
		private System.Windows.Forms.MenuItem separator2MenuItem;
		private System.Windows.Forms.MenuItem arquivoSairMenuItem;
		private System.Windows.Forms.MenuItem editarMenuItem;
		private System.Windows.Forms.MenuItem editarRecortarMenuItem;
		private System.Windows.Forms.MenuItem editarCopiarMenuItem;
		private System.Windows.Forms.MenuItem editarColarMenuItem;
		private System.Windows.Forms.MenuItem exibirMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraFerramentasMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraStatusMenuItem;
		private System.Windows.Forms.MenuItem separadorMenuItem4;
		private System.Windows.Forms.MenuItem exibirAtualizarMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem exibirConfigurarListaMenuItem;
		private System.Windows.Forms.MenuItem exibirConfigurarListaPlaceHolderMenuItem;
		private System.Windows.Forms.MenuItem ajudaMenuItem;
		private System.Windows.Forms.MenuItem ajudaAjudaRadarMenuItem;
		private System.Windows.Forms.MenuItem ajudaConteudoIndiceMenuItem;
		private System.Windows.Forms.MenuItem separator5MenuItem;
		private System.Windows.Forms.MenuItem ajudaSobreMenuItem;
		private WK.Radar.Windows.RadarStatusBar radarStatusBar;
		private WK.Radar.Windows.RadarCommandList radarCommandList;
		private WK.Windows.Forms.WKGrid wkGrid;
		private System.Windows.Forms.Panel dataPanel;
		private WK.Windows.Forms.FormDataBinder formDataBinder;
		private WK.Windows.Forms.WKGridColumn codigoGridColumn;
		private WK.Windows.Forms.WKGridColumn descricaoGridColumn;
		private WK.Windows.Forms.WKGridColumn numeroFabricacaoGridColumn;
		private WK.Windows.Forms.WKTabControl wkTabControl;
		private System.Windows.Forms.TabPage funcTabPage;
		private WK.Radar.Windows.SelecaoFuncionariosControl selecaoFuncionariosControl;
		private System.Windows.Forms.Button cancelarButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TabPage sincTabPage;
		private System.Windows.Forms.Button sincronizarButton;
		private System.Windows.Forms.CheckBox enviarFuncionariosCheckBox;
		protected System.Windows.Forms.CheckBox horaAtualCheckBox;
		protected System.Windows.Forms.CheckBox dadosEmpregadorCheckBox;
		private System.Windows.Forms.GroupBox enviarGroupBox;
		private System.Windows.Forms.TabPage coletaTabPage;
		private SelecaoPeriodoUserControl selecaoPeriodoUserControl;
		private WK.Windows.Forms.WKGrid logGrid;
		private System.Windows.Forms.GroupBox logGroupBox;
		private WK.Windows.Forms.WKSplitter wkSplitter1;
		private WK.Windows.Forms.WKGridColumn codRepLogGridColumn;
		private WK.Windows.Forms.WKGridColumn descRepLogGridColumn;
		private WK.Windows.Forms.WKGridColumn nroFabRepLogGridColumn;
		private WK.Windows.Forms.WKGridColumn logLogGridColumn;
		private WK.Windows.Forms.WKGridColumn horaLogGridColumn;
		private System.Windows.Forms.Button coletaButton;
		private System.Windows.Forms.Button receberFuncsButton;
		private WK.Windows.Forms.WKGridColumn dataLogGridColumn;
		private System.Windows.Forms.Button statusButton;
		private System.Windows.Forms.GroupBox receberGroupBox;
		private System.Windows.Forms.CheckBox receberBioCartoesCheckBox;
		private System.Windows.Forms.CheckBox enviarBioCartoesCheckBox;
		private System.Windows.Forms.MenuItem exportarMenuItem;
		private System.Windows.Forms.MenuItem exportacaoTelematicaMenuItem;
		private System.Windows.Forms.MenuItem exportacaoDimepMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private Command exportacaoTelematicaCommand;
		private Command exportacaoDimepCommand;
		private WK.Windows.Forms.WKGridColumn selecionadoColumn;
		#endregion
		/// <summary>
		/// Created once in the constructor and only emptied (by Inclusao), never replaced, so the
		/// grid events can read it at any time.
		/// </summary>
		private readonly SelecaoReps selecaoReps;
		/// <summary>
		/// Cached manager for the current company; it is null until the first read of the
		/// GerenciadorReps property and is set back to null after each operation that disposes it.
		/// </summary>
		private GerenciadorReps gerenciadorReps;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. selecionadoColumn is added as the first wkGrid column, and the
		/// LoadCellStyle, Click and CheckedChanged handlers below are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.selecionadoColumn = new WK.Windows.Forms.WKGridColumn();
			this.radarToolBar = new WK.Radar.Windows.RadarToolBar();
			this.radarCommandList = new WK.Radar.Windows.RadarCommandList(this.components);
			this.radarStatusBar = new WK.Radar.Windows.RadarStatusBar();
			this.arquivoMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoAbrirEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoFecharEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.separator2MenuItem = new System.Windows.Forms.MenuItem();
			this.exportarMenuItem = new System.Windows.Forms.MenuItem();
			this.exportacaoTelematicaMenuItem = new System.Windows.Forms.MenuItem();
			this.exportacaoDimepMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.arquivoSairMenuItem = new System.Windows.Forms.MenuItem();
			this.editarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarRecortarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarCopiarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarColarMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirBarraFerramentasMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirBarraStatusMenuItem = new System.Windows.Forms.MenuItem();
			this.separadorMenuItem4 = new System.Windows.Forms.MenuItem();
			this.exibirAtualizarMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.exibirConfigurarListaMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirConfigurarListaPlaceHolderMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaAjudaRadarMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaConteudoIndiceMenuItem = new System.Windows.Forms.MenuItem();
			this.separator5MenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaSobreMenuItem = new System.Windows.Forms.MenuItem();
			this.wkGrid = new WK.Windows.Forms.WKGrid();
			this.codigoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.descricaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.numeroFabricacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.wkTabControl = new WK.Windows.Forms.WKTabControl();
			this.funcTabPage = new System.Windows.Forms.TabPage();
			this.receberFuncsButton = new System.Windows.Forms.Button();
			this.cancelarButton = new System.Windows.Forms.Button();
			this.selecaoFuncionariosControl = new WK.Radar.Windows.SelecaoFuncionariosControl();
			this.okButton = new System.Windows.Forms.Button();
			this.sincTabPage = new System.Windows.Forms.TabPage();
			this.receberGroupBox = new System.Windows.Forms.GroupBox();
			this.receberBioCartoesCheckBox = new System.Windows.Forms.CheckBox();
			this.enviarGroupBox = new System.Windows.Forms.GroupBox();
			this.enviarBioCartoesCheckBox = new System.Windows.Forms.CheckBox();
			this.dadosEmpregadorCheckBox = new System.Windows.Forms.CheckBox();
			this.horaAtualCheckBox = new System.Windows.Forms.CheckBox();
			this.enviarFuncionariosCheckBox = new System.Windows.Forms.CheckBox();
			this.sincronizarButton = new System.Windows.Forms.Button();
			this.coletaTabPage = new System.Windows.Forms.TabPage();
			this.statusButton = new System.Windows.Forms.Button();
			this.coletaButton = new System.Windows.Forms.Button();
			this.logGroupBox = new System.Windows.Forms.GroupBox();
			this.logGrid = new WK.Windows.Forms.WKGrid();
			this.codRepLogGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.descRepLogGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.nroFabRepLogGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.logLogGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.dataLogGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.horaLogGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.selecaoPeriodoUserControl = new WK.Radar.Windows.Relatorio.SelecaoPeriodoUserControl();
			this.wkSplitter1 = new WK.Windows.Forms.WKSplitter();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.dataPanel = new System.Windows.Forms.Panel();
			this.formDataBinder = new WK.Windows.Forms.FormDataBinder();
			this.exportacaoTelematicaCommand = new WK.Windows.Forms.Command(this.components);
			this.exportacaoDimepCommand = new WK.Windows.Forms.Command(this.components);
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
			this.wkTabControl.SuspendLayout();
			this.funcTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selecaoFuncionariosControl)).BeginInit();
			this.sincTabPage.SuspendLayout();
			this.receberGroupBox.SuspendLayout();
			this.enviarGroupBox.SuspendLayout();
			this.coletaTabPage.SuspendLayout();
			this.logGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logGrid)).BeginInit();
			this.dataPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// selecionadoColumn
			// 
			this.selecionadoColumn.DefaultWidth = 15;
			this.selecionadoColumn.FixedPosition = true;
			this.selecionadoColumn.MappingName = null;
			this.selecionadoColumn.MaximumWidth = 15;
			this.selecionadoColumn.MinimumWidth = 15;
			this.selecionadoColumn.Text = "";
			// 
			// radarToolBar
			// 
			this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.formDataBinder.SetBindActions(this.radarToolBar, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.radarToolBar, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.radarToolBar, null);
			this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
			this.radarToolBar.DropDownArrows = true;
			this.radarToolBar.Location = new System.Drawing.Point(0, 0);
			this.radarToolBar.Name = "radarToolBar";
			this.radarToolBar.RadarCommandList = this.radarCommandList;
			this.radarToolBar.ShowToolTips = true;
			this.radarToolBar.Size = new System.Drawing.Size(896, 27);
			this.radarToolBar.TabIndex = 0;
			// 
			// radarCommandList
			// 
			this.radarCommandList.Commands.AddRange(new WK.Windows.Forms.Command[] {
				this.exportacaoTelematicaCommand,
				this.exportacaoDimepCommand});
			this.radarCommandList.StatusBar = this.radarStatusBar;
			this.radarCommandList.ToolBar = this.radarToolBar;
			// 
			// radarStatusBar
			// 
			this.formDataBinder.SetBindActions(this.radarStatusBar, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.radarStatusBar, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.radarStatusBar, null);
			this.radarCommandList.SetCommand(this.radarStatusBar, null);
			this.radarStatusBar.ExibirFiltro = false;
			this.radarStatusBar.Location = new System.Drawing.Point(0, 695);
			this.radarStatusBar.Name = "radarStatusBar";
			this.radarStatusBar.ShowPanels = true;
			this.radarStatusBar.Size = new System.Drawing.Size(896, 22);
			this.radarStatusBar.TabIndex = 3;
			// 
			// arquivoMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoMenuItem, null);
			this.arquivoMenuItem.Index = 0;
			this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.arquivoAbrirEmpresaMenuItem,
				this.arquivoFecharEmpresaMenuItem,
				this.separator2MenuItem,
				this.exportarMenuItem,
				this.menuItem3,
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
			// separator2MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator2MenuItem, null);
			this.separator2MenuItem.Index = 2;
			this.separator2MenuItem.Text = "-";
			// 
			// exportarMenuItem
			// 
			this.radarCommandList.SetCommand(this.exportarMenuItem, null);
			this.exportarMenuItem.Index = 3;
			this.exportarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.exportacaoTelematicaMenuItem,
				this.exportacaoDimepMenuItem});
			this.exportarMenuItem.Text = "&Exportar";
			// 
			// exportacaoTelematicaMenuItem
			// 
			this.radarCommandList.SetCommand(this.exportacaoTelematicaMenuItem, this.exportacaoTelematicaCommand);
			this.exportacaoTelematicaMenuItem.Index = 0;
			this.exportacaoTelematicaMenuItem.Text = "&Telemática...";
			// 
			// exportacaoDimepMenuItem
			// 
			this.radarCommandList.SetCommand(this.exportacaoDimepMenuItem, this.exportacaoDimepCommand);
			this.exportacaoDimepMenuItem.Index = 1;
			this.exportacaoDimepMenuItem.Text = "&Dimep...";
			// 
			// menuItem3
			// 
			this.radarCommandList.SetCommand(this.menuItem3, null);
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "-";
			// 
			// arquivoSairMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
			this.arquivoSairMenuItem.Index = 5;
			this.arquivoSairMenuItem.Text = "&Sair";
			// 
			// editarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarMenuItem, null);
			this.editarMenuItem.Index = 1;
			this.editarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.editarRecortarMenuItem,
				this.editarCopiarMenuItem,
				this.editarColarMenuItem});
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
			// exibirMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirMenuItem, null);
			this.exibirMenuItem.Index = 2;
			this.exibirMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.exibirBarraFerramentasMenuItem,
				this.exibirBarraStatusMenuItem,
				this.separadorMenuItem4,
				this.exibirAtualizarMenuItem,
				this.menuItem2,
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
			// separadorMenuItem4
			// 
			this.radarCommandList.SetCommand(this.separadorMenuItem4, null);
			this.separadorMenuItem4.Index = 2;
			this.separadorMenuItem4.Text = "-";
			// 
			// exibirAtualizarMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, null);
			this.exibirAtualizarMenuItem.Index = 3;
			this.exibirAtualizarMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.exibirAtualizarMenuItem.Text = "&Atualizar";
			// 
			// menuItem2
			// 
			this.radarCommandList.SetCommand(this.menuItem2, null);
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// exibirConfigurarListaMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaMenuItem, null);
			this.exibirConfigurarListaMenuItem.Index = 5;
			this.exibirConfigurarListaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.exibirConfigurarListaPlaceHolderMenuItem});
			this.exibirConfigurarListaMenuItem.Text = "&Configurar Lista";
			// 
			// exibirConfigurarListaPlaceHolderMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaPlaceHolderMenuItem, null);
			this.exibirConfigurarListaPlaceHolderMenuItem.Index = 0;
			this.exibirConfigurarListaPlaceHolderMenuItem.Text = "";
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
			// wkGrid
			// 
			this.formDataBinder.SetBindActions(this.wkGrid, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.wkGrid, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.wkGrid, null);
			this.wkGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
				this.selecionadoColumn,
				this.codigoGridColumn,
				this.descricaoGridColumn,
				this.numeroFabricacaoGridColumn});
			this.radarCommandList.SetCommand(this.wkGrid, null);
			this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.wkGrid.Location = new System.Drawing.Point(0, 27);
			this.wkGrid.Name = "wkGrid";
			this.wkGrid.Size = new System.Drawing.Size(896, 174);
			this.wkGrid.TabIndex = 1;
			this.wkGrid.TabStop = false;
			this.wkGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.wkGrid_LoadCellStyle);
			// 
			// codigoGridColumn
			// 
			this.codigoGridColumn.DefaultWidth = 60;
			this.codigoGridColumn.MappingName = "Codigo";
			this.codigoGridColumn.Text = "Código";
			// 
			// descricaoGridColumn
			// 
			this.descricaoGridColumn.DefaultWidth = 250;
			this.descricaoGridColumn.MappingName = "Descricao";
			this.descricaoGridColumn.Text = "Descrição";
			// 
			// numeroFabricacaoGridColumn
			// 
			this.numeroFabricacaoGridColumn.DefaultWidth = 130;
			this.numeroFabricacaoGridColumn.MappingName = null;
			this.numeroFabricacaoGridColumn.Text = "Número Fabricação";
			// 
			// wkTabControl
			// 
			this.wkTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.wkTabControl, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.wkTabControl, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.wkTabControl, null);
			this.radarCommandList.SetCommand(this.wkTabControl, null);
			this.wkTabControl.Controls.Add(this.funcTabPage);
			this.wkTabControl.Controls.Add(this.sincTabPage);
			this.wkTabControl.Controls.Add(this.coletaTabPage);
			this.wkTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.wkTabControl.Location = new System.Drawing.Point(3, 7);
			this.wkTabControl.Name = "wkTabControl";
			this.wkTabControl.SelectedIndex = 0;
			this.wkTabControl.Size = new System.Drawing.Size(886, 479);
			this.wkTabControl.TabIndex = 0;
			// 
			// funcTabPage
			// 
			this.funcTabPage.Controls.Add(this.receberFuncsButton);
			this.funcTabPage.Controls.Add(this.cancelarButton);
			this.funcTabPage.Controls.Add(this.selecaoFuncionariosControl);
			this.funcTabPage.Controls.Add(this.okButton);
			this.funcTabPage.Location = new System.Drawing.Point(4, 22);
			this.funcTabPage.Name = "funcTabPage";
			this.funcTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.funcTabPage.Size = new System.Drawing.Size(878, 453);
			this.funcTabPage.TabIndex = 0;
			this.funcTabPage.Text = "Empregados";
			this.funcTabPage.UseVisualStyleBackColor = true;
			// 
			// receberFuncsButton
			// 
			this.receberFuncsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.formDataBinder.SetBindActions(this.receberFuncsButton, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.receberFuncsButton, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.receberFuncsButton, null);
			this.radarCommandList.SetCommand(this.receberFuncsButton, null);
			this.receberFuncsButton.Location = new System.Drawing.Point(7, 418);
			this.receberFuncsButton.Name = "receberFuncsButton";
			this.receberFuncsButton.Size = new System.Drawing.Size(119, 23);
			this.receberFuncsButton.TabIndex = 1;
			this.receberFuncsButton.Text = "Importar do REP";
			this.receberFuncsButton.UseVisualStyleBackColor = true;
			this.receberFuncsButton.Click += new System.EventHandler(this.receberFuncsButton_Click);
			// 
			// cancelarButton
			// 
			this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.cancelarButton, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.cancelarButton, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.cancelarButton, null);
			this.radarCommandList.SetCommand(this.cancelarButton, null);
			this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelarButton.Location = new System.Drawing.Point(797, 418);
			this.cancelarButton.Name = "cancelarButton";
			this.cancelarButton.Size = new System.Drawing.Size(75, 23);
			this.cancelarButton.TabIndex = 3;
			this.cancelarButton.Text = "Cancelar";
			this.cancelarButton.Click += new System.EventHandler(this.cancelarButton_Click);
			// 
			// selecaoFuncionariosControl
			// 
			this.selecaoFuncionariosControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.selecaoFuncionariosControl, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.selecaoFuncionariosControl, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.selecaoFuncionariosControl, null);
			this.radarCommandList.SetCommand(this.selecaoFuncionariosControl, null);
			this.selecaoFuncionariosControl.ExibirContextMenuDemitidos = false;
			this.selecaoFuncionariosControl.ExibirDemitidos = false;
			this.selecaoFuncionariosControl.Funcionarios = null;
			this.selecaoFuncionariosControl.IniciarSelecionados = false;
			this.selecaoFuncionariosControl.Location = new System.Drawing.Point(6, 6);
			this.selecaoFuncionariosControl.Name = "selecaoFuncionariosControl";
			this.selecaoFuncionariosControl.Size = new System.Drawing.Size(866, 399);
			this.selecaoFuncionariosControl.TabIndex = 0;
			this.selecaoFuncionariosControl.TreeCentroCusto = false;
			this.selecaoFuncionariosControl.TreeEscalas = false;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.okButton, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.okButton, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.okButton, null);
			this.radarCommandList.SetCommand(this.okButton, null);
			this.okButton.Location = new System.Drawing.Point(709, 418);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(82, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// sincTabPage
			// 
			this.sincTabPage.Controls.Add(this.receberGroupBox);
			this.sincTabPage.Controls.Add(this.enviarGroupBox);
			this.sincTabPage.Controls.Add(this.sincronizarButton);
			this.sincTabPage.Location = new System.Drawing.Point(4, 22);
			this.sincTabPage.Name = "sincTabPage";
			this.sincTabPage.Size = new System.Drawing.Size(878, 453);
			this.sincTabPage.TabIndex = 1;
			this.sincTabPage.Text = "Sincronização";
			this.sincTabPage.UseVisualStyleBackColor = true;
			// 
			// receberGroupBox
			// 
			this.receberGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.receberGroupBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.receberGroupBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.receberGroupBox, null);
			this.radarCommandList.SetCommand(this.receberGroupBox, null);
			this.receberGroupBox.Controls.Add(this.receberBioCartoesCheckBox);
			this.receberGroupBox.Location = new System.Drawing.Point(10, 127);
			this.receberGroupBox.Name = "receberGroupBox";
			this.receberGroupBox.Size = new System.Drawing.Size(862, 45);
			this.receberGroupBox.TabIndex = 1;
			this.receberGroupBox.TabStop = false;
			this.receberGroupBox.Text = "Receber";
			// 
			// receberBioCartoesCheckBox
			// 
			this.receberBioCartoesCheckBox.AutoSize = true;
			this.formDataBinder.SetBindActions(this.receberBioCartoesCheckBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.receberBioCartoesCheckBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.receberBioCartoesCheckBox, null);
			this.radarCommandList.SetCommand(this.receberBioCartoesCheckBox, null);
			this.receberBioCartoesCheckBox.Location = new System.Drawing.Point(17, 20);
			this.receberBioCartoesCheckBox.Name = "receberBioCartoesCheckBox";
			this.receberBioCartoesCheckBox.Size = new System.Drawing.Size(121, 17);
			this.receberBioCartoesCheckBox.TabIndex = 0;
			this.receberBioCartoesCheckBox.Text = "Cartões e biometrias";
			this.receberBioCartoesCheckBox.UseVisualStyleBackColor = true;
			this.receberBioCartoesCheckBox.CheckedChanged += new System.EventHandler(this.receberBioCartoesCheckBox_CheckedChanged);
			// 
			// enviarGroupBox
			// 
			this.enviarGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.enviarGroupBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.enviarGroupBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.enviarGroupBox, null);
			this.radarCommandList.SetCommand(this.enviarGroupBox, null);
			this.enviarGroupBox.Controls.Add(this.enviarBioCartoesCheckBox);
			this.enviarGroupBox.Controls.Add(this.dadosEmpregadorCheckBox);
			this.enviarGroupBox.Controls.Add(this.horaAtualCheckBox);
			this.enviarGroupBox.Controls.Add(this.enviarFuncionariosCheckBox);
			this.enviarGroupBox.Location = new System.Drawing.Point(10, 6);
			this.enviarGroupBox.Name = "enviarGroupBox";
			this.enviarGroupBox.Size = new System.Drawing.Size(862, 115);
			this.enviarGroupBox.TabIndex = 0;
			this.enviarGroupBox.TabStop = false;
			this.enviarGroupBox.Text = "Enviar";
			// 
			// enviarBioCartoesCheckBox
			// 
			this.enviarBioCartoesCheckBox.AutoSize = true;
			this.formDataBinder.SetBindActions(this.enviarBioCartoesCheckBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.enviarBioCartoesCheckBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.enviarBioCartoesCheckBox, null);
			this.radarCommandList.SetCommand(this.enviarBioCartoesCheckBox, null);
			this.enviarBioCartoesCheckBox.Location = new System.Drawing.Point(16, 88);
			this.enviarBioCartoesCheckBox.Name = "enviarBioCartoesCheckBox";
			this.enviarBioCartoesCheckBox.Size = new System.Drawing.Size(121, 17);
			this.enviarBioCartoesCheckBox.TabIndex = 3;
			this.enviarBioCartoesCheckBox.Text = "Cartões e biometrias";
			this.enviarBioCartoesCheckBox.UseVisualStyleBackColor = true;
			this.enviarBioCartoesCheckBox.CheckedChanged += new System.EventHandler(this.enviarBioCartoesCheckBox_CheckedChanged);
			// 
			// dadosEmpregadorCheckBox
			// 
			this.dadosEmpregadorCheckBox.AutoSize = true;
			this.formDataBinder.SetBindActions(this.dadosEmpregadorCheckBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.dadosEmpregadorCheckBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.dadosEmpregadorCheckBox, null);
			this.radarCommandList.SetCommand(this.dadosEmpregadorCheckBox, null);
			this.dadosEmpregadorCheckBox.Location = new System.Drawing.Point(6, 19);
			this.dadosEmpregadorCheckBox.Name = "dadosEmpregadorCheckBox";
			this.dadosEmpregadorCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.dadosEmpregadorCheckBox.Size = new System.Drawing.Size(141, 17);
			this.dadosEmpregadorCheckBox.TabIndex = 0;
			this.dadosEmpregadorCheckBox.Text = "Dados do empregador";
			this.dadosEmpregadorCheckBox.UseVisualStyleBackColor = true;
			// 
			// horaAtualCheckBox
			// 
			this.horaAtualCheckBox.AutoSize = true;
			this.formDataBinder.SetBindActions(this.horaAtualCheckBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.horaAtualCheckBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.horaAtualCheckBox, null);
			this.radarCommandList.SetCommand(this.horaAtualCheckBox, null);
			this.horaAtualCheckBox.Location = new System.Drawing.Point(6, 42);
			this.horaAtualCheckBox.Name = "horaAtualCheckBox";
			this.horaAtualCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.horaAtualCheckBox.Size = new System.Drawing.Size(85, 17);
			this.horaAtualCheckBox.TabIndex = 1;
			this.horaAtualCheckBox.Text = "Hora atual";
			this.horaAtualCheckBox.UseVisualStyleBackColor = true;
			// 
			// enviarFuncionariosCheckBox
			// 
			this.enviarFuncionariosCheckBox.AutoSize = true;
			this.formDataBinder.SetBindActions(this.enviarFuncionariosCheckBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.enviarFuncionariosCheckBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.enviarFuncionariosCheckBox, null);
			this.radarCommandList.SetCommand(this.enviarFuncionariosCheckBox, null);
			this.enviarFuncionariosCheckBox.Location = new System.Drawing.Point(6, 65);
			this.enviarFuncionariosCheckBox.Name = "enviarFuncionariosCheckBox";
			this.enviarFuncionariosCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.enviarFuncionariosCheckBox.Size = new System.Drawing.Size(95, 17);
			this.enviarFuncionariosCheckBox.TabIndex = 2;
			this.enviarFuncionariosCheckBox.Text = "Empregados";
			this.enviarFuncionariosCheckBox.UseVisualStyleBackColor = true;
			// 
			// sincronizarButton
			// 
			this.sincronizarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.sincronizarButton, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.sincronizarButton, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.sincronizarButton, null);
			this.radarCommandList.SetCommand(this.sincronizarButton, null);
			this.sincronizarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sincronizarButton.Location = new System.Drawing.Point(797, 418);
			this.sincronizarButton.Name = "sincronizarButton";
			this.sincronizarButton.Size = new System.Drawing.Size(75, 23);
			this.sincronizarButton.TabIndex = 2;
			this.sincronizarButton.Text = "Sincronizar";
			this.sincronizarButton.Click += new System.EventHandler(this.sincronizarButton_Click);
			// 
			// coletaTabPage
			// 
			this.coletaTabPage.Controls.Add(this.statusButton);
			this.coletaTabPage.Controls.Add(this.coletaButton);
			this.coletaTabPage.Controls.Add(this.logGroupBox);
			this.coletaTabPage.Controls.Add(this.selecaoPeriodoUserControl);
			this.coletaTabPage.Location = new System.Drawing.Point(4, 22);
			this.coletaTabPage.Name = "coletaTabPage";
			this.coletaTabPage.Size = new System.Drawing.Size(878, 453);
			this.coletaTabPage.TabIndex = 2;
			this.coletaTabPage.Text = "Coleta";
			this.coletaTabPage.UseVisualStyleBackColor = true;
			// 
			// statusButton
			// 
			this.statusButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.statusButton, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.statusButton, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.statusButton, null);
			this.radarCommandList.SetCommand(this.statusButton, null);
			this.statusButton.Location = new System.Drawing.Point(791, 418);
			this.statusButton.Name = "statusButton";
			this.statusButton.Size = new System.Drawing.Size(75, 23);
			this.statusButton.TabIndex = 3;
			this.statusButton.Text = "Status";
			this.statusButton.UseVisualStyleBackColor = true;
			this.statusButton.Click += new System.EventHandler(this.statusButton_Click);
			// 
			// coletaButton
			// 
			this.formDataBinder.SetBindActions(this.coletaButton, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.coletaButton, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.coletaButton, null);
			this.radarCommandList.SetCommand(this.coletaButton, null);
			this.coletaButton.Location = new System.Drawing.Point(288, 6);
			this.coletaButton.Name = "coletaButton";
			this.coletaButton.Size = new System.Drawing.Size(75, 23);
			this.coletaButton.TabIndex = 1;
			this.coletaButton.Text = "Coletar";
			this.coletaButton.UseVisualStyleBackColor = true;
			this.coletaButton.Click += new System.EventHandler(this.coletaButton_Click);
			// 
			// logGroupBox
			// 
			this.logGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.logGroupBox, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.logGroupBox, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.logGroupBox, null);
			this.radarCommandList.SetCommand(this.logGroupBox, null);
			this.logGroupBox.Controls.Add(this.logGrid);
			this.logGroupBox.Location = new System.Drawing.Point(0, 35);
			this.logGroupBox.Name = "logGroupBox";
			this.logGroupBox.Size = new System.Drawing.Size(872, 377);
			this.logGroupBox.TabIndex = 2;
			this.logGroupBox.TabStop = false;
			this.logGroupBox.Text = "Logs";
			// 
			// logGrid
			// 
			this.logGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.logGrid, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.logGrid, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.logGrid, null);
			this.logGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
				this.codRepLogGridColumn,
				this.descRepLogGridColumn,
				this.nroFabRepLogGridColumn,
				this.logLogGridColumn,
				this.dataLogGridColumn,
				this.horaLogGridColumn});
			this.radarCommandList.SetCommand(this.logGrid, null);
			this.logGrid.Location = new System.Drawing.Point(6, 14);
			this.logGrid.Name = "logGrid";
			this.logGrid.Size = new System.Drawing.Size(860, 357);
			this.logGrid.TabIndex = 0;
			this.logGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.logGrid_LoadCellStyle);
			// 
			// codRepLogGridColumn
			// 
			this.codRepLogGridColumn.DefaultWidth = 50;
			this.codRepLogGridColumn.MappingName = null;
			this.codRepLogGridColumn.MaximumWidth = 50;
			this.codRepLogGridColumn.MinimumWidth = 50;
			this.codRepLogGridColumn.Text = "Cod.";
			// 
			// descRepLogGridColumn
			// 
			this.descRepLogGridColumn.MappingName = null;
			this.descRepLogGridColumn.Text = "Descrição";
			// 
			// nroFabRepLogGridColumn
			// 
			this.nroFabRepLogGridColumn.MappingName = null;
			this.nroFabRepLogGridColumn.Text = "Nro. Fabricação";
			// 
			// logLogGridColumn
			// 
			this.logLogGridColumn.MappingName = null;
			this.logLogGridColumn.Text = "Log";
			// 
			// dataLogGridColumn
			// 
			this.dataLogGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.dataLogGridColumn.MappingName = null;
			this.dataLogGridColumn.Text = "Data";
			// 
			// horaLogGridColumn
			// 
			this.horaLogGridColumn.MappingName = null;
			this.horaLogGridColumn.Text = "Hora";
			// 
			// selecaoPeriodoUserControl
			// 
			this.formDataBinder.SetBindActions(this.selecaoPeriodoUserControl, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.selecaoPeriodoUserControl, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.selecaoPeriodoUserControl, null);
			this.radarCommandList.SetCommand(this.selecaoPeriodoUserControl, null);
			this.selecaoPeriodoUserControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.selecaoPeriodoUserControl.Location = new System.Drawing.Point(0, 0);
			this.selecaoPeriodoUserControl.Name = "selecaoPeriodoUserControl";
			this.selecaoPeriodoUserControl.Size = new System.Drawing.Size(878, 35);
			this.selecaoPeriodoUserControl.TabIndex = 0;
			// 
			// wkSplitter1
			// 
			this.formDataBinder.SetBindActions(this.wkSplitter1, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this.wkSplitter1, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this.wkSplitter1, null);
			this.wkSplitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.radarCommandList.SetCommand(this.wkSplitter1, null);
			this.wkSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.wkSplitter1.Location = new System.Drawing.Point(0, 201);
			this.wkSplitter1.Name = "wkSplitter1";
			this.wkSplitter1.Size = new System.Drawing.Size(896, 3);
			this.wkSplitter1.TabIndex = 2;
			this.wkSplitter1.TabStop = false;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.arquivoMenuItem,
				this.editarMenuItem,
				this.exibirMenuItem,
				this.ajudaMenuItem});
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(480, 190);
			this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataPanel.Controls.Add(this.wkTabControl);
			this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataPanel.Location = new System.Drawing.Point(0, 201);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(896, 494);
			this.dataPanel.TabIndex = 4;
			// 
			// exportacaoTelematicaCommand
			// 
			this.exportacaoTelematicaCommand.Description = "Exportação Telemática";
			this.exportacaoTelematicaCommand.ToolTipText = "Exportação Telemática";
			this.exportacaoTelematicaCommand.UpdateOnly = false;
			this.exportacaoTelematicaCommand.CommandExecute += new System.EventHandler(this.exportacaoTelematicaCommand_CommandExecute);
			// 
			// exportacaoDimepCommand
			// 
			this.exportacaoDimepCommand.Description = "Exportação Dimep";
			this.exportacaoDimepCommand.ToolTipText = "Exportação Dimep";
			this.exportacaoDimepCommand.UpdateOnly = false;
			this.exportacaoDimepCommand.CommandExecute += new System.EventHandler(this.exportacaoDimepCommand_CommandExecute);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.formDataBinder.SetBindActions(this, WK.Windows.Forms.DataBindActions.Default);
			this.formDataBinder.SetBindFormat(this, WK.Windows.Forms.DataBindFormat.None);
			this.formDataBinder.SetBindProperty(this, null);
			this.ClientSize = new System.Drawing.Size(896, 717);
			this.radarCommandList.SetCommand(this, null);
			this.Controls.Add(this.wkSplitter1);
			this.Controls.Add(this.dataPanel);
			this.Controls.Add(this.wkGrid);
			this.Controls.Add(this.radarStatusBar);
			this.Controls.Add(this.radarToolBar);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			base.DataControlsParent = this.dataPanel;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).EndInit();
			this.wkTabControl.ResumeLayout(false);
			this.funcTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selecaoFuncionariosControl)).EndInit();
			this.sincTabPage.ResumeLayout(false);
			this.receberGroupBox.ResumeLayout(false);
			this.receberGroupBox.PerformLayout();
			this.enviarGroupBox.ResumeLayout(false);
			this.enviarGroupBox.PerformLayout();
			this.coletaTabPage.ResumeLayout(false);
			this.logGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logGrid)).EndInit();
			this.dataPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Creates the manager on demand for RadarInstance.EmpresaAtual, so after a field reset the
		/// next read gets a fresh instance bound to whatever company is current then.
		/// </summary>
		internal GerenciadorReps GerenciadorReps
		{
			get { return gerenciadorReps ?? (gerenciadorReps = new GerenciadorReps(RadarInstance.EmpresaAtual)); }
		}

		/// <summary>
		/// Editor and selecaoReps must exist before InitializeComponent and WKInitializeForm run,
		/// because WKInitializeForm wires the grid and status bar to Editor.
		/// </summary>
		public MainForm()
		{
			base.Editor = new RepSincRegistroEditor();
			selecaoReps = new SelecaoReps();
			InitializeComponent();
			WKInitializeForm();

			// The GridControl handlers are attached only at run time, because the designer host
			// constructs the form too.
			if(!DesignMode)
			{
				wkGrid.GridControl.CheckBoxClick += grid_CheckBoxClick;
				wkGrid.GridControl.KeyDown += grid_KeyDown;
			}
		}

		public override bool PossuiPermissao()
		{
			// Access requires the device-integration permission of the time-punch module on the
			// currently open company.
			return RadarPermissao.PossuiPermissao(RadarInstance.EmpresaAtual,
			                                      new PermissaoAcesso(Modulo.MarcacaoPonto, TipoPermissaoPonto.IntegracaoEquipamentos));
		}

		internal RepSincRegistroEditor Editor
		{
			// The cast holds because the constructor installs a RepSincRegistroEditor as
			// base.Editor.
			get { return ((RepSincRegistroEditor)base.Editor); }
		}

		/// <summary>
		/// Connects the editor to the grid and status bar, rebinds the menu items to the command
		/// list's standard commands, hides toolbar buttons the form does not use, and subscribes to
		/// company initialization.
		/// </summary>
		private void WKInitializeForm()
		{
			//Editor
			Editor.StatusBar = radarStatusBar;
			wkGrid.Editor = Editor;
			Editor.RecuperaRegistros += OnRecuperaRegistros;
			
			//Command
			radarCommandList.Grid = wkGrid;

			radarCommandList.SetCommand(arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
			radarCommandList.SetCommand(arquivoFecharEmpresaMenuItem, radarCommandList.FechaEmpresaCommand);
			radarCommandList.SetCommand(exibirAtualizarMenuItem, radarCommandList.AtualizarCommand);
			radarCommandList.SetCommand(exibirBarraStatusMenuItem, radarCommandList.ExibirBarraStatusCommand);
			radarCommandList.SetCommand(ajudaSobreMenuItem, radarCommandList.SobreCommand);
			radarCommandList.SetCommand(ajudaAjudaRadarMenuItem, radarCommandList.AjudaDoRadarCommand);
			radarCommandList.SetCommand(ajudaConteudoIndiceMenuItem, radarCommandList.ConteudoEIndiceCommand);
			radarCommandList.SetCommand(exibirBarraFerramentasMenuItem, radarCommandList.ExibirBarraFerramentasCommand);
			radarCommandList.SetCommand(arquivoSairMenuItem, radarCommandList.SairCommand);
			radarCommandList.SetCommand(editarCopiarMenuItem, radarCommandList.CopiarCommand);
			radarCommandList.SetCommand(editarColarMenuItem, radarCommandList.ColarCommand);
			radarCommandList.SetCommand(editarRecortarMenuItem, radarCommandList.RecortarCommand);
			
			ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;

			//Botões da radarToolbar que nunca serão utilizados
			radarToolBar.SobreToolBarButton.Visible = false;
			radarToolBar.LocalizarToolBarButton.Visible = false;
			radarToolBar.ImprimirToolBarButton.Visible = false;
			radarToolBar.AcoesSeparatorToolBarButton.Visible = false;
			radarToolBar.IncluirToolBarButton.Visible = false;
			radarToolBar.EditarSeparatorToolBarButton.Visible = false;
			radarToolBar.LimparToolBarButton.Visible = false;
			radarToolBar.FiltroToolBarButton.Visible = false;
			radarToolBar.ExcluirToolBarButton.Visible = false;
			radarToolBar.AlterarToolBarButton.Visible = false;

			//Acessar a Aba de coleta de marcações
			foreach(string arg in Environment.GetCommandLineArgs())
			{
				// GetCommandLineArgs also returns the executable path, which never equals the
				// switch. The comparison upper-cases the argument, so "-col" and "-COL" both open
				// the collection tab.
				if(arg.ToUpper().Equals("-COL"))
				{
					wkTabControl.SelectTab(coletaTabPage);
				}
			}
			// Each time a company is opened, OnInicializouEmpresa resets the form for it.
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		}

		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			// Clears the REP selection and puts the editor in inclusion mode before the manager is
			// replaced.
			Inclusao();
			// A manager is created for the newly opened company, which replaces the cached one,
			// released first.
			gerenciadorReps?.Dispose();
			gerenciadorReps = new GerenciadorReps(e.Empresa);
		}

		/// <summary>
		/// Grid row n holds the REP at list index n - 1, so clicking the checkbox on row 1 toggles
		/// the first REP. With no list bound, the click is ignored.
		/// </summary>
		private void grid_CheckBoxClick(object sender, GridCellClickEventArgs e)
		{
			IList registros = Editor.DataSource as IList;
			if(registros == null)
				return;

			var rep = (Rep)registros[e.RowIndex - 1];

			ChangeSelection(rep.Id);
		}

		private void HabilitarPeriodo()
		{
			// The period picker is enabled if at least one selected REP is of a type other than
			// the two excluded ones. With nothing selected, Any is false and the picker is
			// disabled.
			selecaoPeriodoUserControl.Enabled = GetSelectedReps().Any(x => x.TipoIntegracao != TipoIntegracaoRep.Digicon && x.TipoIntegracao != TipoIntegracaoRep.Trix);
		}

		private void HabilitarReceberBioCartoes()
		{
			// All on an empty selection is true, so with no REP selected the receive option stays
			// enabled. One selected REP outside the four allowed types disables it, unticks it and
			// re-enables the employees option.
			if(GetSelectedReps().All(rep => rep.TipoIntegracao == TipoIntegracaoRep.Digicon
				|| rep.TipoIntegracao == TipoIntegracaoRep.Trix
				|| rep.TipoIntegracao == TipoIntegracaoRep.ControliD
				|| rep.TipoIntegracao == TipoIntegracaoRep.Dimep))
				receberBioCartoesCheckBox.Enabled = true;
			else
			{
				receberBioCartoesCheckBox.Enabled = false;
				receberBioCartoesCheckBox.Checked = false;
				enviarFuncionariosCheckBox.Enabled = true;
			}
		}
		private void HabilitarEnviarBioCartoes()
		{
			// Same rule as receiving, but only three types qualify for sending. The types not in
			// the list disable and untick the option.
			if(GetSelectedReps().All(rep => rep.TipoIntegracao == TipoIntegracaoRep.Digicon
				|| rep.TipoIntegracao == TipoIntegracaoRep.ControliD
				|| rep.TipoIntegracao == TipoIntegracaoRep.Dimep))
				enviarBioCartoesCheckBox.Enabled = true;
			else
			{
				enviarBioCartoesCheckBox.Enabled = false;
				enviarBioCartoesCheckBox.Checked = false;
				enviarFuncionariosCheckBox.Enabled = true;
			}
		}

		private void HabilitarImportacaoStatus()
		{
			// The status query works on one REP only, so the button requires exactly one selected.
			statusButton.Enabled = ApenasUmRepSelecionado();
		}

		/// <summary>
		/// BeginUpdate and EndUpdate around the toggle repaint the checkbox column once. The
		/// employee control then gets the union of the selected REPs' employees, and the enabling
		/// rules are re-evaluated against the new selection.
		/// </summary>
		private void ChangeSelection(ushort repId)
		{
			wkGrid.GridControl.BeginUpdate();
			selecaoReps.ChangeSelection(repId);
			wkGrid.GridControl.EndUpdate();
			selecaoFuncionariosControl.BeginUpdate();
			selecaoFuncionariosControl.Selecionados = MergeListaFuncionarios().ToArray();
			selecaoFuncionariosControl.EndUpdate();
			HabilitarPeriodo();
			HabilitarImportacaoStatus();
			HabilitarImportacaoFuncionarios();
			// Receive is evaluated before send; both can re-enable enviarFuncionariosCheckBox when
			// they disable their own box.
			HabilitarReceberBioCartoes();
			HabilitarEnviarBioCartoes();
		}
		
		private void HabilitarImportacaoFuncionarios()
		{
			// The && short-circuit keeps First from running unless exactly one REP is selected.
			// That REP's type must not be the excluded one.
			receberFuncsButton.Enabled = ApenasUmRepSelecionado() && GetSelectedReps().First().TipoIntegracao != TipoIntegracaoRep.Trix;
		}

		private bool ApenasUmRepSelecionado()
		{
			return selecaoReps.Count == 1;
		}

		/// <summary>
		/// Lazy iterator in grid order over Editor.DataSource, which must be a list of Rep. Each
		/// call re-enumerates, so it reflects the selection at the moment it is enumerated.
		/// Selected ids absent from the list are not yielded.
		/// </summary>
		private IEnumerable<Rep> GetSelectedReps()
		{
			var list = (IList)Editor.DataSource;

			foreach(var item in list)
			{
				var rep = ((Rep)item);
				if(selecaoReps.IsSelected(rep.Id))
				{
					yield return rep;

				}
			}
		}

		/// <summary>
		/// Union removes duplicates. For example, REPs with employees {1,2} and {2,3} give {1,2,3},
		/// and an empty selection gives an empty sequence. The union is evaluated only when a
		/// caller enumerates it, such as ToArray.
		/// </summary>
		private IEnumerable<uint> MergeListaFuncionarios()
		{
			IEnumerable<uint> result = new List<uint>();
			foreach(var rep in GetSelectedReps())
			{
				result = result.Union(rep.IdsFuncionarios);
			}

			return result;
		}

		/// <summary>
		/// Every selected REP receives the same array, the control's current selection, so after
		/// editing, all chosen REPs share one employee list.
		/// </summary>
		private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
		{
			foreach(var rep in GetSelectedReps())
			{
				rep.IdsFuncionarios = selecaoFuncionariosControl.Selecionados;
			}

		}

		private void wkGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
		{
			// The null check must come first: the cast of a null DataSource succeeds and yields
			// null for the new-record row.
			var rep = (Rep)e.DataSource;
			//dataSource null, então a última linha da grid está sendo 
			//exibida na área de inclusão de novo registro;
			if(rep == null)
				return;

			if(e.Column.Equals(numeroFabricacaoGridColumn))
			{
				// Zero-pads to 17 digits. For example, 123 is shown as 00000000000000123.
				e.Style.Text = String.Format("{0:00000000000000000}", rep.NumeroFabricacao);
			}
			if(e.Column.Equals(selecionadoColumn))
			{
				e.Style.CellType = "CheckBox";
				// The checkbox state is drawn from selecaoReps, not stored in the row, so toggling
				// the set and repainting is enough to update it.
				e.Style.CellValue = selecaoReps.IsSelected(rep.Id) ? "1" : "0";
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Confirms first, because each selected REP will lose any employees not ticked in the
			// control.
			DialogResult resultado = MessageBox(String.Format("Todos os {0} não selecionados serão excluídos do REP na próxima sincronização. Deseja continuar?", Funcionario.DescricaoTelaPlural), MessageBoxIcon.Question, MessageBoxButtons.YesNo);
			if(resultado != DialogResult.Yes)
			{
				return;
			}

			Cursor = Cursors.WaitCursor;
			try
			{
				// Recupera runs before each selected REP is saved.
				Editor.Recupera();

			foreach(var rep in GetSelectedReps())
			{
				// A copy is needed because a foreach iteration variable cannot be passed by ref to
				// Grava.
				Rep repAuxiliar = rep;
				Editor.RepBiz.Grava(ref repAuxiliar);
			}

			// Inclusao runs only after the loop, because it clears the selection that
			// GetSelectedReps depends on; clearing first would save nothing.
			Inclusao();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Resets to an empty state: no REPs, no employees and a repainted grid. The status and
		/// import buttons are re-evaluated, which disables both because the count is now zero.
		/// </summary>
		private void Inclusao()
		{
			selecaoReps.Selecionados.Clear();
			selecaoFuncionariosControl.Selecionados = new uint[0];
			wkGrid.Refresh();
			HabilitarImportacaoStatus();
			HabilitarImportacaoFuncionarios();
			Editor.OnInclusao();
		}

		private void grid_KeyDown(object sender, KeyEventArgs e)
		{
			//Quando pressionar a tecla Space, 
			//serão selecionados todos os repse ficará atualizado com os funcionários de cada um dos repse
			if(e.KeyCode == Keys.Space)
			{
				wkGrid.GridControl.BeginUpdate();

				foreach(int row in wkGrid.GetSelectedRows())
				{
					var list = ((IList)Editor.DataSource);
					// Same 1-based row to list index mapping as in grid_CheckBoxClick.
					var rep = ((Rep)list[row - 1]);
					ChangeSelection(rep.Id);
					wkGrid.Refresh();
					// The row is added back to the highlight after each Refresh, so the highlight
					// remains on the toggled rows.
					wkGrid.Selections.Add(GridRangeInfo.Row(row));
				}

				wkGrid.GridControl.EndUpdate();
			}
		}

		private void cancelarButton_Click(object sender, EventArgs e)
		{
			// Cancel ends the whole application, not just this form.
			Application.Exit();
		}
	
		private void coletaButton_Click(object sender, EventArgs e)
		{
			// At least one REP must be selected; otherwise a message is shown and nothing is
			// contacted.
			if(selecaoReps.Count == 0)
			{
				MessageBox("Pelo menos um REP deve ser selecionado.");
				return;
			}

			// DateTime.MinValue for both bounds is what is passed when the period picker is
			// disabled.
			DateTime inicio = DateTime.MinValue;
			DateTime fim = DateTime.MinValue;

			if(selecaoPeriodoUserControl.Enabled)
			{
				// An invalid period aborts silently; presumably the control reports the problem
				// itself.
				if(!selecaoPeriodoUserControl.ControleValido)
				{
					return;
				}

				DateTime[] periodo = selecaoPeriodoUserControl.GetPeriodo();
				inicio = periodo[0];
				fim = periodo[1];
				// Makes the end bound inclusive for the whole last day. For example, an end of
				// some day at 00:00 becomes 23:59:59.999 of that day.
				fim = fim.AddDays(1).AddMilliseconds(-1);
			}

			ResultadoImportacaoAfd resultadoImportacaoAfd;
			List<LogRep> logs;

			// The progress form is disposed when the import returns, before the logs are
			// processed.
			using(var progressoForm = new ProgressBarForm())
			{
				var parametros = new ParametrosColetaMarcacoes
					{
						Reps = GetSelectedReps().ToList(),
						ProgressBarHandler = progressoForm.GetRemoteEventHandler(),
						DataInicio = inicio,
						DataFim = fim
					};

				resultadoImportacaoAfd = ImportaMarcacoesAsync(progressoForm, parametros, out logs);
			}
			// New logs are merged with the stored ones and saved. The grid is then reloaded from
			// storage for the selected REPs only.
			var logsConcatenados = AjustaLogsParaGravacao(logs);
			GravarLogs(logsConcatenados);
			AtualizaGridLogs(Editor.LogBiz.Busca(GetSelectedReps().ToArray()));

			// Occurrences are shown even when nothing was imported. The success summary appears
			// only if OcorreuImportacao is true.
			if(resultadoImportacaoAfd.Ocorrencias.Count > 0)
			{
				ShowOcorrencias(resultadoImportacaoAfd.Ocorrencias);
			}
			if(!resultadoImportacaoAfd.OcorreuImportacao)
				return;

			string mensagem = String.Format("Coleta concluída com sucesso.\n"
			                                + "Marcações importadas: {0}\n"
			                                + "Marcações importadas anteriormente: {1}",
			                                resultadoImportacaoAfd.QtdMarcacoesImportadas,
			                                resultadoImportacaoAfd.QtdMarcacoesIgnoradas);
			MessageBox(mensagem, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Collapses the new logs and all stored logs into one LogRep per REP id, then removes
		/// repeated events with EventoRepComparer. The new events come first in the concatenation
		/// and Distinct keeps the first occurrence. For example, new events e1 and e2 for REP 5
		/// plus a stored e2 for REP 5 give one log with e1 and e2.
		/// </summary>
		private IList<LogRep> AjustaLogsParaGravacao(IEnumerable<LogRep> logs)
		{
			var logsAtual = AgrupaLogsPorRep(logs).ToList();
			var logsBase = Editor.LogBiz.LeTodos().ToList();
			var logsFinais = AgrupaLogsPorRep(logsAtual.Concat(logsBase)).ToList();

			var comparer = new EventoRepComparer();
			foreach(var logFinal in logsFinais)
			{
				logFinal.EventosRep = logFinal.EventosRep.Distinct(comparer).ToList();
			}
			return logsFinais;
		}

		/// <summary>
		/// Lazy grouping by IdRep: the events and employees of every log in a group are
		/// concatenated into one new LogRep. Callers materialize it with ToList.
		/// </summary>
		private static IEnumerable<LogRep> AgrupaLogsPorRep(IEnumerable<LogRep> logs)
		{
			var logsAgrupados = logs.GroupBy(x => x.IdRep);
			return logsAgrupados.Select(grupo => new LogRep(grupo.Key,
                                                          grupo.SelectMany(x => x.EventosRep).ToList(),
                                                          grupo.SelectMany(x => x.Funcionarios).ToList()));
		}

		private void GravarLogs(IEnumerable<LogRep> logs)
		{
			foreach(var log in logs)
			{
				Editor.LogBiz.Grava(log);
			}
		}

		/// <summary>
		/// One binding source is reused for every reload; only its DataSource is replaced.
		/// </summary>
		private readonly BindingSource bindingSourceLogs = new BindingSource();

		private void AtualizaGridLogs(IEnumerable<LogRep> logs)
		{
			// The grid binds to flattened rows, one per event, rather than to LogRep objects.
			bindingSourceLogs.DataSource = AjustaLogsParaVisualizacao(logs);

			logGrid.GridControl.BeginUpdate();

			//Refaz bind
			logGrid.GridControl.DataSource = this.bindingSourceLogs;
			logGrid.Reload();
			logGrid.Refresh();

			logGrid.GridControl.EndUpdate();
		}

		/// <summary>
		/// For example, a log with three events becomes three rows that all carry the same IdRep.
		/// </summary>
		private IEnumerable<LogRepVisualizacao> AjustaLogsParaVisualizacao(IEnumerable<LogRep> logs)
		{ 
			IList<LogRepVisualizacao> result = new List<LogRepVisualizacao>();

			foreach (LogRep log in logs)
			{
				foreach (EventoRep evento in log.EventosRep)
				{
					result.Add(new LogRepVisualizacao(log.IdRep, evento));
				}
			}
			return result;
		}

		/// <summary>
		/// Runs the manager's ColetaMarcacoes on a thread-pool thread through the delegate's
		/// asynchronous invocation while the modal progress form is displayed.
		/// </summary>
		private ResultadoImportacaoAfd ImportaMarcacoesAsync(ProgressBarForm progressoForm, ParametrosColetaMarcacoes parametros, out List<LogRep> logs)
		{
			logs = new List<LogRep>();

			// The using block disposes the cached GerenciadorReps instance held in the field; the
			// field is cleared, so the next access to the property creates a new one.
			using(var gerenciador = this.GerenciadorReps)
			{
				ColetaMarcacoesEventHandler eventHandler = gerenciador.ColetaMarcacoes;

				try
				{
					Cursor = Cursors.WaitCursor;
					// The out argument given here is not the result; the logs the caller receives
					// are the ones written by EndInvoke.
					var resultadoAssincrono = eventHandler.BeginInvoke(parametros, out logs, null, null);
					// ShowDialog blocks until the progress form closes.
					progressoForm.ShowDialog(this);
					// After the dialog closes, messages keep being pumped until the worker
					// finishes, so the UI stays responsive.
					while(!resultadoAssincrono.IsCompleted)
						Application.DoEvents();

					// EndInvoke returns the result and the logs, and rethrows any exception raised
					// on the worker thread.
					return eventHandler.EndInvoke(out logs, resultadoAssincrono);
				}
				finally
				{
					Cursor = Cursors.Default;
					this.gerenciadorReps = null;
				}
			}
		}

		/// <summary>
		/// Declared so the method with an out parameter can be invoked asynchronously through
		/// BeginInvoke and EndInvoke.
		/// </summary>
		private delegate ResultadoImportacaoAfd ColetaMarcacoesEventHandler(ParametrosColetaMarcacoes parametros, out List<LogRep> logs);

		/// <summary>
		/// Validates that a REP and at least one option are chosen. It then receives cards and
		/// biometrics if that box is ticked, and afterwards either sends them or runs the
		/// option-based synchronization.
		/// </summary>
		private void sincronizarButton_Click(object sender, EventArgs e)
		{
			if(selecaoReps.Count == 0)
			{
				MessageBox("Pelo menos um REP deve ser selecionado.");
				return;
			}
			if(!TemOpcaoSincronizacaoSelecionada())
			{
				MessageBox("Pelo menos uma opção de sincronização deve ser marcada.");
				return;
			}

			// Received data is written to the stored employees before any sending step runs.
			if(receberBioCartoesCheckBox.Checked)
			{
				var funcionariosComBiometria = GetFuncionariosComBiometria();
				GravaFuncionariosComBiometria(funcionariosComBiometria);
			}

			// Ticking receive unticks send and the three option boxes through the CheckedChanged
			// handlers, so after a receive this else branch normally runs with no options
			// selected.
			if(enviarBioCartoesCheckBox.Checked)
			{
				ShowOcorrencias(EnviaBiometriasECartoes);
			}
			else
			{
				ShowOcorrencias(FazSincronizacaoReps);
			}
			// The form's DialogResult is set after the results have been shown.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The occurrence list replaces the success message; it is never shown together with it.
		/// </summary>
		private void ShowOcorrencias(Func<ResultadoSincronizacao> sincronizacao)
		{
			var resultadoSincronizacao = sincronizacao.Invoke();
			if(resultadoSincronizacao.Ocorrencias.Count > 0)
			{
				ShowOcorrencias(resultadoSincronizacao.Ocorrencias);
				return;
			}
			MessageBox("REPs sincronizados com sucesso.", MessageBoxIcon.Information);
		}

		private bool TemOpcaoSincronizacaoSelecionada()
		{
			// Either bio box counts as an option even though it adds no OpcoesSincronizacao flag.
			return GetOpcoesSincronizacao() != OpcoesSincronizacao.Nenhuma || receberBioCartoesCheckBox.Checked || enviarBioCartoesCheckBox.Checked;
		}

		/// <summary>
		/// The progress form is disposed only after SincronizarAsync returns.
		/// </summary>
		private ResultadoSincronizacao FazSincronizacaoReps()
		{
			using(var progressoForm = new ProgressBarForm())
			{
				var parametros = new ParametrosSincronizacao
					{
						OpcoesSincronizacao = GetOpcoesSincronizacao(),
						Reps = GetSelectedReps().ToList(),
						ProgressBarHandler = progressoForm.GetRemoteEventHandler()
					};
				return SincronizarAsync(progressoForm, parametros);
			}
		}

		private ResultadoSincronizacao EnviaBiometriasECartoes()
		{
			// Loads the stored employees for the merged selection of all selected REPs.
			var funcionarios = Editor.FuncionarioBiz.Busca(new FuncionarioFiltro(MergeListaFuncionarios().ToArray()));

			using(var progressoForm = new ProgressBarForm())
			{
				// Select is deferred: the FuncionarioRep wrappers are built when the manager
				// enumerates the sequence on the worker thread.
				var parametros = new ParametrosSincronizacaoBiometrias
				{
					ProgressBarHandler = progressoForm.GetRemoteEventHandler(),
					Reps = GetSelectedReps().ToList(),
					Funcionarios = funcionarios.Select(func => new FuncionarioRep(func))
				};
				return EnviarBiometriasECartoesAsync(progressoForm, parametros);
			}
		}

		/// <summary>
		/// Uses the same parameters as sending. The REPs are read and the returned employees are
		/// saved by GravaFuncionariosComBiometria.
		/// </summary>
		private IEnumerable<FuncionarioRep> GetFuncionariosComBiometria()
		{
			var funcionarios = Editor.FuncionarioBiz.Busca(new FuncionarioFiltro(MergeListaFuncionarios().ToArray()));

			using(var progressoForm = new ProgressBarForm())
			{
				var parametros = new ParametrosSincronizacaoBiometrias
				{
					ProgressBarHandler = progressoForm.GetRemoteEventHandler(),
					Reps = GetSelectedReps().ToList(),
					Funcionarios = funcionarios.Select(func => new FuncionarioRep(func))
				};
				return ReceberBiometriasAsync(progressoForm, parametros);
			}
		}

		private ResultadoSincronizacao EnviarBiometriasECartoesAsync(ProgressBarForm progressBarForm, ParametrosSincronizacaoBiometrias parametros)
		{
			using(var gerenciador = this.GerenciadorReps)
			{
				// Inside the using block the property still returns the instance being disposed,
				// because the field is cleared only in finally.
				Func<ResultadoSincronizacao> eventHandler = () => GerenciadorReps.EnviaCartaoEBiometria(parametros);

				try
				{
					Cursor = Cursors.WaitCursor;
					var resultadoAssincrono = eventHandler.BeginInvoke(null, null);
					progressBarForm.ShowDialog(this);
					while(!resultadoAssincrono.IsCompleted)
						Application.DoEvents();

					return eventHandler.EndInvoke(resultadoAssincrono);
				}
				finally
				{
					Cursor = Cursors.Default;
					this.gerenciadorReps = null;
				}
			}
		}

		private IEnumerable<FuncionarioRep> ReceberBiometriasAsync(ProgressBarForm progressBarForm, ParametrosSincronizacaoBiometrias parametros)
		{
			using(var gerenciador = this.GerenciadorReps)
			{
				var eventHandler = new ReceberBiometriasEventHandler(gerenciador.GetBiometrias);

				try
				{
					Cursor = Cursors.WaitCursor;
					var resultadoAssincrono = eventHandler.BeginInvoke(parametros, null, null);
					progressBarForm.ShowDialog(this);
					while(!resultadoAssincrono.IsCompleted)
						Application.DoEvents();

					return eventHandler.EndInvoke(resultadoAssincrono);
				}
				finally
				{
					Cursor = Cursors.Default;
					this.gerenciadorReps = null;
				}
			}
		}

		private delegate IEnumerable<FuncionarioRep> ReceberBiometriasEventHandler(ParametrosSincronizacaoBiometrias parametros);

		/// <summary>
		/// Copies data received from the REP onto the stored employees of the current selection.
		/// Unknown ids are skipped, and an employee is saved only when something changed.
		/// </summary>
		public void GravaFuncionariosComBiometria(IEnumerable<FuncionarioRep> funcionariosComBiometria)
		{
			var funcionarios = Editor.FuncionarioBiz.Busca(new FuncionarioFiltro(MergeListaFuncionarios().ToArray()));
			// A duplicate Id in the search result would make ToDictionary throw.
			var funcionariosPorId = funcionarios.ToDictionary(func => func.Id);
			foreach(var funcionario in funcionariosComBiometria)
			{
				bool gravar = false;
				if(!funcionariosPorId.TryGetValue(funcionario.Id, out var funcExistente))
				{
					continue;
				}
				var funcExistenteComPonto = (FuncionarioPontoInformacaoAdicional)funcExistente.GetInformacaoAdicional(Modulo.MarcacaoPonto);
				// Biometrics are replaced only when the REP returned at least one, so an empty or
				// null list never wipes stored templates.
				if(funcionario.InfoBiometrias != null && funcionario.InfoBiometrias.Any())
				{
					funcExistenteComPonto.InfoBiometrias = funcionario.InfoBiometrias;
					gravar = true;
				}
				// The card is updated when either its number or its type differs. For example, the
				// same number with a different type still triggers a save.
				if(funcExistenteComPonto.Cartao != funcionario.Cartao || funcExistenteComPonto.TipoCartao != funcionario.TipoCartao)
				{
					funcExistenteComPonto.Cartao = funcionario.Cartao;
					funcExistenteComPonto.TipoCartao = funcionario.TipoCartao;
					gravar = true;
				}
				if(gravar)
				{
					Editor.FuncionarioBiz.Grava(ref funcExistente);
				}
			}
		}

		private ResultadoSincronizacao SincronizarAsync(ProgressBarForm progressBarForm, ParametrosSincronizacao parametros)
		{
			using(var gerenciador = this.GerenciadorReps)
			{
				// Same asynchronous pattern as the collection, without out parameters.
				var eventHandler = new SincronizarEventHandler(gerenciador.Sincronizar);

				try
				{
					Cursor = Cursors.WaitCursor;
					var resultadoAssincrono = eventHandler.BeginInvoke(parametros, null, null);
					progressBarForm.ShowDialog(this);
					while(!resultadoAssincrono.IsCompleted)
						Application.DoEvents();

					return eventHandler.EndInvoke(resultadoAssincrono);
				}
				finally
				{
					Cursor = Cursors.Default;
					this.gerenciadorReps = null;
				}
			}
		}

		private delegate ResultadoSincronizacao SincronizarEventHandler(ParametrosSincronizacao parametros);

		/// <summary>
		/// Combines the ticked boxes into flags. For example, employer data and time give
		/// DadosEmpresa | HoraAtual, and no boxes give Nenhuma.
		/// </summary>
		private OpcoesSincronizacao GetOpcoesSincronizacao()
		{
			OpcoesSincronizacao result = OpcoesSincronizacao.Nenhuma;
			if(dadosEmpregadorCheckBox.Checked)
			{
				result |= OpcoesSincronizacao.DadosEmpresa;
			}
			if(horaAtualCheckBox.Checked)
			{
				result |= OpcoesSincronizacao.HoraAtual;
			}
			if(enviarFuncionariosCheckBox.Checked)
			{
				result |= OpcoesSincronizacao.Funcionarios;
			}
			return result;
		}

		private void receberFuncsButton_Click(object sender, EventArgs e)
		{
			// Replacing is destructive for the current selection, so the user confirms first.
			DialogResult resultado = MessageBox(String.Format("Esta opção subistituirá os {0} selecionados pelos {0} do REP. {1}Deseja continuar?", Funcionario.DescricaoTelaPlural, Environment.NewLine), MessageBoxIcon.Information, MessageBoxButtons.YesNo);
			if(resultado != DialogResult.Yes)
			{
				return;
			}
			ICollection<FuncionarioRep> funcionarios;	
			
			var resultadoSincronizacao  = GetFuncionarios(out funcionarios);
			if(resultadoSincronizacao.Ocorrencias.Count == 0)
			{
				// Only the control's selection changes here. Nothing is saved until OK is pressed,
				// and on any occurrence the selection is left untouched.
				selecaoFuncionariosControl.Selecionados = GerenciadorReps.GetIDsFuncionarios(funcionarios);
				MessageBox(String.Format("{0} importados com sucesso.", Funcionario.DescricaoTelaPluralUpper), MessageBoxIcon.Information);
			}
			else
				ShowOcorrencias(resultadoSincronizacao.Ocorrencias);
		}
		private ResultadoSincronizacao GetFuncionarios(out ICollection<FuncionarioRep> funcionarios)
		{
			using(var progressoForm = new ProgressBarForm())
			{
				var parametros = new ParametrosSincronizacao
					{
						Reps = GetSelectedReps().ToList(),
						ProgressBarHandler = progressoForm.GetRemoteEventHandler()
					};
				return ReceberFuncionariosAsync(progressoForm, parametros, out funcionarios);
			}
		}
		
		/// <summary>
		/// Unlike the other asynchronous helpers, this one neither disposes nor clears the cached
		/// manager, so it stays in use afterwards.
		/// </summary>
		private ResultadoSincronizacao ReceberFuncionariosAsync(ProgressBarForm progressBarForm, ParametrosSincronizacao parametros, out ICollection<FuncionarioRep> funcsRep)
		{
			var eventHandler = new ReceberFuncionariosEventHandler(GerenciadorReps.GetFuncionariosRep);
			try
			{
				Cursor = Cursors.WaitCursor;
				var resultadoAssincrono = eventHandler.BeginInvoke(parametros, out funcsRep, null, null);
				progressBarForm.ShowDialog(this);
				while(!resultadoAssincrono.IsCompleted)
					Application.DoEvents();

				return eventHandler.EndInvoke(out funcsRep, resultadoAssincrono);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private delegate ResultadoSincronizacao ReceberFuncionariosEventHandler(ParametrosSincronizacao parametros, out ICollection<FuncionarioRep> funcionariosRep);

		private void statusButton_Click(object sender, EventArgs e)
		{
			// Relies on the status button being enabled only with exactly one REP selected, which
			// lets First find one.
			StatusRep resultado;
			using(var progressoForm = new ProgressBarForm())
			{
				var parametros = new ParametrosBuscaStatus
					{
						Rep = GetSelectedReps().First(),
						ProgressBarHandler = progressoForm.GetRemoteEventHandler()
					};
				resultado = GetStatusRepAsync(progressoForm, parametros);
			}
			// A null Ocorrencia means the query succeeded. Otherwise the single occurrence is
			// wrapped in a collection for the shared viewer.
			if(resultado.Ocorrencia == null)
			{
				var statusUC = GetStatusRepUserControl(resultado);
				var statusForm = new VisualizaStatusRepForm(statusUC);
				statusForm.ShowDialog();
			}
			else
				ShowOcorrencias(new OcorrenciaCollection(new[] { resultado.Ocorrencia }));
		}

		private StatusRep GetStatusRepAsync(ProgressBarForm progressoForm, ParametrosBuscaStatus parametros)
		{
			// Uses its own manager, created without a company argument and disposed here; the
			// cached field is untouched.
			using(var gerenciador = new GerenciadorReps())
			{
				var eventHandler = new StatusEventHandler(gerenciador.BuscaStatusReps);
				try
				{
					Cursor = Cursors.WaitCursor;

					var resultadoAssincrono = eventHandler.BeginInvoke(parametros, null, null);
					progressoForm.ShowDialog(this);
					while(!resultadoAssincrono.IsCompleted)
						Application.DoEvents();

					return eventHandler.EndInvoke(resultadoAssincrono);
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		private static UserControl GetStatusRepUserControl(StatusRep statusRep)
		{
			// Picks the status view by integration type. The first case needs the specialized
			// StatusRep subtype, and unlisted types fall back to the generic view.
			switch(statusRep.TipoIntegracaoRep)
			{
				case TipoIntegracaoRep.Digicon:
					return new VisualizaStatusRepDigiconUserControl((StatusRepDigicon)statusRep);
				case TipoIntegracaoRep.Trix:
					return new VisualizaStatusRepTrixUserControl(statusRep);
				default:
					return new VisualizaStatusRep(statusRep);
			}
		}

		private delegate StatusRep StatusEventHandler(ParametrosBuscaStatus parametros);

		private void ShowOcorrencias(OcorrenciaCollection ocorrencias)
		{
			// Columns bind by property name to each occurrence's Message and DetalheMessage.
			WKGridColumn[] colunas = new[]
			                         	{
			                         		new WKGridColumn("Descrição", 280, "Message"),
			                         		new WKGridColumn("Detalhe", 150, "DetalheMessage")
			                         	};
			OcorrenciaForm.MostraOcorrencias(ocorrencias, new WKGridColumnCollection(colunas), this);
		}

		private void logGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
		{
			var logRep = (LogRepVisualizacao) e.DataSource;

			// The whole row is colored from the event identifier, whichever column is being
			// styled.
			e.Style.BackColor = GetCorLinha(logRep.EventoRep.Identificador);
			// The REP is read through RepBiz for every cell styled.
			var rep = Editor.RepBiz.Le(logRep.IdRep);

			if (e.Column == codRepLogGridColumn)
			{
				e.Style.Text = rep.Codigo.ToString(CultureInfo.InvariantCulture);
				return;
			}
			if (e.Column == descRepLogGridColumn)
			{
				e.Style.Text = rep.Descricao;
				return;
			}
			if (e.Column == nroFabRepLogGridColumn)
			{
				// Same 17-digit zero padding as the REP grid.
				e.Style.Text = string.Format("{0:00000000000000000}", rep.NumeroFabricacao);
				return;
			}
			if (e.Column == logLogGridColumn)
			{
				e.Style.Text = LogMessage.GetLogMessage(logRep.EventoRep.Identificador);
				return;
			}
			if (e.Column == dataLogGridColumn)
			{
				e.Style.Text = logRep.EventoRep.Data.ToString("dd/MM/yy");
				// Sets the date comparer on the column used when the grid sorts that column.
				e.Column.Comparer = new WK.Windows.Forms.Grid.DateTimeComparer();
				return;
			}
			if (e.Column == horaLogGridColumn)
			{
				e.Style.Text = logRep.EventoRep.Data.ToString("HH:mm");
				return;
			}
		}

		private void receberBioCartoesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Receive is exclusive with every send option: ticking it disables and unticks them.
			enviarFuncionariosCheckBox.Enabled = !receberBioCartoesCheckBox.Checked;
			horaAtualCheckBox.Enabled = !receberBioCartoesCheckBox.Checked;
			dadosEmpregadorCheckBox.Enabled = !receberBioCartoesCheckBox.Checked;
			enviarBioCartoesCheckBox.Enabled = !receberBioCartoesCheckBox.Checked;
			// Unchecked, the send option is enabled again only for REPs that can send.
			if(!receberBioCartoesCheckBox.Checked)
				HabilitarEnviarBioCartoes();
			if(receberBioCartoesCheckBox.Checked)
			{
				enviarFuncionariosCheckBox.Checked = false;
				horaAtualCheckBox.Checked = false;
				dadosEmpregadorCheckBox.Checked = false;
				enviarBioCartoesCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// Identifiers d, g and o color the row light coral, c, k, m and n lemon chiffon, and any
		/// other is white.
		/// </summary>
		private static Color GetCorLinha(char identificador)
		{
			switch(identificador)
			{
				case 'd':
				case 'g':
				case 'o':
					return Color.LightCoral;
				case 'c':
				case 'k':
				case 'm':
				case 'n':
					return Color.LemonChiffon;
			}
			return Color.White;
		}

		private void enviarBioCartoesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Mirror of the receive handler: sending excludes the three option boxes and
			// receiving.
			enviarFuncionariosCheckBox.Enabled = !enviarBioCartoesCheckBox.Checked;
			horaAtualCheckBox.Enabled = !enviarBioCartoesCheckBox.Checked;
			dadosEmpregadorCheckBox.Enabled = !enviarBioCartoesCheckBox.Checked;
			receberBioCartoesCheckBox.Enabled = !enviarBioCartoesCheckBox.Checked;
			// Unchecked, the receive option is enabled again only for REPs that can receive.
			if(!enviarBioCartoesCheckBox.Checked)
				HabilitarReceberBioCartoes();
			if(enviarBioCartoesCheckBox.Checked)
			{
				enviarFuncionariosCheckBox.Checked = false;
				horaAtualCheckBox.Checked = false;
				dadosEmpregadorCheckBox.Checked = false;
				receberBioCartoesCheckBox.Checked = false;
			}
		}

		private void exportacaoDimepCommand_CommandExecute(object sender, EventArgs e)
		{
			ExecutaExportacao(TipoExportacaoRep.Dimep);
		}

		private void exportacaoTelematicaCommand_CommandExecute(object sender, EventArgs e)
		{
			ExecutaExportacao(TipoExportacaoRep.Telematica);
		}

		/// <summary>
		/// A REP must be selected; the user then fills the export dialog, and only OK proceeds.
		/// </summary>
		private void ExecutaExportacao(TipoExportacaoRep tipoExportacaoRep)
		{
			if(!PossuiRepSelecionado())
			{
				MessageBox("Pelo menos um REP deve ser selecionado.");
				return;
			}

			var exportacaoForm = new ExportacaoREPBaseForm(tipoExportacaoRep);
			if(exportacaoForm.ShowDialog() == DialogResult.OK)
			{
				ExportacaoREPBiz exportacaoREPBiz = null;

				// Chooses the export implementation for the requested type.
				switch (tipoExportacaoRep)
				{
					case TipoExportacaoRep.Dimep:
						exportacaoREPBiz = new ExportacaoREPDimepBiz();
						break;
					case TipoExportacaoRep.Telematica:
						exportacaoREPBiz = new ExportacaoREPTelematicaBiz();
						break;
				}
				var ocorrencias = new OcorrenciaCollection();
				
				// The wait form is closed in finally even if the export throws.
				var progressoForm = new WaitForm(this.FindForm());
				try
				{
					var filtro = exportacaoForm.GetFiltro();
					// The dialog's filter is narrowed to the currently selected REPs.
					filtro.REPs = GetSelectedReps().ToList();
					// ReSharper disable once PossibleNullReferenceException
					exportacaoREPBiz.GeraExportacaoREP(filtro, ref ocorrencias, progressoForm.GetRemoteEventHandler());
				}
				finally
				{
					progressoForm.Close();
				}
				// Any occurrence reports the export as partial and lists the occurrences in a
				// one-column grid.
				if(ocorrencias.Count == 0)
					MessageBox("Exportação finalizada com sucesso.", MessageBoxIcon.Information, MessageBoxButtons.OK);
				else
				{
					MessageBox("Exportação finalizada parcialmente.", MessageBoxIcon.Information, MessageBoxButtons.OK);
					var colunas = new WKGridColumnCollection(new[] { new WKGridColumn("Descrição", 260, "Message") });
					OcorrenciaForm.MostraOcorrencias(ocorrencias, colunas, this);
				}
			}
		}

		private bool PossuiRepSelecionado()
		{
			// Counts selected REPs found in the bound list, not the raw size of selecaoReps.
			return GetSelectedReps().Count() > 0;
		}
	}
}
