namespace Ponto.Relatorios {
    partial class SelecaoCartaoPontoUserControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label6 = new System.Windows.Forms.Label();
            this.calculoTextBox = new WK.Radar.Windows.CalculoTextBox();
            this.calculoLabel = new System.Windows.Forms.Label();
            this.situacaoDescricaoLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
            this.situacaoTextBox = new WK.Radar.Windows.SituacaoTextBox();
            this.situacoesLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tipoOrdenacaoFuncionarioComboBox = new WK.Radar.Windows.TipoOrdenacaoFuncionarioComboBox();
            this.agruparPorDepartamentoCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.situacaoJustificativaTextBox = new WK.Radar.Windows.SituacaoTextBox();
            this.justificativaToolTipLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
            this.finalApuracaoTextBox = new WK.Windows.Forms.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.inicioApuracaoTextBox = new WK.Windows.Forms.DataTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Apuração:";
            // 
            // calculoTextBox
            // 
            this.calculoTextBox.DescricaoLabel = this.calculoLabel;
            this.calculoTextBox.GeneroMasculino = true;
            this.calculoTextBox.Location = new System.Drawing.Point(141, 16);
            this.calculoTextBox.Name = "calculoTextBox";
            this.calculoTextBox.Size = new System.Drawing.Size(88, 20);
            this.calculoTextBox.TabIndex = 1;
            this.calculoTextBox.RegistroChanged += new System.EventHandler(this.calculoTextBox_RegistroChanged);
            this.calculoTextBox.TextChanged += new System.EventHandler(this.calculoTextBox_TextChanged);
            // 
            // calculoLabel
            // 
            this.calculoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.calculoLabel.Location = new System.Drawing.Point(235, 19);
            this.calculoLabel.Name = "calculoLabel";
            this.calculoLabel.Size = new System.Drawing.Size(228, 13);
            this.calculoLabel.TabIndex = 2;
            // 
            // situacaoDescricaoLabel
            // 
            this.situacaoDescricaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.situacaoDescricaoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.situacaoDescricaoLabel.Location = new System.Drawing.Point(243, 71);
            this.situacaoDescricaoLabel.Name = "situacaoDescricaoLabel";
            this.situacaoDescricaoLabel.Size = new System.Drawing.Size(220, 17);
            this.situacaoDescricaoLabel.TabIndex = 6;
            // 
            // situacaoTextBox
            // 
            this.situacaoTextBox.DescricaoLabel = this.situacaoDescricaoLabel;
            this.situacaoTextBox.GeneroMasculino = false;
            this.situacaoTextBox.Location = new System.Drawing.Point(141, 68);
            this.situacaoTextBox.Name = "situacaoTextBox";
            this.situacaoTextBox.Size = new System.Drawing.Size(88, 20);
            this.situacaoTextBox.TabIndex = 9;
            // 
            // situacoesLabel
            // 
            this.situacoesLabel.AutoSize = true;
            this.situacoesLabel.Location = new System.Drawing.Point(8, 75);
            this.situacoesLabel.Name = "situacoesLabel";
            this.situacoesLabel.Size = new System.Drawing.Size(57, 13);
            this.situacoesLabel.TabIndex = 8;
            this.situacoesLabel.Text = "Situações:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Ordenar empregados:";
            // 
            // tipoOrdenacaoFuncionarioComboBox
            // 
            this.tipoOrdenacaoFuncionarioComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.tipoOrdenacaoFuncionarioComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tipoOrdenacaoFuncionarioComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoOrdenacaoFuncionarioComboBox.Filtro = new string[0];
            this.tipoOrdenacaoFuncionarioComboBox.FormattingEnabled = true;
            this.tipoOrdenacaoFuncionarioComboBox.Location = new System.Drawing.Point(141, 122);
            this.tipoOrdenacaoFuncionarioComboBox.Name = "tipoOrdenacaoFuncionarioComboBox";
            this.tipoOrdenacaoFuncionarioComboBox.Size = new System.Drawing.Size(216, 21);
            this.tipoOrdenacaoFuncionarioComboBox.TabIndex = 14;
            // 
            // agruparPorDepartamentoCheckBox
            // 
            this.agruparPorDepartamentoCheckBox.AutoSize = true;
            this.agruparPorDepartamentoCheckBox.Location = new System.Drawing.Point(11, 149);
            this.agruparPorDepartamentoCheckBox.Name = "agruparPorDepartamentoCheckBox";
            this.agruparPorDepartamentoCheckBox.Size = new System.Drawing.Size(149, 17);
            this.agruparPorDepartamentoCheckBox.TabIndex = 15;
            this.agruparPorDepartamentoCheckBox.Text = "Agrupar por departamento";
            this.agruparPorDepartamentoCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Justificativa:";
            // 
            // situacaoJustificativaTextBox
            // 
            this.situacaoJustificativaTextBox.DescricaoLabel = this.justificativaToolTipLabel;
            this.situacaoJustificativaTextBox.GeneroMasculino = false;
            this.situacaoJustificativaTextBox.Location = new System.Drawing.Point(141, 94);
            this.situacaoJustificativaTextBox.Name = "situacaoJustificativaTextBox";
            this.situacaoJustificativaTextBox.Size = new System.Drawing.Size(88, 20);
            this.situacaoJustificativaTextBox.TabIndex = 12;
            // 
            // justificativaToolTipLabel
            // 
            this.justificativaToolTipLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.justificativaToolTipLabel.Location = new System.Drawing.Point(243, 97);
            this.justificativaToolTipLabel.Name = "justificativaToolTipLabel";
            this.justificativaToolTipLabel.Size = new System.Drawing.Size(220, 13);
            this.justificativaToolTipLabel.TabIndex = 10;
            // 
            // finalApuracaoTextBox
            // 
            this.finalApuracaoTextBox.Location = new System.Drawing.Point(266, 42);
            this.finalApuracaoTextBox.Name = "finalApuracaoTextBox";
            this.finalApuracaoTextBox.Size = new System.Drawing.Size(88, 20);
            this.finalApuracaoTextBox.TabIndex = 7;
            this.finalApuracaoTextBox.Text = "00/00/0000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(238, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "até";
            // 
            // inicioApuracaoTextBox
            // 
            this.inicioApuracaoTextBox.Location = new System.Drawing.Point(141, 42);
            this.inicioApuracaoTextBox.Name = "inicioApuracaoTextBox";
            this.inicioApuracaoTextBox.Size = new System.Drawing.Size(88, 20);
            this.inicioApuracaoTextBox.TabIndex = 4;
            this.inicioApuracaoTextBox.Text = "00/00/0000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Período apuração:";
            // 
            // SelecaoCartaoPontoUserControl
            // 
            this.Controls.Add(this.finalApuracaoTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.inicioApuracaoTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.justificativaToolTipLabel);
            this.Controls.Add(this.situacaoJustificativaTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.agruparPorDepartamentoCheckBox);
            this.Controls.Add(this.tipoOrdenacaoFuncionarioComboBox);
            this.Controls.Add(this.situacaoDescricaoLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.situacoesLabel);
            this.Controls.Add(this.calculoLabel);
            this.Controls.Add(this.calculoTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.situacaoTextBox);
            this.Name = "SelecaoCartaoPontoUserControl";
            this.Size = new System.Drawing.Size(466, 175);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private WK.Radar.Windows.CalculoTextBox calculoTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label calculoLabel;
        private WK.Windows.Forms.WKToolTipLabel situacaoDescricaoLabel;
        private WK.Radar.Windows.SituacaoTextBox situacaoTextBox;
        private System.Windows.Forms.Label situacoesLabel;
        private System.Windows.Forms.Label label1;
        private WK.Radar.Windows.TipoOrdenacaoFuncionarioComboBox tipoOrdenacaoFuncionarioComboBox;
        private System.Windows.Forms.CheckBox agruparPorDepartamentoCheckBox;
        private System.Windows.Forms.Label label2;
        private WK.Radar.Windows.SituacaoTextBox situacaoJustificativaTextBox;
        private WK.Windows.Forms.WKToolTipLabel justificativaToolTipLabel;
        private WK.Windows.Forms.DataTextBox finalApuracaoTextBox;
        private System.Windows.Forms.Label label5;
        private WK.Windows.Forms.DataTextBox inicioApuracaoTextBox;
        private System.Windows.Forms.Label label3;
    }
}
