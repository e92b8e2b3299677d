namespace PNRep {
	partial class MainForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.wkGrid = new WK.Windows.Forms.WKGrid();
			this.codigoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.descricaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.numeroFabricacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.exibirConfigurarListaMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirConfigurarListaPlaceHolderMenuItem = new System.Windows.Forms.MenuItem();
			this.horzSplitter = new WK.Windows.Forms.WKSplitter();
			this.radarToolBar = new WK.Radar.Windows.RadarToolBar();
			this.radarCommandList = new WK.Radar.Windows.RadarCommandList(this.components);
			this.radarStatusBar = new WK.Radar.Windows.RadarStatusBar();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelarButton = new System.Windows.Forms.Button();
			this.acaoLabel = new System.Windows.Forms.Label();
			this.arquivoMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoAbrirEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoFecharEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.separator2MenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoSairMenuItem = new System.Windows.Forms.MenuItem();
			this.editarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarRecortarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarCopiarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarColarMenuItem = new System.Windows.Forms.MenuItem();
			this.separator3MenuItem = new System.Windows.Forms.MenuItem();
			this.editarIncluirMenuItem = new System.Windows.Forms.MenuItem();
			this.editarLimparMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirBarraFerramentasMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirBarraStatusMenuItem = new System.Windows.Forms.MenuItem();
			this.separadorMenuItem4 = new System.Windows.Forms.MenuItem();
			this.exibirAtualizarMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.ajudaMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaAjudaRadarMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaConteudoIndiceMenuItem = new System.Windows.Forms.MenuItem();
			this.separator5MenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaSobreMenuItem = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.codigoTextBox = new WK.Windows.Forms.WKTextBox();
			this.novoCodigoTextBox = new WK.Windows.Forms.WKTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.descricaoTextBox = new WK.Windows.Forms.WKTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numeroFabricacaoTextBox = new WK.Radar.Windows.MascaraTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.integracaoGroupBox = new System.Windows.Forms.GroupBox();
			this.portaTextBox = new WK.Windows.Forms.WKTextBox();
			this.ipTextBox = new WK.Windows.Forms.WKTextBox();
			this.portaLabel = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.testarComunicacaoButton = new System.Windows.Forms.Button();
			this.filialLabel = new System.Windows.Forms.Label();
			this.filialTextBox = new WK.Radar.Windows.FilialTextBox();
			this.filialDescricaoLabel = new System.Windows.Forms.Label();
			this.tipoIntegracaoRepComboBox = new WK.Radar.Ponto.Windows.TipoIntegracaoRepComboBox();
			this.dataPanel = new System.Windows.Forms.Panel();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.formDataBinder = new WK.Windows.Forms.FormDataBinder();
			this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
			this.codigoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
			this.codigoZeroNumericValidator = new WK.Windows.Forms.Validators.NumericValidator();
			this.novoCodigoCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.descricaoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
			this.numeroFabricacaoCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.filialRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
			this.LeitoresCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.IpCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.PortaCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
			this.integracaoGroupBox.SuspendLayout();
			this.dataPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// wkGrid
			// 
			this.formDataBinder.SetBindActions(this.wkGrid, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.wkGrid, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.wkGrid, null);
			this.wkGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.codigoGridColumn,
            this.descricaoGridColumn,
            this.numeroFabricacaoGridColumn});
			this.radarCommandList.SetCommand(this.wkGrid, null);
			this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.wkGrid.Location = new System.Drawing.Point(0, 27);
			this.wkGrid.Name = "wkGrid";
			this.wkGrid.Size = new System.Drawing.Size(986, 128);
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
			this.numeroFabricacaoGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			this.numeroFabricacaoGridColumn.MappingName = null;
			this.numeroFabricacaoGridColumn.Text = "Número Fabricação";
			// 
			// exibirConfigurarListaMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaMenuItem, null);
			this.exibirConfigurarListaMenuItem.Index = 5;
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
			this.formDataBinder.SetBindActions(this.horzSplitter, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.horzSplitter, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.horzSplitter, null);
			this.radarCommandList.SetCommand(this.horzSplitter, null);
			this.horzSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.horzSplitter.Location = new System.Drawing.Point(0, 155);
			this.horzSplitter.Name = "horzSplitter";
			this.horzSplitter.Size = new System.Drawing.Size(986, 3);
			this.horzSplitter.TabIndex = 3;
			this.horzSplitter.TabStop = false;
			// 
			// radarToolBar
			// 
			this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.formDataBinder.SetBindActions(this.radarToolBar, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.radarToolBar, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.radarToolBar, null);
			this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
			this.radarToolBar.DropDownArrows = true;
			this.radarToolBar.Location = new System.Drawing.Point(0, 0);
			this.radarToolBar.Name = "radarToolBar";
			this.radarToolBar.RadarCommandList = this.radarCommandList;
			this.radarToolBar.ShowToolTips = true;
			this.radarToolBar.Size = new System.Drawing.Size(986, 27);
			this.radarToolBar.TabIndex = 0;
			this.radarCommandList.StatusBar = this.radarStatusBar;
			this.radarCommandList.ToolBar = this.radarToolBar;
			// 
			// radarStatusBar
			// 
			this.formDataBinder.SetBindActions(this.radarStatusBar, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.radarStatusBar, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.radarStatusBar, null);
			this.radarCommandList.SetCommand(this.radarStatusBar, null);
			this.radarStatusBar.ExibirFiltro = false;
			this.radarStatusBar.Location = new System.Drawing.Point(0, 630);
			this.radarStatusBar.Name = "radarStatusBar";
			this.radarStatusBar.ShowPanels = true;
			this.radarStatusBar.Size = new System.Drawing.Size(986, 22);
			this.radarStatusBar.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.okButton, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.okButton, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.okButton, null);
			this.radarCommandList.SetCommand(this.okButton, null);
			this.okButton.Location = new System.Drawing.Point(809, 441);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 17;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelarButton
			// 
			this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.cancelarButton, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.cancelarButton, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.cancelarButton, null);
			this.cancelarButton.CausesValidation = false;
			this.radarCommandList.SetCommand(this.cancelarButton, null);
			this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelarButton.Location = new System.Drawing.Point(889, 441);
			this.cancelarButton.Name = "cancelarButton";
			this.cancelarButton.Size = new System.Drawing.Size(75, 23);
			this.cancelarButton.TabIndex = 18;
			this.cancelarButton.Text = "Cancelar";
			this.cancelarButton.Click += new System.EventHandler(this.OnSair);
			// 
			// acaoLabel
			// 
			this.formDataBinder.SetBindActions(this.acaoLabel, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.acaoLabel, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.acaoLabel, null);
			this.radarCommandList.SetCommand(this.acaoLabel, null);
			this.acaoLabel.Location = new System.Drawing.Point(12, 8);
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
			// separator2MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator2MenuItem, null);
			this.separator2MenuItem.Index = 2;
			this.separator2MenuItem.Text = "-";
			// 
			// arquivoSairMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
			this.arquivoSairMenuItem.Index = 3;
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
			// editarLimparMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarLimparMenuItem, null);
			this.editarLimparMenuItem.Index = 5;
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
			// label1
			// 
			this.label1.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label1, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.label1, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.label1, null);
			this.radarCommandList.SetCommand(this.label1, null);
			this.label1.Location = new System.Drawing.Point(12, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Código:";
			// 
			// codigoTextBox
			// 
			this.formDataBinder.SetBindActions(this.codigoTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.codigoTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.codigoTextBox, "Codigo");
			this.radarCommandList.SetCommand(this.codigoTextBox, null);
			this.codigoTextBox.Location = new System.Drawing.Point(142, 31);
			this.codigoTextBox.MaxLength = 4;
			this.codigoTextBox.Name = "codigoTextBox";
			this.codigoTextBox.Numerico = true;
			this.codigoTextBox.Size = new System.Drawing.Size(56, 20);
			this.codigoTextBox.TabIndex = 2;
			this.codigoTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.codigoTextBox_Validating);
			// 
			// novoCodigoTextBox
			// 
			this.formDataBinder.SetBindActions(this.novoCodigoTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.novoCodigoTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.novoCodigoTextBox, "Codigo");
			this.radarCommandList.SetCommand(this.novoCodigoTextBox, null);
			this.novoCodigoTextBox.Location = new System.Drawing.Point(305, 31);
			this.novoCodigoTextBox.MaxLength = 4;
			this.novoCodigoTextBox.Name = "novoCodigoTextBox";
			this.novoCodigoTextBox.Numerico = true;
			this.novoCodigoTextBox.Size = new System.Drawing.Size(56, 20);
			this.novoCodigoTextBox.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label2, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.label2, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.label2, null);
			this.radarCommandList.SetCommand(this.label2, null);
			this.label2.Location = new System.Drawing.Point(210, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Novo Código:";
			// 
			// descricaoTextBox
			// 
			this.descricaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.descricaoTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.descricaoTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.descricaoTextBox, "Descricao");
			this.radarCommandList.SetCommand(this.descricaoTextBox, null);
			this.descricaoTextBox.Location = new System.Drawing.Point(142, 57);
			this.descricaoTextBox.Name = "descricaoTextBox";
			this.descricaoTextBox.Size = new System.Drawing.Size(828, 20);
			this.descricaoTextBox.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label3, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.label3, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.label3, null);
			this.radarCommandList.SetCommand(this.label3, null);
			this.label3.Location = new System.Drawing.Point(12, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Descrição:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label4, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.label4, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.label4, null);
			this.radarCommandList.SetCommand(this.label4, null);
			this.label4.Location = new System.Drawing.Point(12, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(103, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Número Fabricação:";
			// 
			// numeroFabricacaoTextBox
			// 
			this.formDataBinder.SetBindActions(this.numeroFabricacaoTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.numeroFabricacaoTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.numeroFabricacaoTextBox, "");
			this.radarCommandList.SetCommand(this.numeroFabricacaoTextBox, null);
			this.numeroFabricacaoTextBox.Location = new System.Drawing.Point(142, 83);
			this.numeroFabricacaoTextBox.Mascara = "#################";
			this.numeroFabricacaoTextBox.MaxLength = 17;
			this.numeroFabricacaoTextBox.MensagemErro = null;
			this.numeroFabricacaoTextBox.MostrarMascaraSempre = true;
			this.numeroFabricacaoTextBox.Name = "numeroFabricacaoTextBox";
			this.numeroFabricacaoTextBox.Size = new System.Drawing.Size(140, 20);
			this.numeroFabricacaoTextBox.TabIndex = 8;
			this.numeroFabricacaoTextBox.TextoNaoFormatado = "";
			this.numeroFabricacaoTextBox.TipoDigito = WK.Radar.Windows.TipoDigito.Numerico;
			this.numeroFabricacaoTextBox.ValidaZero = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label5, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.label5, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.label5, null);
			this.radarCommandList.SetCommand(this.label5, null);
			this.label5.Location = new System.Drawing.Point(12, 139);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(85, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Tipo Integração:";
			// 
			// integracaoGroupBox
			// 
			this.integracaoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.integracaoGroupBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.integracaoGroupBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.integracaoGroupBox, null);
			this.radarCommandList.SetCommand(this.integracaoGroupBox, null);
			this.integracaoGroupBox.Controls.Add(this.portaTextBox);
			this.integracaoGroupBox.Controls.Add(this.ipTextBox);
			this.integracaoGroupBox.Controls.Add(this.portaLabel);
			this.integracaoGroupBox.Controls.Add(this.label8);
			this.integracaoGroupBox.Controls.Add(this.testarComunicacaoButton);
			this.integracaoGroupBox.Location = new System.Drawing.Point(15, 163);
			this.integracaoGroupBox.Name = "integracaoGroupBox";
			this.integracaoGroupBox.Size = new System.Drawing.Size(967, 135);
			this.integracaoGroupBox.TabIndex = 14;
			this.integracaoGroupBox.TabStop = false;
			this.integracaoGroupBox.Text = "Configurações Integração";
			this.integracaoGroupBox.Visible = false;
			// 
			// portaTextBox
			// 
			this.formDataBinder.SetBindActions(this.portaTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.portaTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.portaTextBox, "PortaIntegracao");
			this.radarCommandList.SetCommand(this.portaTextBox, null);
			this.portaTextBox.Location = new System.Drawing.Point(53, 45);
			this.portaTextBox.Name = "portaTextBox";
			this.portaTextBox.Numerico = true;
			this.portaTextBox.Size = new System.Drawing.Size(94, 20);
			this.portaTextBox.TabIndex = 3;
			this.portaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ipTextBox
			// 
			this.formDataBinder.SetBindActions(this.ipTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.ipTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.ipTextBox, "IpIntegracao");
			this.radarCommandList.SetCommand(this.ipTextBox, null);
			this.ipTextBox.Location = new System.Drawing.Point(53, 19);
			this.ipTextBox.Name = "ipTextBox";
			this.ipTextBox.Size = new System.Drawing.Size(94, 20);
			this.ipTextBox.TabIndex = 1;
			// 
			// portaLabel
			// 
			this.portaLabel.AutoSize = true;
			this.formDataBinder.SetBindActions(this.portaLabel, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.portaLabel, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.portaLabel, null);
			this.radarCommandList.SetCommand(this.portaLabel, null);
			this.portaLabel.Location = new System.Drawing.Point(6, 48);
			this.portaLabel.Name = "portaLabel";
			this.portaLabel.Size = new System.Drawing.Size(35, 13);
			this.portaLabel.TabIndex = 2;
			this.portaLabel.Text = "Porta:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.formDataBinder.SetBindActions(this.label8, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.label8, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.label8, null);
			this.radarCommandList.SetCommand(this.label8, null);
			this.label8.Location = new System.Drawing.Point(6, 22);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(20, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "IP:";
			// 
			// testarComunicacaoButton
			// 
			this.formDataBinder.SetBindActions(this.testarComunicacaoButton, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.testarComunicacaoButton, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.testarComunicacaoButton, null);
			this.radarCommandList.SetCommand(this.testarComunicacaoButton, null);
			this.testarComunicacaoButton.Location = new System.Drawing.Point(9, 103);
			this.testarComunicacaoButton.Name = "testarComunicacaoButton";
			this.testarComunicacaoButton.Size = new System.Drawing.Size(140, 23);
			this.testarComunicacaoButton.TabIndex = 6;
			this.testarComunicacaoButton.Text = "Testar Comunicação";
			this.testarComunicacaoButton.UseVisualStyleBackColor = true;
			this.testarComunicacaoButton.Click += new System.EventHandler(this.testarComunicacaoButton_Click);
			// 
			// filialLabel
			// 
			this.filialLabel.AutoSize = true;
			this.formDataBinder.SetBindActions(this.filialLabel, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.filialLabel, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.filialLabel, null);
			this.radarCommandList.SetCommand(this.filialLabel, null);
			this.filialLabel.Location = new System.Drawing.Point(12, 113);
			this.filialLabel.Name = "filialLabel";
			this.filialLabel.Size = new System.Drawing.Size(30, 13);
			this.filialLabel.TabIndex = 9;
			this.filialLabel.Text = "Filial:";
			// 
			// filialTextBox
			// 
			this.formDataBinder.SetBindActions(this.filialTextBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.filialTextBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.filialTextBox, "IdFilial");
			this.radarCommandList.SetCommand(this.filialTextBox, null);
			this.filialTextBox.DescricaoLabel = this.filialDescricaoLabel;
			this.filialTextBox.GeneroMasculino = false;
			this.filialTextBox.Location = new System.Drawing.Point(142, 109);
			this.filialTextBox.Name = "filialTextBox";
			this.filialTextBox.Size = new System.Drawing.Size(80, 20);
			this.filialTextBox.TabIndex = 10;
			// 
			// filialDescricaoLabel
			// 
			this.filialDescricaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.formDataBinder.SetBindActions(this.filialDescricaoLabel, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.filialDescricaoLabel, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.filialDescricaoLabel, null);
			this.radarCommandList.SetCommand(this.filialDescricaoLabel, null);
			this.filialDescricaoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.filialDescricaoLabel.Location = new System.Drawing.Point(228, 112);
			this.filialDescricaoLabel.Name = "filialDescricaoLabel";
			this.filialDescricaoLabel.Size = new System.Drawing.Size(742, 13);
			this.filialDescricaoLabel.TabIndex = 11;
			// 
			// tipoIntegracaoRepComboBox
			// 
			this.tipoIntegracaoRepComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.tipoIntegracaoRepComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.formDataBinder.SetBindActions(this.tipoIntegracaoRepComboBox, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this.tipoIntegracaoRepComboBox, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this.tipoIntegracaoRepComboBox, "TipoIntegracao");
			this.radarCommandList.SetCommand(this.tipoIntegracaoRepComboBox, null);
			this.tipoIntegracaoRepComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipoIntegracaoRepComboBox.Filtro = new string[0];
			this.tipoIntegracaoRepComboBox.FormattingEnabled = true;
			this.tipoIntegracaoRepComboBox.Location = new System.Drawing.Point(142, 135);
			this.tipoIntegracaoRepComboBox.Name = "tipoIntegracaoRepComboBox";
			this.tipoIntegracaoRepComboBox.Size = new System.Drawing.Size(219, 21);
			this.tipoIntegracaoRepComboBox.Sorted = true;
			this.tipoIntegracaoRepComboBox.TabIndex = 13;
			this.tipoIntegracaoRepComboBox.SelectedIndexChanged += new System.EventHandler(this.tipoIntegracaoRepComboBox_SelectedIndexChanged);
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(480, 190);
			this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataPanel.Controls.Add(this.filialDescricaoLabel);
			this.dataPanel.Controls.Add(this.filialTextBox);
			this.dataPanel.Controls.Add(this.filialLabel);
			this.dataPanel.Controls.Add(this.integracaoGroupBox);
			this.dataPanel.Controls.Add(this.tipoIntegracaoRepComboBox);
			this.dataPanel.Controls.Add(this.label5);
			this.dataPanel.Controls.Add(this.label4);
			this.dataPanel.Controls.Add(this.label3);
			this.dataPanel.Controls.Add(this.numeroFabricacaoTextBox);
			this.dataPanel.Controls.Add(this.descricaoTextBox);
			this.dataPanel.Controls.Add(this.label2);
			this.dataPanel.Controls.Add(this.novoCodigoTextBox);
			this.dataPanel.Controls.Add(this.codigoTextBox);
			this.dataPanel.Controls.Add(this.label1);
			this.dataPanel.Controls.Add(this.acaoLabel);
			this.dataPanel.Controls.Add(this.cancelarButton);
			this.dataPanel.Controls.Add(this.okButton);
			this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataPanel.Location = new System.Drawing.Point(0, 158);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(986, 472);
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
            this.codigoRequiredFieldValidator,
            this.codigoZeroNumericValidator,
            this.novoCodigoCustomValidator,
            this.descricaoRequiredFieldValidator,
            this.numeroFabricacaoCustomValidator,
            this.filialRequiredFieldValidator,
            this.LeitoresCustomValidator,
            this.IpCustomValidator,
            this.PortaCustomValidator});
			// 
			// codigoRequiredFieldValidator
			// 
			this.codigoRequiredFieldValidator.ControlToValidate = this.codigoTextBox;
			this.codigoRequiredFieldValidator.CustomMessage = false;
			this.codigoRequiredFieldValidator.Enabled = true;
			this.codigoRequiredFieldValidator.ErrorMessage = "Campo \"Código\" deve ser informado.";
			// 
			// codigoZeroNumericValidator
			// 
			this.codigoZeroNumericValidator.ControlToValidate = this.codigoTextBox;
			this.codigoZeroNumericValidator.CustomMessage = false;
			this.codigoZeroNumericValidator.Enabled = true;
			this.codigoZeroNumericValidator.ErrorMessage = "Campo \"Código\" não pode ser 0 (zero).";
			this.codigoZeroNumericValidator.MaxValue = "";
			this.codigoZeroNumericValidator.MinValue = "1";
			this.codigoZeroNumericValidator.NumericDataType = WK.Windows.Forms.Validators.NumericDataType.Int32;
			// 
			// novoCodigoCustomValidator
			// 
			this.novoCodigoCustomValidator.ControlToValidate = this.novoCodigoTextBox;
			this.novoCodigoCustomValidator.CustomMessage = false;
			this.novoCodigoCustomValidator.Enabled = true;
			this.novoCodigoCustomValidator.ErrorMessage = "Este código de REP já existe.";
			this.novoCodigoCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.novoCodigoCustomValidator_CustomValidation);
			// 
			// descricaoRequiredFieldValidator
			// 
			this.descricaoRequiredFieldValidator.ControlToValidate = this.descricaoTextBox;
			this.descricaoRequiredFieldValidator.CustomMessage = false;
			this.descricaoRequiredFieldValidator.Enabled = true;
			this.descricaoRequiredFieldValidator.ErrorMessage = "Campo \"Descrição\" deve ser informado.";
			// 
			// numeroFabricacaoCustomValidator
			// 
			this.numeroFabricacaoCustomValidator.ControlToValidate = this.numeroFabricacaoTextBox;
			this.numeroFabricacaoCustomValidator.CustomMessage = false;
			this.numeroFabricacaoCustomValidator.Enabled = true;
			this.numeroFabricacaoCustomValidator.ErrorMessage = "Campo \"Número Fabricação\" deve ser informado.";
			this.numeroFabricacaoCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.numeroFabricacaoCustomValidator_CustomValidation);
			// 
			// filialRequiredFieldValidator
			// 
			this.filialRequiredFieldValidator.ControlToValidate = this.filialTextBox;
			this.filialRequiredFieldValidator.CustomMessage = false;
			this.filialRequiredFieldValidator.Enabled = true;
			this.filialRequiredFieldValidator.ErrorMessage = "A filial deve ser informada.";
			// 
			// LeitoresCustomValidator
			// 
			this.LeitoresCustomValidator.ControlToValidate = this.okButton;
			this.LeitoresCustomValidator.CustomMessage = false;
			this.LeitoresCustomValidator.Enabled = true;
			this.LeitoresCustomValidator.ErrorMessage = "É necessário verificar os leitores antes de gravar.";
			this.LeitoresCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.LeitoresCustomValidator_CustomValidation);
			// 
			// IpCustomValidator
			// 
			this.IpCustomValidator.ControlToValidate = this.ipTextBox;
			this.IpCustomValidator.CustomMessage = false;
			this.IpCustomValidator.Enabled = true;
			this.IpCustomValidator.ErrorMessage = "IP deve ter um formato válido.";
			this.IpCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.IpCustomValidator_CustomValidation);
			// 
			// PortaCustomValidator
			// 
			this.PortaCustomValidator.ControlToValidate = this.portaTextBox;
			this.PortaCustomValidator.CustomMessage = false;
			this.PortaCustomValidator.Enabled = true;
			this.PortaCustomValidator.ErrorMessage = "Porta não informada ou inválida.";
			this.PortaCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.PortaCustomValidator_CustomValidation);
			// 
			// MainForm
			// 
			this.AcceptButton = this.okButton;
			this.formDataBinder.SetBindActions(this, WK.Windows.Forms.DataBindActions.DataBind | WK.Windows.Forms.DataBindActions.Relationship);
			this.formDataBinder.SetBindFormat(this, WK.Windows.Forms.DataBindFormat.Default);
			this.formDataBinder.SetBindProperty(this, null);
			this.CancelButton = this.cancelarButton;
			this.ClientSize = new System.Drawing.Size(986, 652);
			this.radarCommandList.SetCommand(this, null);
			this.Controls.Add(this.dataPanel);
			this.Controls.Add(this.horzSplitter);
			this.Controls.Add(this.wkGrid);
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
			this.integracaoGroupBox.ResumeLayout(false);
			this.integracaoGroupBox.PerformLayout();
			this.dataPanel.ResumeLayout(false);
			this.dataPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private WK.Radar.Windows.RadarStatusBar radarStatusBar;
		private WK.Radar.Windows.RadarCommandList radarCommandList;
		private WK.Radar.Windows.RadarToolBar radarToolBar;
		private WK.Windows.Forms.WKGrid wkGrid;
		private WK.Windows.Forms.WKSplitter horzSplitter;
		private System.Windows.Forms.MenuItem exibirConfigurarListaPlaceHolderMenuItem;
		private System.Windows.Forms.MenuItem exibirConfigurarListaMenuItem;
		private System.Windows.Forms.Panel dataPanel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelarButton;
		private System.Windows.Forms.Label acaoLabel;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem arquivoMenuItem;
		private System.Windows.Forms.MenuItem arquivoAbrirEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoFecharEmpresaMenuItem;
		private System.Windows.Forms.MenuItem arquivoSairMenuItem;
		private System.Windows.Forms.MenuItem editarMenuItem;
		private System.Windows.Forms.MenuItem editarRecortarMenuItem;
		private System.Windows.Forms.MenuItem editarCopiarMenuItem;
		private System.Windows.Forms.MenuItem editarColarMenuItem;
		private System.Windows.Forms.MenuItem editarIncluirMenuItem;
		private System.Windows.Forms.MenuItem exibirMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraStatusMenuItem;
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
		private System.Windows.Forms.MenuItem editarLimparMenuItem;
		private System.Windows.Forms.MenuItem exibirBarraFerramentasMenuItem;


		internal RepRegistroEditor Editor { get { return (RepRegistroEditor)base.Editor; } }
		private WK.Windows.Forms.WKGridColumn codigoGridColumn;
		private WK.Windows.Forms.WKGridColumn descricaoGridColumn;
		private WK.Windows.Forms.WKTextBox codigoTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private WK.Windows.Forms.WKTextBox novoCodigoTextBox;
		private WK.Windows.Forms.WKTextBox descricaoTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private WK.Radar.Windows.MascaraTextBox numeroFabricacaoTextBox;
		private WK.Windows.Forms.Validators.RequiredFieldValidator codigoRequiredFieldValidator;
		private WK.Windows.Forms.Validators.NumericValidator codigoZeroNumericValidator;
		private WK.Windows.Forms.Validators.CustomValidator novoCodigoCustomValidator;
		private WK.Windows.Forms.Validators.RequiredFieldValidator descricaoRequiredFieldValidator;
		private WK.Windows.Forms.Validators.CustomValidator numeroFabricacaoCustomValidator;
		private WK.Windows.Forms.WKGridColumn numeroFabricacaoGridColumn;
		private WK.Radar.Ponto.Windows.TipoIntegracaoRepComboBox tipoIntegracaoRepComboBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox integracaoGroupBox;
		private System.Windows.Forms.Button testarComunicacaoButton;
		private WK.Windows.Forms.WKTextBox portaTextBox;
		private WK.Windows.Forms.WKTextBox ipTextBox;
		private System.Windows.Forms.Label portaLabel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label filialDescricaoLabel;
		private WK.Radar.Windows.FilialTextBox filialTextBox;
		private System.Windows.Forms.Label filialLabel;
		private WK.Windows.Forms.Validators.RequiredFieldValidator filialRequiredFieldValidator;

		private readonly WK.Radar.Ponto.Windows.RepTrilobitUserControl repTrilobitUserControl = new WK.Radar.Ponto.Windows.RepTrilobitUserControl();
		private readonly WK.Radar.Ponto.Windows.RepDigiconUserControl repDigiconUserControl = new WK.Radar.Ponto.Windows.RepDigiconUserControl();
		private WK.Windows.Forms.Validators.CustomValidator LeitoresCustomValidator;
		private WK.Windows.Forms.Validators.CustomValidator PortaCustomValidator;
		private WK.Windows.Forms.Validators.CustomValidator IpCustomValidator;
	}
}
