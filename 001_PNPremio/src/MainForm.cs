/*
 * A desktop form that computes the attendance premium for one calculation period and shows it as a
 * report. On load it fills the grid with calculations inside the visualization range of the
 * movement block period, restores the saved situation selection and builds
 * PremioAssiduidadeService with that situation list. Selecting a row stores the Calculo. The
 * button then saves the chosen situations, fetches the apurations for the selected employees, asks
 * the service for one InformacaoPremio per employee and hands them to DocumentoPremioAssiduidade.
 * Business objects are built lazily from the company current at first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Relatorio;
using WK.Radar.RadarInterop;
using WK.Radar.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;
using Marcacao = WK.Radar.Ponto.Objetos.Marcacao;
using PNPremio.Repository;
using PNPremio.Services;

namespace PNPremio
{
    public class MainForm : RadarDataForm
    {
        /// <summary>
        /// The customer code that validacaoCodigoCliente accepts; any other code read from the
        /// company customization closes the company and exits the application.
        /// </summary>
        private const int CODIGO_CLIENTE_WK = 1;
        private CalculoBiz calculoBiz;
        /// <summary>
        /// Set by periodosGrid_RowSelectionChanged. It stays null until a row is selected, and
        /// PremioButton_Click rejects that case.
        /// </summary>
        private Calculo calculo;
        private ApuracaoBiz apuracaoBiz;
        private CachedApuracoesDataSource cacheApuracoes;
        private SituacaoBiz situacaoBiz;
        private FuncionarioBiz funcionarioBiz;
        private BuscaInfoApuracaoBiz buscaInfoApuracaoBiz;
        private List<Situacao> situacoesPerdemPremio;
        private PremioAssiduidadeService premioAssiduidadeService;
        private SituacaoRepository situacaoRepository;
        private readonly EmpresaEventHandler validacaoCodigoCliente;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button premioButton;
        private WK.Windows.Forms.Validators.FormValidator formValidator;
        private WK.Windows.Forms.Validators.CustomValidator customValidator;
        private WK.Windows.Forms.WKGrid periodosGrid;
        private WK.Windows.Forms.WKGridColumn competênciaColumn;
        private WK.Windows.Forms.WKGridColumn periodoPontoColumn;
        private WK.Windows.Forms.WKGridColumn codigoColumn;
        private WK.Radar.Windows.SituacaoTextBox situacaoTextBox;
        private System.Windows.Forms.Label situacaoLabel;
        private WK.Windows.Forms.WKToolTipLabel situacaoToolTipLabel;
        private WK.Radar.Windows.FuncionarioSelecaoTextBox funcionarioSelecaoTextBox;
        private System.Windows.Forms.Label empregadoLabel;
        private WK.Windows.Forms.WKToolTipLabel empregadosToolTipLabel;

        /// <summary>
        /// Each of these getters builds its object from RadarInstance.EmpresaAtual on first access
        /// and reuses it afterwards, so a later company change does not rebuild them.
        /// </summary>
        public BuscaInfoApuracaoBiz BuscaInfoApuracaoBiz
        {
            get { return buscaInfoApuracaoBiz ?? (buscaInfoApuracaoBiz = new BuscaInfoApuracaoBiz(RadarInstance.EmpresaAtual)); }
        }

        public CalculoBiz CalculoBiz
        {
            get { return calculoBiz ?? (calculoBiz = new CalculoBiz(RadarInstance.EmpresaAtual)); }
        }

        public FuncionarioBiz FuncionarioBiz
        {
            get { return funcionarioBiz ?? (funcionarioBiz = new FuncionarioBiz(RadarInstance.EmpresaAtual)); }
        }

        public ApuracaoBiz ApuracaoBiz
        {
            get { return apuracaoBiz ?? (apuracaoBiz = new ApuracaoBiz(RadarInstance.EmpresaAtual)); }
        }

        public CachedApuracoesDataSource CacheApuracoes
        {
            get { return cacheApuracoes ?? (cacheApuracoes = new CachedApuracoesDataSource(RadarInstance.EmpresaAtual)); }
        }

        private SituacaoBiz SituacaoBiz
        {
            get { return situacaoBiz ?? (situacaoBiz = new SituacaoBiz(RadarInstance.EmpresaAtual)); }
        }

        private SituacaoRepository SituacaoRepository
        {
            get { return situacaoRepository ?? (situacaoRepository = new SituacaoRepository(SituacaoBiz)); }
        }

        /// <summary>
        /// Never returns null; LeSituacoes uses the setter to replace the list with the saved one.
        /// </summary>
        private List<Situacao> SituacoesPerdemPremio
        {
            get { return situacoesPerdemPremio ?? (situacoesPerdemPremio = new List<Situacao>()); }
            set { situacoesPerdemPremio = value; }
        }

        public MainForm()
        {
            InitializeComponent();
            // Checks the customer code each time a company is opened. The handler is kept in a
            // field so MainForm_FormClosed can unsubscribe the same delegate instance.
            validacaoCodigoCliente += delegate(object sender, EmpresaEventArgs args)
                                          {
                                              if (PontoBaseBiz.LeInformacoesPersonalizacao(RadarInstance.EmpresaAtual).CodigoCliente != CODIGO_CLIENTE_WK)
                                              {
                                                  RadarInstance.FechaEmpresa();
                                                  Application.Exit();
                                                  Close();
                                              }
                                          };
            RadarInstance.AbriuEmpresa += validacaoCodigoCliente;
            // Multiple selection lets GravaSituacoes and LeSituacoes move whole lists of Situacao
            // through ObjetosSelecionados.
            situacaoTextBox.AtivaSelecaoMultipla();
        }

        public void GridLoad()
        {
            PeriodoMovimentacaoBloqueio bloqueio = CalculoBiz.LePeriodoMovimentacaoBloqueio();
            // Lists only this module's payroll types, with competences between the start and end
            // of the block period's visualization range.
            var filtro = new CalculoFiltro();
            filtro.TipoFolha = ApuracaoBiz.TiposFolhaRadarPonto;
            filtro.CompetenciaInicial = bloqueio.CompetenciaInicioVisualizacao;
            filtro.CompetenciaFinal = bloqueio.CompetenciaTerminoVisualizacao;

            periodosGrid.DataSource = CalculoBiz.Busca(filtro);
            periodosGrid.Reload();
            periodosGrid.GridControl.ScrollCellInView(periodosGrid.RowCount, 1);
        }
        
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Order matters here. LeSituacoes replaces the SituacoesPerdemPremio instance, so it
            // must run before the service is built, or the service would receive a different list
            // from the one holding the saved selection.
            GridLoad();
            LeSituacoes();
            this.premioAssiduidadeService = new PremioAssiduidadeService(FuncionarioBiz, BuscaInfoApuracaoBiz, CacheApuracoes, SituacoesPerdemPremio);
        }

        private void periodosGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
        {
            var calculo = e.DataSource as Calculo;

            if (calculo != null)
            {
                if (e.Column == periodoPontoColumn)
                {
                    // periodoPontoColumn has no mapping, so its text is built here as the
                    // InicioPonto and FinalPonto dates joined by "até".
                    e.Style.Text = string.Format("{0} até {1}", calculo.InicioPonto.FormatDateTimeToString(), calculo.FinalPonto.FormatDateTimeToString());
                }
            }
        }

        private void periodosGrid_RowSelectionChanged(object sender, RowSelectionChangedEventArgs e)
        {
            // Only the first selected row is taken, and the cast yields null when that row's data
            // source is not a Calculo.
            calculo = periodosGrid.GridControl.GetDataSourceFromRow(e.SelectedRows[0]) as Calculo;
        }

        private void GravaSituacoes()
        {
            // Clears and refills the same list instead of assigning a new one, so the instance
            // passed to PremioAssiduidadeService in MainForm_Load is the one that receives the new
            // selection.
            SituacoesPerdemPremio.Clear();

            foreach (var o in situacaoTextBox.ObjetosSelecionados)
            {
                SituacoesPerdemPremio.Add((Situacao)o);
            }

            // Persists the selection before the premium is calculated, so it is saved even if the
            // later steps fail.
            SituacaoRepository.Save(SituacoesPerdemPremio);
        }

        private void LeSituacoes()
        {
            SituacoesPerdemPremio = new List<Situacao>(SituacaoRepository.Read());
            situacaoTextBox.ObjetosSelecionados = new ArrayList(SituacoesPerdemPremio);
        }

        /// <summary>
        /// Builds a filter for a single calculation plus the given employee ids; an empty id
        /// sequence leaves Funcionarios untouched.
        /// </summary>
        private static ApuracaoFiltro MontaFiltroApuracao(uint idCalculo, IEnumerable<uint> funcionarios)
        {
            var apuracaoFiltro = new ApuracaoFiltro();
            apuracaoFiltro.Calculos.Add(idCalculo);
            foreach (uint idFuncionario in funcionarios)
            {
                apuracaoFiltro.Funcionarios.Add(idFuncionario);
            }
            return apuracaoFiltro;
        }

        private void PremioButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The catch below shows the message, so a missing selection only produces a
                // message box.
                if (calculo == null)
                {
                    throw new WKException("Um cálculo deve ser selecionado.");
                }
                Cursor = Cursors.WaitCursor;
                GravaSituacoes();
                uint[] funcionarios = funcionarioSelecaoTextBox.Selecionados;
                // The filter carries one calculation id. Only the first returned
                // FuncionariosApuradosList is used, and a null result ends the click without a
                // report.
                FuncionariosApuradosList[] apuracoes = ApuracaoBiz.Busca(MontaFiltroApuracao(calculo.Id, funcionarios));
                if (apuracoes != null)
                {
                    var informacoesPremio = CalculaInformacoesPremio(apuracoes[0]);
                    GeraRelatorio(informacoesPremio, calculo);
                }
            }
            catch (Exception ex)
            {
                MessageBox(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Calls the service once per employee, in input order, and keeps every result, so the
        /// count equals the number of employees enumerated.
        /// </summary>
        private ICollection<InformacaoPremio> CalculaInformacoesPremio(IEnumerable<FuncionarioApurado> funcionariosApurados)
        {
            ICollection<InformacaoPremio> premios = new List<InformacaoPremio>();
            foreach (var funcionarioApurado in funcionariosApurados)
            {
                var premio = premioAssiduidadeService.CalculaPremio(funcionarioApurado, calculo);
                premios.Add(premio);
            }

            return premios;

        }

        /// <summary>
        /// An empty list aborts with a WKException, which PremioButton_Click shows. Otherwise the
        /// document gets the data and the calculation's point period. The configurator is set to
        /// print subordinate lines, which carry the absences.
        /// </summary>
        private static void GeraRelatorio(ICollection<InformacaoPremio> informacoesPremio, Calculo calculo)
        {
            if (informacoesPremio.Count == 0)
            {
                throw new WKException("A competência não possui dados necessários para a geração do relatório.");
            }

            var document = new DocumentoPremioAssiduidade();
            document.InformacoesPremio = informacoesPremio;
            document.InicioPeriodo = calculo.InicioPonto;
            document.FimPeriodo = calculo.FinalPonto;
            ExibeConfiguradorResult result = RadarWinApp.ConfiguraRelatorio(WK.Radar.Modulo.Ponto,
                           DocumentoPremioAssiduidade.FUNCAO, DocumentoPremioAssiduidade.TITULO, TipoDataRelatorio.NenhumaData,
                           TipoUtilizacaoLinhaSub.Imprime);
            RadarWinApp.ExibeRelatoriosWKRel(RadarInstance.EmpresaAtual, document, result, null);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the handler added in the constructor, so opening a company later no longer
            // runs it for this closed form.
            RadarInstance.AbriuEmpresa -= validacaoCodigoCliente;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid columns map CompetenciaCalculo and Codigo by name, and
        /// periodoPontoColumn is left unmapped for periodosGrid_LoadCellStyle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.premioButton = new System.Windows.Forms.Button();
            this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
            this.customValidator = new WK.Windows.Forms.Validators.CustomValidator();
            this.periodosGrid = new WK.Windows.Forms.WKGrid();
            this.competênciaColumn = new WK.Windows.Forms.WKGridColumn();
            this.periodoPontoColumn = new WK.Windows.Forms.WKGridColumn();
            this.codigoColumn = new WK.Windows.Forms.WKGridColumn();
            this.situacaoTextBox = new WK.Radar.Windows.SituacaoTextBox();
            this.situacaoToolTipLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
            this.situacaoLabel = new System.Windows.Forms.Label();
            this.funcionarioSelecaoTextBox = new WK.Radar.Windows.FuncionarioSelecaoTextBox();
            this.empregadosToolTipLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
            this.empregadoLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.periodosGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // premioButton
            // 
            this.premioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.premioButton.Location = new System.Drawing.Point(217, 388);
            this.premioButton.Name = "premioButton";
            this.premioButton.Size = new System.Drawing.Size(125, 23);
            this.premioButton.TabIndex = 17;
            this.premioButton.Text = "Calcular Premio";
            this.premioButton.UseVisualStyleBackColor = true;
            this.premioButton.Click += new System.EventHandler(this.PremioButton_Click);
            // 
            // formValidator
            // 
            this.formValidator.Validators.AddRange(new WK.Windows.Forms.Validators.BaseValidator[] {
            this.customValidator});
            // 
            // customValidator
            // 
            this.customValidator.ControlToValidate = null;
            this.customValidator.CustomMessage = false;
            this.customValidator.Enabled = true;
            this.customValidator.ErrorMessage = null;
            // 
            // periodosGrid
            // 
            this.periodosGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.periodosGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.competênciaColumn,
            this.periodoPontoColumn,
            this.codigoColumn});
            this.periodosGrid.Location = new System.Drawing.Point(12, 26);
            this.periodosGrid.Name = "periodosGrid";
            this.periodosGrid.Size = new System.Drawing.Size(355, 298);
            this.periodosGrid.TabIndex = 18;
            this.periodosGrid.RowSelectionChanged += new WK.Windows.Forms.RowSelectionChangedEventHandler(this.periodosGrid_RowSelectionChanged);
            this.periodosGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.periodosGrid_LoadCellStyle);
            // 
            // competênciaColumn
            // 
            this.competênciaColumn.MappingName = "CompetenciaCalculo";
            this.competênciaColumn.Text = "Competência";
            // 
            // periodoPontoColumn
            // 
            this.periodoPontoColumn.DefaultWidth = 130;
            this.periodoPontoColumn.MappingName = null;
            this.periodoPontoColumn.Text = "Período Ponto";
            // 
            // codigoColumn
            // 
            this.codigoColumn.MappingName = "Codigo";
            this.codigoColumn.Text = "Código";
            // 
            // situacaoTextBox
            // 
            this.situacaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.situacaoTextBox.DescricaoLabel = this.situacaoToolTipLabel;
            this.situacaoTextBox.GeneroMasculino = false;
            this.situacaoTextBox.Location = new System.Drawing.Point(91, 336);
            this.situacaoTextBox.Name = "situacaoTextBox";
            this.situacaoTextBox.PermiteInclusao = false;
            this.situacaoTextBox.Size = new System.Drawing.Size(84, 20);
            this.situacaoTextBox.TabIndex = 19;
            this.situacaoTextBox.TemBotaoF4 = false;
            // 
            // situacaoToolTipLabel
            // 
            this.situacaoToolTipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.situacaoToolTipLabel.AutoSize = true;
            this.situacaoToolTipLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.situacaoToolTipLabel.Location = new System.Drawing.Point(197, 343);
            this.situacaoToolTipLabel.Name = "situacaoToolTipLabel";
            this.situacaoToolTipLabel.Size = new System.Drawing.Size(0, 13);
            this.situacaoToolTipLabel.TabIndex = 21;
            // 
            // situacaoLabel
            // 
            this.situacaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.situacaoLabel.AutoSize = true;
            this.situacaoLabel.Location = new System.Drawing.Point(12, 343);
            this.situacaoLabel.Name = "situacaoLabel";
            this.situacaoLabel.Size = new System.Drawing.Size(57, 13);
            this.situacaoLabel.TabIndex = 20;
            this.situacaoLabel.Text = "Situações:";
            // 
            // funcionarioSelecaoTextBox
            // 
            this.funcionarioSelecaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.funcionarioSelecaoTextBox.DescricaoLabel = this.empregadosToolTipLabel;
            this.funcionarioSelecaoTextBox.FilialTextBox = null;
            this.funcionarioSelecaoTextBox.GeneroMasculino = true;
            this.funcionarioSelecaoTextBox.Location = new System.Drawing.Point(91, 362);
            this.funcionarioSelecaoTextBox.Name = "funcionarioSelecaoTextBox";
            this.funcionarioSelecaoTextBox.PermiteInclusao = false;
            this.funcionarioSelecaoTextBox.Size = new System.Drawing.Size(100, 20);
            this.funcionarioSelecaoTextBox.TabIndex = 22;
            this.funcionarioSelecaoTextBox.ZeroComoTodos = true;
            // 
            // empregadosToolTipLabel
            // 
            this.empregadosToolTipLabel.AutoSize = true;
            this.empregadosToolTipLabel.Location = new System.Drawing.Point(197, 369);
            this.empregadosToolTipLabel.Name = "empregadosToolTipLabel";
            this.empregadosToolTipLabel.Size = new System.Drawing.Size(0, 13);
            this.empregadosToolTipLabel.TabIndex = 24;
            // 
            // empregadoLabel
            // 
            this.empregadoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.empregadoLabel.AutoSize = true;
            this.empregadoLabel.Location = new System.Drawing.Point(12, 369);
            this.empregadoLabel.Name = "empregadoLabel";
            this.empregadoLabel.Size = new System.Drawing.Size(69, 13);
            this.empregadoLabel.TabIndex = 23;
            this.empregadoLabel.Text = "Empregados:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(381, 423);
            this.Controls.Add(this.empregadosToolTipLabel);
            this.Controls.Add(this.empregadoLabel);
            this.Controls.Add(this.funcionarioSelecaoTextBox);
            this.Controls.Add(this.situacaoToolTipLabel);
            this.Controls.Add(this.situacaoLabel);
            this.Controls.Add(this.situacaoTextBox);
            this.Controls.Add(this.periodosGrid);
            this.Controls.Add(this.premioButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(363, 154);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Premio";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.periodosGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
