/*
 * Dialog that takes a text file path, reads its lines and passes them to ImportaAfdBiz for import.
 * It then shows any occurrences in a grid, followed by a count of markings imported now and
 * markings imported earlier. InitializeComponent builds the path label, a path box with
 * file-system autocompletion, and the OK and Cancel buttons. OK runs the whole import in
 * okButton_Click and then closes the dialog.
 */
namespace PNCalc
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using WK;
    using WK.Radar.Ponto.Biz;
    using WK.Radar.Windows;
    using WK.Windows.Forms;

    public class ImportarAfdForm : RadarDataForm
    {
        private Button cancelarButton;
        private IContainer components;
        private Button okButton;
        private ArquivoTextBox localArquivoTextBox;
        private Label label1;

        public ImportarAfdForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cancelarButton = new Button();
            this.okButton = new Button();
            this.localArquivoTextBox = new ArquivoTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Local arquivo:";
            // 
            // cancelarButton
            // 
            this.cancelarButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelarButton.DialogResult = DialogResult.Cancel;
            this.cancelarButton.Location = new System.Drawing.Point(355, 49);
            this.cancelarButton.Name = "cancelarButton";
            this.cancelarButton.Size = new System.Drawing.Size(75, 23);
            this.cancelarButton.TabIndex = 3;
            this.cancelarButton.Text = "Cancelar";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(275, 49);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // localArquivoTextBox
            // 
            this.localArquivoTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.localArquivoTextBox.ArquivoFilter = "Arquivos de texto (*.txt)|*.txt|Todos os arquivos (*.*)|*.*";
            this.localArquivoTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.localArquivoTextBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
            this.localArquivoTextBox.Location = new System.Drawing.Point(92, 15);
            this.localArquivoTextBox.Name = "localArquivoTextBox";
            this.localArquivoTextBox.Size = new System.Drawing.Size(338, 20);
            this.localArquivoTextBox.TabIndex = 1;
            // 
            // ImportarAfdForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelarButton;
            this.ClientSize = new System.Drawing.Size(442, 81);
            this.Controls.Add(this.localArquivoTextBox);
            this.Controls.Add(this.cancelarButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportarAfdForm";
            this.ShowInTaskbar = false;
            this.Text = "Importação de Arquivo-Fonte de Dados - AFD";
            this.HelpButton = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string arquivo = localArquivoTextBox.Text;
            // An empty path shows a message and leaves the dialog open.
            if (String.IsNullOrEmpty(arquivo))
            {
                MessageBox("O arquivo AFD deve ser informado.");
                return;
            }
            string[] linhas;
            try
            {
                // The file is read with the system default encoding; only IOException is caught
                // here, so other read errors propagate.
                linhas = File.ReadAllLines(arquivo, Encoding.Default);
            }
            catch (IOException)
            {
                this.Cursor = Cursors.Default;
                MessageBox("Não foi possível abrir o arquivo informado.");
                return;
            }
            ResultadoImportacaoAfd resultadoImportacao;
            using (ImportaAfdBiz importaAfdBiz = new ImportaAfdBiz())
            {
                resultadoImportacao = importaAfdBiz.ImportaLinhas(linhas);
            }

            // Occurrences are shown before the summary, with the message in one column and the
            // line detail in the other.
            if (resultadoImportacao.Ocorrencias.Count > 0)
            {
                WKGridColumn[] colunas = new[]
                {
                    new WKGridColumn("Descrição", 350, "Message"),
                    new WKGridColumn("Linha", 80, "DetalheMessage")
                };

                OcorrenciaForm.MostraOcorrencias(resultadoImportacao.Ocorrencias, new WKGridColumnCollection(colunas), this);
            }

            this.Cursor = Cursors.Default;

            // The summary appears only when the import reports that it took place.
            if (resultadoImportacao.OcorreuImportacao)
            {
                var mensagem = String.Format("Importação concluída com sucesso.\nMarcações importadas: {0}\nMarcações importadas anteriormente: {1}", resultadoImportacao.QtdMarcacoesImportadas, resultadoImportacao.QtdMarcacoesIgnoradas);
                this.MessageBox(mensagem, MessageBoxIcon.Information);
            }

            // OK is set whenever the import call returns, even if nothing was imported, which
            // closes the form.
            this.DialogResult = DialogResult.OK;
        }
    }
}
