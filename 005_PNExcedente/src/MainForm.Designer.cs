#pragma warning disable 1591
namespace PNExcedente
{
	partial class MainForm
	{
		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código gerado pelo Windows Form Designer

		/// <summary>
		/// Método necessário para suporte ao designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.excedentesGrid = new WK.Windows.Forms.WKGrid();
			this.codigoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.descricaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.tipoExcedenteColumn = new WK.Windows.Forms.WKGridColumn();
			this.diasGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.inicioVigenciaGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.terminoVigenciaGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.exibirConfigurarListaMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirConfigurarListaPlaceHolderMenuItem = new System.Windows.Forms.MenuItem();
			this.horzSplitter = new WK.Windows.Forms.WKSplitter();
			this.radarToolBar = new WK.Radar.Windows.RadarToolBar();
			this.radarCommandList = new WK.Radar.Windows.RadarCommandList(this.components);
			this.importarCommand = new WK.Windows.Forms.Command(this.components);
			this.exportarCommand = new WK.Windows.Forms.Command(this.components);
			this.radarStatusBar = new WK.Radar.Windows.RadarStatusBar();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelarButton = new System.Windows.Forms.Button();
			this.acaoLabel = new System.Windows.Forms.Label();
			this.arquivoMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoAbrirEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoFecharEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.importarMenuItem = new System.Windows.Forms.MenuItem();
			this.exportarMenuItem = new System.Windows.Forms.MenuItem();
			this.separator1MenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoImprimirMenuItem = new System.Windows.Forms.MenuItem();
			this.separator2MenuItem = new System.Windows.Forms.MenuItem();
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
			this.separadorMenuItem4 = new System.Windows.Forms.MenuItem();
			this.exibirLocalizarMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirAtualizarMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.exibirFiltroMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaAjudaRadarMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaConteudoIndiceMenuItem = new System.Windows.Forms.MenuItem();
			this.separator5MenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaSobreMenuItem = new System.Windows.Forms.MenuItem();
			this.intervalosGroupBox = new System.Windows.Forms.GroupBox();
			this.intervalosUserControl = new PNExcedente.IntervalosUserControl();
			this.incidenciasGroupBox = new System.Windows.Forms.GroupBox();
			this.incidenciasExcedenteUserControl = new PNExcedente.IncidenciasExcedenteUserControl();
			this.label1 = new System.Windows.Forms.Label();
			this.codigoTextBox = new WK.Windows.Forms.WKTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tipoExcedenteComboBox = new WK.Windows.TipoExcedenteComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.descricaoTextBox = new WK.Windows.Forms.WKTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.terminoVigenciaTextBox = new WK.Windows.Forms.DataTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.inicioVigenciaTextBox = new WK.Windows.Forms.DataTextBox();
			this.novoCodigoTextBox = new WK.Windows.Forms.WKTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tipoDiaEscalaCheckableTextBox = new WK.Windows.TipoDiaEscalaCheckableTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.dataPanel = new System.Windows.Forms.Panel();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.formDataBinder = new WK.Windows.Forms.FormDataBinder();
			this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
			this.codigocustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.descricaoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
			this.tipoCompareValidator = new WK.Windows.Forms.Validators.CompareValidator();
			this.inicioVigenciaRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
			this.terminoVigenciaCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			((System.ComponentModel.ISupportInitialize)(this.excedentesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
			this.intervalosGroupBox.SuspendLayout();
			this.incidenciasGroupBox.SuspendLayout();
			this.dataPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// excedentesGrid
			// 
			this.formDataBinder.SetBindActions(this.excedentesGrid, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.excedentesGrid, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.excedentesGrid, "");
			this.excedentesGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.codigoGridColumn,
            this.descricaoGridColumn,
            this.tipoExcedenteColumn,
            this.diasGridColumn,
            this.inicioVigenciaGridColumn,
            this.terminoVigenciaGridColumn});
			this.radarCommandList.SetCommand(this.excedentesGrid, null);
			this.excedentesGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.excedentesGrid.Location = new System.Drawing.Point(0, 27);
			this.excedentesGrid.Name = "excedentesGrid";
			this.excedentesGrid.Size = new System.Drawing.Size(705, 128);
			this.excedentesGrid.TabIndex = 1;
			this.excedentesGrid.TabStop = false;
			this.excedentesGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.excedentesGrid_LoadCellStyle);
			// 
			// codigoGridColumn
			// 
			this.codigoGridColumn.MappingName = "Codigo";
			this.codigoGridColumn.Text = "Código";
			// 
			// descricaoGridColumn
			// 
			this.descricaoGridColumn.DefaultWidth = 300;
			this.descricaoGridColumn.MappingName = "Descricao";
			this.descricaoGridColumn.Text = "Descrição";
			// 
			// tipoExcedenteColumn
			// 
			this.tipoExcedenteColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.tipoExcedenteColumn.MappingName = "TipoExcedente";
			this.tipoExcedenteColumn.Text = "Tipo";
			// 
			// diasGridColumn
			// 
			this.diasGridColumn.DefaultWidth = 130;
			this.diasGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.diasGridColumn.MappingName = null;
			this.diasGridColumn.Text = "Dias";
			// 
			// inicioVigenciaGridColumn
			// 
			this.inicioVigenciaGridColumn.DefaultWidth = 130;
			this.inicioVigenciaGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.inicioVigenciaGridColumn.MappingName = "InicioVigencia";
			this.inicioVigenciaGridColumn.Text = "Início Vigência";
			// 
			// terminoVigenciaGridColumn
			// 
			this.terminoVigenciaGridColumn.DefaultWidth = 130;
			this.terminoVigenciaGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.terminoVigenciaGridColumn.MappingName = "TerminoVigencia";
			this.terminoVigenciaGridColumn.Text = "Término Vigência";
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
			this.formDataBinder.SetBindActions(this.horzSplitter, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.horzSplitter, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.horzSplitter, null);
			this.radarCommandList.SetCommand(this.horzSplitter, null);
			this.horzSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.horzSplitter.Location = new System.Drawing.Point(0, 155);
			this.horzSplitter.Name = "horzSplitter";
			this.horzSplitter.Size = new System.Drawing.Size(705, 3);
			this.horzSplitter.TabIndex = 3;
			this.horzSplitter.TabStop = false;
			// 
			// radarToolBar
			// 
			this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.formDataBinder.SetBindActions(this.radarToolBar, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.radarToolBar, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.radarToolBar, null);
			this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
			this.radarToolBar.DropDownArrows = true;
			this.radarToolBar.Location = new System.Drawing.Point(0, 0);
			this.radarToolBar.Name = "radarToolBar";
			this.radarToolBar.RadarCommandList = this.radarCommandList;
			this.radarToolBar.ShowToolTips = true;
			this.radarToolBar.Size = new System.Drawing.Size(705, 27);
			this.radarToolBar.TabIndex = 0;
			// 
			// radarCommandList
			// 
			this.radarCommandList.Commands.AddRange(new WK.Windows.Forms.Command[] {
            this.importarCommand,
            this.exportarCommand});
			this.radarCommandList.StatusBar = this.radarStatusBar;
			this.radarCommandList.ToolBar = this.radarToolBar;
			// 
			// importarCommand
			// 
			this.importarCommand.Description = "Importar Horas Extras Diferenciadas";
			this.importarCommand.UpdateOnly = false;
			this.importarCommand.CommandExecute += new System.EventHandler(this.importarCommand_CommandExecute);
			// 
			// exportarCommand
			// 
			this.exportarCommand.Description = "Exportar Horas Extras Diferenciadas";
			this.exportarCommand.UpdateOnly = false;
			this.exportarCommand.CommandExecute += new System.EventHandler(this.exportarCommand_CommandExecute);
			// 
			// radarStatusBar
			// 
			this.formDataBinder.SetBindActions(this.radarStatusBar, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.radarStatusBar, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.radarStatusBar, null);
			this.radarCommandList.SetCommand(this.radarStatusBar, null);
			this.radarStatusBar.ExibirFiltro = false;
			this.radarStatusBar.Location = new System.Drawing.Point(0, 722);
			this.radarStatusBar.Name = "radarStatusBar";
			this.radarStatusBar.ShowPanels = true;
			this.radarStatusBar.Size = new System.Drawing.Size(705, 21);
			this.radarStatusBar.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.okButton, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.okButton, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.okButton, null);
			this.radarCommandList.SetCommand(this.okButton, null);
			this.okButton.Location = new System.Drawing.Point(535, 534);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 18;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelarButton
			// 
			this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.cancelarButton, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.cancelarButton, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.cancelarButton, null);
			this.cancelarButton.CausesValidation = false;
			this.radarCommandList.SetCommand(this.cancelarButton, null);
			this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelarButton.Location = new System.Drawing.Point(616, 534);
			this.cancelarButton.Name = "cancelarButton";
			this.cancelarButton.Size = new System.Drawing.Size(75, 23);
			this.cancelarButton.TabIndex = 19;
			this.cancelarButton.Text = "Cancelar";
			this.cancelarButton.Click += new System.EventHandler(this.OnSair);
			// 
			// acaoLabel
			// 
			this.formDataBinder.SetBindActions(this.acaoLabel, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.acaoLabel, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.acaoLabel, null);
			this.radarCommandList.SetCommand(this.acaoLabel, null);
			this.acaoLabel.Location = new System.Drawing.Point(10, 11);
			this.acaoLabel.Name = "acaoLabel";
			this.acaoLabel.Size = new System.Drawing.Size(248, 16);
			this.acaoLabel.TabIndex = 0;
			this.acaoLabel.Text = "Inclusão";
			// 
			// arquivoMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoMenuItem, null);
			this.arquivoMenuItem.Index = 0;
			this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoAbrirEmpresaMenuItem,
            this.arquivoFecharEmpresaMenuItem,
            this.menuItem4,
            this.importarMenuItem,
            this.exportarMenuItem,
            this.separator1MenuItem,
            this.arquivoImprimirMenuItem,
            this.separator2MenuItem,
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
			// menuItem4
			// 
			this.radarCommandList.SetCommand(this.menuItem4, null);
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// importarMenuItem
			// 
			this.radarCommandList.SetCommand(this.importarMenuItem, this.importarCommand);
			this.importarMenuItem.Index = 3;
			this.importarMenuItem.Text = "I&mportar...";
			// 
			// exportarMenuItem
			// 
			this.radarCommandList.SetCommand(this.exportarMenuItem, this.exportarCommand);
			this.exportarMenuItem.Index = 4;
			this.exportarMenuItem.Text = "&Exportar...";
			// 
			// separator1MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator1MenuItem, null);
			this.separator1MenuItem.Index = 5;
			this.separator1MenuItem.Text = "-";
			// 
			// arquivoImprimirMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoImprimirMenuItem, null);
			this.arquivoImprimirMenuItem.Index = 6;
			this.arquivoImprimirMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.arquivoImprimirMenuItem.Text = "&Imprimir...";
			// 
			// separator2MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator2MenuItem, null);
			this.separator2MenuItem.Index = 7;
			this.separator2MenuItem.Text = "-";
			// 
			// arquivoSairMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
			this.arquivoSairMenuItem.Index = 8;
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
            this.separadorMenuItem4,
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
			// separadorMenuItem4
			// 
			this.radarCommandList.SetCommand(this.separadorMenuItem4, null);
			this.separadorMenuItem4.Index = 2;
			this.separadorMenuItem4.Text = "-";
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
			this.exibirFiltroMenuItem.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.exibirFiltroMenuItem.Text = "F&iltro...";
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
			// intervalosGroupBox
			// 
			this.intervalosGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.intervalosGroupBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.intervalosGroupBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.intervalosGroupBox, null);
			this.radarCommandList.SetCommand(this.intervalosGroupBox, null);
			this.intervalosGroupBox.Controls.Add(this.intervalosUserControl);
			this.intervalosGroupBox.Location = new System.Drawing.Point(13, 161);
			this.intervalosGroupBox.MinimumSize = new System.Drawing.Size(100, 199);
			this.intervalosGroupBox.Name = "intervalosGroupBox";
			this.intervalosGroupBox.Size = new System.Drawing.Size(678, 210);
			this.intervalosGroupBox.TabIndex = 16;
			this.intervalosGroupBox.TabStop = false;
			this.intervalosGroupBox.Text = "Intervalos";
			// 
			// intervalosUserControl
			// 
			this.formDataBinder.SetBindActions(this.intervalosUserControl, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.intervalosUserControl, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.intervalosUserControl, null);
			this.radarCommandList.SetCommand(this.intervalosUserControl, null);
			this.intervalosUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.intervalosUserControl.Location = new System.Drawing.Point(3, 16);
			this.intervalosUserControl.Name = "intervalosUserControl";
			this.intervalosUserControl.Size = new System.Drawing.Size(672, 191);
			this.intervalosUserControl.TabIndex = 0;
			// 
			// incidenciasGroupBox
			// 
			this.incidenciasGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.incidenciasGroupBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.incidenciasGroupBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.incidenciasGroupBox, null);
			this.radarCommandList.SetCommand(this.incidenciasGroupBox, null);
			this.incidenciasGroupBox.Controls.Add(this.incidenciasExcedenteUserControl);
			this.incidenciasGroupBox.Location = new System.Drawing.Point(13, 374);
			this.incidenciasGroupBox.MinimumSize = new System.Drawing.Size(300, 100);
			this.incidenciasGroupBox.Name = "incidenciasGroupBox";
			this.incidenciasGroupBox.Size = new System.Drawing.Size(678, 154);
			this.incidenciasGroupBox.TabIndex = 17;
			this.incidenciasGroupBox.TabStop = false;
			this.incidenciasGroupBox.Text = "Incidências";
			// 
			// incidenciasExcedenteUserControl
			// 
			this.formDataBinder.SetBindActions(this.incidenciasExcedenteUserControl, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.incidenciasExcedenteUserControl, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.incidenciasExcedenteUserControl, null);
			this.radarCommandList.SetCommand(this.incidenciasExcedenteUserControl, null);
			this.incidenciasExcedenteUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.incidenciasExcedenteUserControl.Location = new System.Drawing.Point(3, 16);
			this.incidenciasExcedenteUserControl.Name = "incidenciasExcedenteUserControl";
			this.incidenciasExcedenteUserControl.Size = new System.Drawing.Size(672, 135);
			this.incidenciasExcedenteUserControl.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label1, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label1, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label1, null);
			this.radarCommandList.SetCommand(this.label1, null);
			this.label1.Location = new System.Drawing.Point(10, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Código:";
			// 
			// codigoTextBox
			// 
			this.formDataBinder.SetBindActions(this.codigoTextBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.codigoTextBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.codigoTextBox, "Codigo");
			this.radarCommandList.SetCommand(this.codigoTextBox, null);
			this.codigoTextBox.Location = new System.Drawing.Point(175, 30);
			this.codigoTextBox.MaxLength = 4;
			this.codigoTextBox.Name = "codigoTextBox";
			this.codigoTextBox.Numerico = true;
			this.codigoTextBox.Size = new System.Drawing.Size(66, 20);
			this.codigoTextBox.TabIndex = 2;
			this.codigoTextBox.TextChanged += new System.EventHandler(this.codigoTextBox_TextChanged);
			this.codigoTextBox.Leave += new System.EventHandler(this.codigoTextBox_Leave);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label2, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label2, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label2, null);
			this.radarCommandList.SetCommand(this.label2, null);
			this.label2.Location = new System.Drawing.Point(10, 90);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Excedente:";
			// 
			// tipoExcedenteComboBox
			// 
			this.tipoExcedenteComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.tipoExcedenteComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.formDataBinder.SetBindActions(this.tipoExcedenteComboBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.tipoExcedenteComboBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.tipoExcedenteComboBox, "TipoExcedente");
			this.radarCommandList.SetCommand(this.tipoExcedenteComboBox, null);
			this.tipoExcedenteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipoExcedenteComboBox.Filtro = new string[0];
			this.tipoExcedenteComboBox.Location = new System.Drawing.Point(175, 82);
			this.tipoExcedenteComboBox.Name = "tipoExcedenteComboBox";
			this.tipoExcedenteComboBox.Size = new System.Drawing.Size(171, 21);
			this.tipoExcedenteComboBox.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label3, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label3, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label3, null);
			this.radarCommandList.SetCommand(this.label3, null);
			this.label3.Location = new System.Drawing.Point(10, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Descrição:";
			// 
			// descricaoTextBox
			// 
			this.descricaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descricaoTextBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.descricaoTextBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.descricaoTextBox, "Descricao");
			this.radarCommandList.SetCommand(this.descricaoTextBox, null);
			this.descricaoTextBox.Location = new System.Drawing.Point(175, 56);
			this.descricaoTextBox.Name = "descricaoTextBox";
			this.descricaoTextBox.Size = new System.Drawing.Size(516, 20);
			this.descricaoTextBox.TabIndex = 6;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label6, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label6, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label6, null);
			this.radarCommandList.SetCommand(this.label6, null);
			this.label6.Location = new System.Drawing.Point(10, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(51, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Vigência:";
			// 
			// terminoVigenciaTextBox
			// 
			this.formDataBinder.SetBindActions(this.terminoVigenciaTextBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.terminoVigenciaTextBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.terminoVigenciaTextBox, "TerminoVigencia");
			this.radarCommandList.SetCommand(this.terminoVigenciaTextBox, null);
			this.terminoVigenciaTextBox.Location = new System.Drawing.Point(276, 135);
			this.terminoVigenciaTextBox.Name = "terminoVigenciaTextBox";
			this.terminoVigenciaTextBox.Size = new System.Drawing.Size(70, 20);
			this.terminoVigenciaTextBox.TabIndex = 15;
			this.terminoVigenciaTextBox.Text = "00/0000";
			this.terminoVigenciaTextBox.Tipo = WK.Windows.Forms.TipoDataTextBox.MesAno;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label5, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label5, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label5, null);
			this.radarCommandList.SetCommand(this.label5, null);
			this.label5.Location = new System.Drawing.Point(254, 142);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(13, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "a";
			// 
			// inicioVigenciaTextBox
			// 
			this.formDataBinder.SetBindActions(this.inicioVigenciaTextBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.inicioVigenciaTextBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.inicioVigenciaTextBox, "InicioVigencia");
			this.radarCommandList.SetCommand(this.inicioVigenciaTextBox, null);
			this.inicioVigenciaTextBox.Location = new System.Drawing.Point(175, 135);
			this.inicioVigenciaTextBox.Name = "inicioVigenciaTextBox";
			this.inicioVigenciaTextBox.Size = new System.Drawing.Size(70, 20);
			this.inicioVigenciaTextBox.TabIndex = 13;
			this.inicioVigenciaTextBox.Text = "00/0000";
			this.inicioVigenciaTextBox.Tipo = WK.Windows.Forms.TipoDataTextBox.MesAno;
			// 
			// novoCodigoTextBox
			// 
			this.formDataBinder.SetBindActions(this.novoCodigoTextBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.novoCodigoTextBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.novoCodigoTextBox, null);
			this.radarCommandList.SetCommand(this.novoCodigoTextBox, null);
			this.novoCodigoTextBox.Location = new System.Drawing.Point(380, 30);
			this.novoCodigoTextBox.MaxLength = 4;
			this.novoCodigoTextBox.Name = "novoCodigoTextBox";
			this.novoCodigoTextBox.Numerico = true;
			this.novoCodigoTextBox.Size = new System.Drawing.Size(66, 20);
			this.novoCodigoTextBox.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label4, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label4, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label4, null);
			this.radarCommandList.SetCommand(this.label4, null);
			this.label4.Location = new System.Drawing.Point(274, 37);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Novo Código:";
			// 
			// tipoDiaEscalaCheckableTextBox
			// 
			this.tipoDiaEscalaCheckableTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.formDataBinder.SetBindActions(this.tipoDiaEscalaCheckableTextBox, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.tipoDiaEscalaCheckableTextBox, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.tipoDiaEscalaCheckableTextBox, "Dias");
			this.radarCommandList.SetCommand(this.tipoDiaEscalaCheckableTextBox, null);
			this.tipoDiaEscalaCheckableTextBox.Filtro = new string[] {
        "(Nenhum)"};
			this.tipoDiaEscalaCheckableTextBox.Location = new System.Drawing.Point(175, 109);
			this.tipoDiaEscalaCheckableTextBox.Name = "tipoDiaEscalaCheckableTextBox";
			this.tipoDiaEscalaCheckableTextBox.OrdenacaoAlfabetica = false;
			this.tipoDiaEscalaCheckableTextBox.RazaoTamanho = 1;
			this.tipoDiaEscalaCheckableTextBox.ReadOnly = true;
			this.tipoDiaEscalaCheckableTextBox.Size = new System.Drawing.Size(171, 20);
			this.tipoDiaEscalaCheckableTextBox.TabIndex = 10;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label7, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this.label7, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this.label7, null);
			this.radarCommandList.SetCommand(this.label7, null);
			this.label7.Location = new System.Drawing.Point(10, 116);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(31, 13);
			this.label7.TabIndex = 9;
			this.label7.Text = "Dias:";
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(692, 550);
			this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataPanel.Controls.Add(this.label7);
			this.dataPanel.Controls.Add(this.tipoDiaEscalaCheckableTextBox);
			this.dataPanel.Controls.Add(this.label4);
			this.dataPanel.Controls.Add(this.novoCodigoTextBox);
			this.dataPanel.Controls.Add(this.label6);
			this.dataPanel.Controls.Add(this.terminoVigenciaTextBox);
			this.dataPanel.Controls.Add(this.label5);
			this.dataPanel.Controls.Add(this.inicioVigenciaTextBox);
			this.dataPanel.Controls.Add(this.descricaoTextBox);
			this.dataPanel.Controls.Add(this.label3);
			this.dataPanel.Controls.Add(this.tipoExcedenteComboBox);
			this.dataPanel.Controls.Add(this.label2);
			this.dataPanel.Controls.Add(this.codigoTextBox);
			this.dataPanel.Controls.Add(this.label1);
			this.dataPanel.Controls.Add(this.incidenciasGroupBox);
			this.dataPanel.Controls.Add(this.intervalosGroupBox);
			this.dataPanel.Controls.Add(this.acaoLabel);
			this.dataPanel.Controls.Add(this.cancelarButton);
			this.dataPanel.Controls.Add(this.okButton);
			this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataPanel.Location = new System.Drawing.Point(0, 158);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(705, 564);
			this.dataPanel.TabIndex = 2;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoMenuItem,
            this.editarMenuItem,
            this.exibirMenuItem,
            this.ajudaMenuItem});
			// 
			// formValidator
			// 
			this.formValidator.Validators.AddRange(new WK.Windows.Forms.Validators.BaseValidator[] {
            this.codigocustomValidator,
            this.descricaoRequiredFieldValidator,
            this.tipoCompareValidator,
            this.inicioVigenciaRequiredFieldValidator,
            this.terminoVigenciaCustomValidator});
			// 
			// codigocustomValidator
			// 
			this.codigocustomValidator.ControlToValidate = this.codigoTextBox;
			this.codigocustomValidator.CustomMessage = false;
			this.codigocustomValidator.Enabled = true;
			this.codigocustomValidator.ErrorMessage = null;
			this.codigocustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.codigocustomValidator_CustomValidation);
			// 
			// descricaoRequiredFieldValidator
			// 
			this.descricaoRequiredFieldValidator.ControlToValidate = this.descricaoTextBox;
			this.descricaoRequiredFieldValidator.CustomMessage = false;
			this.descricaoRequiredFieldValidator.Enabled = true;
			this.descricaoRequiredFieldValidator.ErrorMessage = "A descrição deve ser informada.";
			// 
			// tipoCompareValidator
			// 
			this.tipoCompareValidator.ControlToValidate = this.tipoExcedenteComboBox;
			this.tipoCompareValidator.CustomMessage = false;
			this.tipoCompareValidator.Enabled = true;
			this.tipoCompareValidator.ErrorMessage = "O tipo deve ser informado";
			this.tipoCompareValidator.ValorComparacao = "(Nenhum)";
			// 
			// inicioVigenciaRequiredFieldValidator
			// 
			this.inicioVigenciaRequiredFieldValidator.ControlToValidate = this.inicioVigenciaTextBox;
			this.inicioVigenciaRequiredFieldValidator.CustomMessage = false;
			this.inicioVigenciaRequiredFieldValidator.Enabled = true;
			this.inicioVigenciaRequiredFieldValidator.ErrorMessage = "O início da vigência deve ser informado.";
			// 
			// terminoVigenciaCustomValidator
			// 
			this.terminoVigenciaCustomValidator.ControlToValidate = this.terminoVigenciaTextBox;
			this.terminoVigenciaCustomValidator.CustomMessage = false;
			this.terminoVigenciaCustomValidator.Enabled = true;
			this.terminoVigenciaCustomValidator.ErrorMessage = "";
			this.terminoVigenciaCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.terminoVigenciaCustomValidator_CustomValidation);
			// 
			// MainForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.formDataBinder.SetBindActions(this, WK.Windows.Forms.DataBindActions.DataSource);
			this.formDataBinder.SetBindFormat(this, WK.Windows.Forms.DataBindFormat.NoFormat);
			this.formDataBinder.SetBindProperty(this, null);
			this.CancelButton = this.cancelarButton;
			this.ClientSize = new System.Drawing.Size(705, 743);
			this.radarCommandList.SetCommand(this, null);
			this.Controls.Add(this.dataPanel);
			this.Controls.Add(this.horzSplitter);
			this.Controls.Add(this.excedentesGrid);
			this.Controls.Add(this.radarStatusBar);
			this.Controls.Add(this.radarToolBar);
			this.DataControlsParent = this.dataPanel;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(700, 744);
			this.Name = "MainForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.excedentesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
			this.intervalosGroupBox.ResumeLayout(false);
			this.incidenciasGroupBox.ResumeLayout(false);
			this.dataPanel.ResumeLayout(false);
			this.dataPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private WK.Radar.Windows.RadarStatusBar radarStatusBar;
		private WK.Radar.Windows.RadarCommandList radarCommandList;
		private WK.Radar.Windows.RadarToolBar radarToolBar;
		private WK.Windows.Forms.WKGrid excedentesGrid;
		private WK.Windows.Forms.WKSplitter horzSplitter;
		private System.Windows.Forms.MenuItem exibirConfigurarListaMenuItem;
		private System.Windows.Forms.MenuItem exibirConfigurarListaPlaceHolderMenuItem;
		private System.Windows.Forms.Panel dataPanel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelarButton;
		private System.Windows.Forms.Label acaoLabel;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem arquivoMenuItem;
		private System.Windows.Forms.MenuItem arquivoAbrirEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoFecharEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoImprimirMenuItem;
		private System.Windows.Forms.MenuItem arquivoSairMenuItem;
		private System.Windows.Forms.MenuItem editarMenuItem;
		private System.Windows.Forms.MenuItem editarRecortarMenuItem;
		private System.Windows.Forms.MenuItem editarCopiarMenuItem;
		private System.Windows.Forms.MenuItem editarColarMenuItem;
		private System.Windows.Forms.MenuItem editarIncluirMenuItem;
		private System.Windows.Forms.MenuItem exibirMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraFerramentasMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraStatusMenuItem;
		private System.Windows.Forms.MenuItem exibirFiltroMenuItem;
		private System.Windows.Forms.MenuItem separator1MenuItem;
		private System.Windows.Forms.MenuItem separator2MenuItem;
		private System.Windows.Forms.MenuItem separator3MenuItem;
		private System.Windows.Forms.MenuItem separadorMenuItem4;
		private System.Windows.Forms.MenuItem ajudaMenuItem;
		private System.Windows.Forms.MenuItem ajudaAjudaRadarMenuItem;
		private System.Windows.Forms.MenuItem ajudaConteudoIndiceMenuItem;
		private System.Windows.Forms.MenuItem separator5MenuItem;
		private System.Windows.Forms.MenuItem ajudaSobreMenuItem;
		private System.Windows.Forms.MenuItem exibirAtualizarMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private WK.Windows.Forms.FormDataBinder formDataBinder;
		private WK.Windows.Forms.Validators.FormValidator formValidator;
		private System.Windows.Forms.MenuItem editarExcluirMenuItem;
		private System.Windows.Forms.MenuItem editarLimparMenuItem;
		private System.Windows.Forms.MenuItem exibirLocalizarMenuItem;
		private WK.Windows.Forms.WKGridColumn codigoGridColumn;
		private WK.Windows.Forms.WKGridColumn descricaoGridColumn;
		private WK.Windows.Forms.WKGridColumn tipoExcedenteColumn;
		private IntervalosUserControl intervalosUserControl;
		private System.Windows.Forms.GroupBox intervalosGroupBox;
		private System.Windows.Forms.GroupBox incidenciasGroupBox;
		private IncidenciasExcedenteUserControl incidenciasExcedenteUserControl;
		private System.Windows.Forms.Label label1;
		private WK.Windows.Forms.WKTextBox codigoTextBox;
		private WK.Windows.TipoExcedenteComboBox tipoExcedenteComboBox;
		private System.Windows.Forms.Label label2;
		private WK.Windows.Forms.WKTextBox descricaoTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private WK.Windows.Forms.DataTextBox terminoVigenciaTextBox;
		private System.Windows.Forms.Label label5;
		private WK.Windows.Forms.DataTextBox inicioVigenciaTextBox;
		private System.Windows.Forms.Label label4;
		private WK.Windows.Forms.WKTextBox novoCodigoTextBox;
		private WK.Windows.Forms.Validators.CustomValidator codigocustomValidator;
		private WK.Windows.Forms.Validators.RequiredFieldValidator descricaoRequiredFieldValidator;
		private WK.Windows.Forms.Validators.RequiredFieldValidator inicioVigenciaRequiredFieldValidator;
		private WK.Windows.Forms.Validators.CompareValidator tipoCompareValidator;
		private WK.Windows.Forms.Validators.CustomValidator terminoVigenciaCustomValidator;
		private WK.Windows.TipoDiaEscalaCheckableTextBox tipoDiaEscalaCheckableTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem importarMenuItem;
		private System.Windows.Forms.MenuItem exportarMenuItem;
		private WK.Windows.Forms.Command importarCommand;
		private WK.Windows.Forms.Command exportarCommand;
		private WK.Windows.Forms.WKGridColumn inicioVigenciaGridColumn;
		private WK.Windows.Forms.WKGridColumn terminoVigenciaGridColumn;
		private WK.Windows.Forms.WKGridColumn diasGridColumn;
	}
}
#pragma warning restore 1591
