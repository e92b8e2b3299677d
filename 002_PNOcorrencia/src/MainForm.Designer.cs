using WK.Radar.Windows;
namespace PNOcorrencia
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ocorrenciasGrid = new WK.Windows.Forms.WKGrid();
            this.descricaoGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.dataInicioGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.dataFimGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.empregadosGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.motivoGridColumn = new WK.Windows.Forms.WKGridColumn();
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
            this.marcacoesGroupBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.marcacaoTextBox = new WK.Windows.Forms.HoraTextBox();
            this.marcacoesWkGrid = new WK.Windows.Forms.WKGrid();
            this.marcacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
            this.removerButton = new System.Windows.Forms.Button();
            this.alterarButton = new System.Windows.Forms.Button();
            this.adicionarButton = new System.Windows.Forms.Button();
            this.dataInicioOcorrenciaTextBox = new WK.Windows.Forms.DataTextBox();
            this.dataFimOcorrenciaTextBox = new WK.Windows.Forms.DataTextBox();
            this.historicoTextBox = new WK.Radar.Windows.HistoricoTextBox();
            this.historicoToolTipLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.funcionarioSelecaoTextBox = new WK.Radar.Windows.FuncionarioSelecaoTextBox();
            this.funcionariosToolTipLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.descricaoTextBox = new System.Windows.Forms.TextBox();
            this.dataPanel = new System.Windows.Forms.Panel();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
            this.funcionarioFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
            this.inicioFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
            this.fimFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
            this.historicoFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
            this.marcacoesItensEditor = new WK.Windows.Forms.ItensEditor();
            this.editarExcluirMenuItem = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ocorrenciasGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
            this.marcacoesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marcacoesWkGrid)).BeginInit();
            this.dataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocorrenciasGrid
            // 
            this.ocorrenciasGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.descricaoGridColumn,
            this.dataInicioGridColumn,
            this.dataFimGridColumn,
            this.empregadosGridColumn,
            this.motivoGridColumn});
            this.radarCommandList.SetCommand(this.ocorrenciasGrid, null);
            this.ocorrenciasGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.ocorrenciasGrid.Location = new System.Drawing.Point(0, 27);
            this.ocorrenciasGrid.Name = "ocorrenciasGrid";
            this.ocorrenciasGrid.Size = new System.Drawing.Size(986, 128);
            this.ocorrenciasGrid.TabIndex = 2;
            this.ocorrenciasGrid.TabStop = false;
            this.ocorrenciasGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.ocorrenciasGrid_LoadCellStyle);
            // 
            // descricaoGridColumn
            // 
            this.descricaoGridColumn.DefaultWidth = 250;
            this.descricaoGridColumn.MappingName = "Descricao";
            this.descricaoGridColumn.Text = "Descrição";
            // 
            // dataInicioGridColumn
            // 
            this.dataInicioGridColumn.DefaultWidth = 80;
            this.dataInicioGridColumn.MappingName = "DataInicio";
            this.dataInicioGridColumn.Text = "Início";
            // 
            // dataFimGridColumn
            // 
            this.dataFimGridColumn.DefaultWidth = 80;
            this.dataFimGridColumn.MappingName = "DataFim";
            this.dataFimGridColumn.Text = "Fim";
            // 
            // empregadosGridColumn
            // 
            this.empregadosGridColumn.DefaultWidth = 250;
            this.empregadosGridColumn.MappingName = null;
            this.empregadosGridColumn.Text = "Empregados";
            // 
            // motivoGridColumn
            // 
            this.motivoGridColumn.DefaultWidth = 150;
            this.motivoGridColumn.MappingName = null;
            this.motivoGridColumn.Text = "Motivo";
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
            this.radarCommandList.SetCommand(this.radarStatusBar, null);
            this.radarStatusBar.ExibirFiltro = false;
            this.radarStatusBar.Location = new System.Drawing.Point(0, 651);
            this.radarStatusBar.Name = "radarStatusBar";
            this.radarStatusBar.ShowPanels = true;
            this.radarStatusBar.Size = new System.Drawing.Size(986, 22);
            this.radarStatusBar.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radarCommandList.SetCommand(this.okButton, null);
            this.okButton.Location = new System.Drawing.Point(809, 462);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelarButton
            // 
            this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelarButton.CausesValidation = false;
            this.radarCommandList.SetCommand(this.cancelarButton, null);
            this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelarButton.Location = new System.Drawing.Point(889, 462);
            this.cancelarButton.Name = "cancelarButton";
            this.cancelarButton.Size = new System.Drawing.Size(75, 23);
            this.cancelarButton.TabIndex = 15;
            this.cancelarButton.Text = "Cancelar";
            this.cancelarButton.Click += new System.EventHandler(this.OnSair);
            // 
            // acaoLabel
            // 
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
            // marcacoesGroupBox
            // 
            this.marcacoesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radarCommandList.SetCommand(this.marcacoesGroupBox, null);
            this.marcacoesGroupBox.Controls.Add(this.label5);
            this.marcacoesGroupBox.Controls.Add(this.marcacaoTextBox);
            this.marcacoesGroupBox.Controls.Add(this.marcacoesWkGrid);
            this.marcacoesGroupBox.Controls.Add(this.removerButton);
            this.marcacoesGroupBox.Controls.Add(this.alterarButton);
            this.marcacoesGroupBox.Controls.Add(this.adicionarButton);
            this.marcacoesGroupBox.Location = new System.Drawing.Point(15, 189);
            this.marcacoesGroupBox.Name = "marcacoesGroupBox";
            this.marcacoesGroupBox.Size = new System.Drawing.Size(964, 225);
            this.marcacoesGroupBox.TabIndex = 13;
            this.marcacoesGroupBox.TabStop = false;
            this.marcacoesGroupBox.Text = "Marcações";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.radarCommandList.SetCommand(this.label5, null);
            this.label5.Location = new System.Drawing.Point(6, 194);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Marcação:";
            // 
            // marcacaoTextBox
            // 
            this.radarCommandList.SetCommand(this.marcacaoTextBox, null);
            this.marcacaoTextBox.Location = new System.Drawing.Point(75, 187);
            this.marcacaoTextBox.Mask = "00:00";
            this.marcacaoTextBox.Name = "marcacaoTextBox";
            this.marcacaoTextBox.PromptChar = '0';
            this.marcacaoTextBox.Size = new System.Drawing.Size(42, 20);
            this.marcacaoTextBox.TabIndex = 2;
            this.marcacaoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // marcacoesWkGrid
            // 
            this.marcacoesWkGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.marcacoesWkGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.marcacaoGridColumn});
            this.radarCommandList.SetCommand(this.marcacoesWkGrid, null);
            this.marcacoesWkGrid.Location = new System.Drawing.Point(6, 19);
            this.marcacoesWkGrid.Name = "marcacoesWkGrid";
            this.marcacoesWkGrid.Size = new System.Drawing.Size(952, 163);
            this.marcacoesWkGrid.TabIndex = 0;
            this.marcacoesWkGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.marcacoesWkGrid_LoadCellStyle);
            // 
            // marcacaoGridColumn
            // 
            this.marcacaoGridColumn.MappingName = null;
            this.marcacaoGridColumn.Text = "Marcação";
            // 
            // removerButton
            // 
            this.removerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radarCommandList.SetCommand(this.removerButton, null);
            this.removerButton.Location = new System.Drawing.Point(880, 196);
            this.removerButton.Name = "removerButton";
            this.removerButton.Size = new System.Drawing.Size(75, 23);
            this.removerButton.TabIndex = 5;
            this.removerButton.Text = "&Remover";
            this.removerButton.UseVisualStyleBackColor = true;
            // 
            // alterarButton
            // 
            this.alterarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radarCommandList.SetCommand(this.alterarButton, null);
            this.alterarButton.Location = new System.Drawing.Point(799, 196);
            this.alterarButton.Name = "alterarButton";
            this.alterarButton.Size = new System.Drawing.Size(75, 23);
            this.alterarButton.TabIndex = 4;
            this.alterarButton.Text = "A&lterar";
            this.alterarButton.UseVisualStyleBackColor = true;
            // 
            // adicionarButton
            // 
            this.adicionarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radarCommandList.SetCommand(this.adicionarButton, null);
            this.adicionarButton.Location = new System.Drawing.Point(718, 196);
            this.adicionarButton.Name = "adicionarButton";
            this.adicionarButton.Size = new System.Drawing.Size(75, 23);
            this.adicionarButton.TabIndex = 3;
            this.adicionarButton.Text = "&Adicionar";
            this.adicionarButton.UseVisualStyleBackColor = true;
            // 
            // dataInicioOcorrenciaTextBox
            // 
            this.radarCommandList.SetCommand(this.dataInicioOcorrenciaTextBox, null);
            this.dataInicioOcorrenciaTextBox.Location = new System.Drawing.Point(105, 97);
            this.dataInicioOcorrenciaTextBox.Name = "dataInicioOcorrenciaTextBox";
            this.dataInicioOcorrenciaTextBox.Size = new System.Drawing.Size(88, 20);
            this.dataInicioOcorrenciaTextBox.TabIndex = 7;
            this.dataInicioOcorrenciaTextBox.Text = "00/00/0000";
            // 
            // dataFimOcorrenciaTextBox
            // 
            this.radarCommandList.SetCommand(this.dataFimOcorrenciaTextBox, null);
            this.dataFimOcorrenciaTextBox.Location = new System.Drawing.Point(105, 123);
            this.dataFimOcorrenciaTextBox.Name = "dataFimOcorrenciaTextBox";
            this.dataFimOcorrenciaTextBox.Size = new System.Drawing.Size(88, 20);
            this.dataFimOcorrenciaTextBox.TabIndex = 9;
            this.dataFimOcorrenciaTextBox.Text = "00/00/0000";
            // 
            // historicoTextBox
            // 
            this.radarCommandList.SetCommand(this.historicoTextBox, null);
            this.historicoTextBox.DescricaoLabel = this.historicoToolTipLabel;
            this.historicoTextBox.GeneroMasculino = true;
            this.historicoTextBox.Location = new System.Drawing.Point(105, 149);
            this.historicoTextBox.MaxLength = 5;
            this.historicoTextBox.Name = "historicoTextBox";
            this.historicoTextBox.Size = new System.Drawing.Size(88, 20);
            this.historicoTextBox.TabIndex = 11;
            // 
            // historicoToolTipLabel
            // 
            this.historicoToolTipLabel.AutoSize = true;
            this.radarCommandList.SetCommand(this.historicoToolTipLabel, null);
            this.historicoToolTipLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.historicoToolTipLabel.Location = new System.Drawing.Point(202, 156);
            this.historicoToolTipLabel.Name = "historicoToolTipLabel";
            this.historicoToolTipLabel.Size = new System.Drawing.Size(0, 13);
            this.historicoToolTipLabel.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.radarCommandList.SetCommand(this.label1, null);
            this.label1.Location = new System.Drawing.Point(15, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Empregado:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.radarCommandList.SetCommand(this.label2, null);
            this.label2.Location = new System.Drawing.Point(15, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Início:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.radarCommandList.SetCommand(this.label3, null);
            this.label3.Location = new System.Drawing.Point(15, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Fim:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.radarCommandList.SetCommand(this.label4, null);
            this.label4.Location = new System.Drawing.Point(15, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Motivo:";
            // 
            // funcionarioSelecaoTextBox
            // 
            this.radarCommandList.SetCommand(this.funcionarioSelecaoTextBox, null);
            this.funcionarioSelecaoTextBox.DescricaoLabel = this.funcionariosToolTipLabel;
            this.funcionarioSelecaoTextBox.FilialTextBox = null;
            this.funcionarioSelecaoTextBox.GeneroMasculino = true;
            this.funcionarioSelecaoTextBox.Location = new System.Drawing.Point(105, 71);
            this.funcionarioSelecaoTextBox.Name = "funcionarioSelecaoTextBox";
            this.funcionarioSelecaoTextBox.Size = new System.Drawing.Size(88, 20);
            this.funcionarioSelecaoTextBox.TabIndex = 4;
            // 
            // funcionariosToolTipLabel
            // 
            this.funcionariosToolTipLabel.AutoSize = true;
            this.radarCommandList.SetCommand(this.funcionariosToolTipLabel, null);
            this.funcionariosToolTipLabel.Location = new System.Drawing.Point(202, 78);
            this.funcionariosToolTipLabel.Name = "funcionariosToolTipLabel";
            this.funcionariosToolTipLabel.Size = new System.Drawing.Size(0, 13);
            this.funcionariosToolTipLabel.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.radarCommandList.SetCommand(this.label6, null);
            this.label6.Location = new System.Drawing.Point(15, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Descrição:";
            // 
            // descricaoTextBox
            // 
            this.radarCommandList.SetCommand(this.descricaoTextBox, null);
            this.descricaoTextBox.Location = new System.Drawing.Point(105, 45);
            this.descricaoTextBox.MaxLength = 80;
            this.descricaoTextBox.Name = "descricaoTextBox";
            this.descricaoTextBox.Size = new System.Drawing.Size(479, 20);
            this.descricaoTextBox.TabIndex = 2;
            // 
            // dataPanel
            // 
            this.dataPanel.AutoScroll = true;
            this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(480, 190);
            this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataPanel.Controls.Add(this.descricaoTextBox);
            this.dataPanel.Controls.Add(this.label6);
            this.dataPanel.Controls.Add(this.funcionariosToolTipLabel);
            this.dataPanel.Controls.Add(this.funcionarioSelecaoTextBox);
            this.dataPanel.Controls.Add(this.label4);
            this.dataPanel.Controls.Add(this.label3);
            this.dataPanel.Controls.Add(this.label2);
            this.dataPanel.Controls.Add(this.label1);
            this.dataPanel.Controls.Add(this.historicoToolTipLabel);
            this.dataPanel.Controls.Add(this.historicoTextBox);
            this.dataPanel.Controls.Add(this.dataFimOcorrenciaTextBox);
            this.dataPanel.Controls.Add(this.dataInicioOcorrenciaTextBox);
            this.dataPanel.Controls.Add(this.marcacoesGroupBox);
            this.dataPanel.Controls.Add(this.acaoLabel);
            this.dataPanel.Controls.Add(this.cancelarButton);
            this.dataPanel.Controls.Add(this.okButton);
            this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPanel.Location = new System.Drawing.Point(0, 158);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(986, 493);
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
            this.funcionarioFieldValidator,
            this.inicioFieldValidator,
            this.fimFieldValidator,
            this.historicoFieldValidator});
            // 
            // funcionarioFieldValidator
            // 
            this.funcionarioFieldValidator.ControlToValidate = this.funcionarioSelecaoTextBox;
            this.funcionarioFieldValidator.CustomMessage = false;
            this.funcionarioFieldValidator.Enabled = true;
            this.funcionarioFieldValidator.ErrorMessage = "Ao menos um empregado deve ser informado.";
            // 
            // inicioFieldValidator
            // 
            this.inicioFieldValidator.ControlToValidate = this.dataInicioOcorrenciaTextBox;
            this.inicioFieldValidator.CustomMessage = false;
            this.inicioFieldValidator.Enabled = true;
            this.inicioFieldValidator.ErrorMessage = "Data de início deve ser informada.";
            // 
            // fimFieldValidator
            // 
            this.fimFieldValidator.ControlToValidate = this.dataFimOcorrenciaTextBox;
            this.fimFieldValidator.CustomMessage = false;
            this.fimFieldValidator.Enabled = true;
            this.fimFieldValidator.ErrorMessage = "Data de fim deve ser informada.";
            // 
            // historicoFieldValidator
            // 
            this.historicoFieldValidator.ControlToValidate = this.historicoTextBox;
            this.historicoFieldValidator.CustomMessage = false;
            this.historicoFieldValidator.Enabled = true;
            this.historicoFieldValidator.ErrorMessage = "Motivo deve ser informado.";
            // 
            // marcacoesItensEditor
            // 
            this.marcacoesItensEditor.AdicionarButton = this.adicionarButton;
            this.marcacoesItensEditor.AlterarButton = this.alterarButton;
            this.marcacoesItensEditor.Grid = this.marcacoesWkGrid;
            this.marcacoesItensEditor.RemoverButton = this.removerButton;
            this.marcacoesItensEditor.TipoDadoEdicao = null;
            this.marcacoesItensEditor.Acao += new WK.Windows.Forms.ItensEditorEventHandler(this.marcacoesItensEditor_Acao);
            // 
            // editarExcluirMenuItem
            // 
            this.radarCommandList.SetCommand(this.editarExcluirMenuItem, null);
            this.editarExcluirMenuItem.Index = 5;
            this.editarExcluirMenuItem.Text = "&Excluir";
            // 
            // MainForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelarButton;
            this.ClientSize = new System.Drawing.Size(986, 673);
            this.radarCommandList.SetCommand(this, null);
            this.Controls.Add(this.dataPanel);
            this.Controls.Add(this.horzSplitter);
            this.Controls.Add(this.ocorrenciasGrid);
            this.Controls.Add(this.radarStatusBar);
            this.Controls.Add(this.radarToolBar);
            this.DataControlsParent = this.dataPanel;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.Text = "MainForm";
            ((System.ComponentModel.ISupportInitialize)(this.ocorrenciasGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
            this.marcacoesGroupBox.ResumeLayout(false);
            this.marcacoesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marcacoesWkGrid)).EndInit();
            this.dataPanel.ResumeLayout(false);
            this.dataPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Controles de Interface e Controle do Comportamento

        internal OcorrenciaPontoRegistroEditor Editor
        {
            get
            {
                return (OcorrenciaPontoRegistroEditor)base.Editor;
            }
        }

        private WK.Radar.Windows.RadarStatusBar radarStatusBar;
        private WK.Radar.Windows.RadarCommandList radarCommandList;
        private WK.Radar.Windows.RadarToolBar radarToolBar;
        private WK.Windows.Forms.WKGrid ocorrenciasGrid;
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
        private WK.Windows.Forms.Validators.FormValidator formValidator;
        private System.Windows.Forms.MenuItem editarLimparMenuItem;
        private System.Windows.Forms.MenuItem exibirBarraFerramentasMenuItem;
        
        #endregion

        private WK.Windows.Forms.WKGridColumn dataInicioGridColumn;
        private WK.Windows.Forms.WKGridColumn dataFimGridColumn;
        private WK.Windows.Forms.WKGridColumn empregadosGridColumn;
        private System.Windows.Forms.GroupBox marcacoesGroupBox;
        private WK.Windows.Forms.DataTextBox dataFimOcorrenciaTextBox;
        private WK.Windows.Forms.DataTextBox dataInicioOcorrenciaTextBox;
        private WK.Radar.Windows.HistoricoTextBox historicoTextBox;
        private WK.Windows.Forms.WKToolTipLabel historicoToolTipLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private WK.Windows.Forms.ItensEditor marcacoesItensEditor;
        private WK.Windows.Forms.WKGrid marcacoesWkGrid;
        private System.Windows.Forms.Button removerButton;
        private System.Windows.Forms.Button alterarButton;
        private System.Windows.Forms.Button adicionarButton;
        private System.Windows.Forms.Label label5;
        private WK.Windows.Forms.HoraTextBox marcacaoTextBox;
        private WK.Windows.Forms.WKGridColumn motivoGridColumn;
        private WK.Radar.Windows.FuncionarioSelecaoTextBox funcionarioSelecaoTextBox;
        private WK.Windows.Forms.WKToolTipLabel funcionariosToolTipLabel;
        private WK.Windows.Forms.WKGridColumn marcacaoGridColumn;
        private System.Windows.Forms.TextBox descricaoTextBox;
        private System.Windows.Forms.Label label6;
        private WK.Windows.Forms.WKGridColumn descricaoGridColumn;
        private WK.Windows.Forms.Validators.RequiredFieldValidator funcionarioFieldValidator;
        private WK.Windows.Forms.Validators.RequiredFieldValidator inicioFieldValidator;
        private WK.Windows.Forms.Validators.RequiredFieldValidator fimFieldValidator;
        private WK.Windows.Forms.Validators.RequiredFieldValidator historicoFieldValidator;
        private System.Windows.Forms.MenuItem editarExcluirMenuItem;
    
    }
}
