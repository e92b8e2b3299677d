/*
 * Opens the apuração report. The report configurator runs first, then a modal filter form is shown
 * in a loop, and each confirmed filter goes to a background delegate that fills a
 * DocumentoApuracoes and displays it. The form's Filtro property takes a snapshot of the user
 * control and the selected employees. OnControleValido keeps the dialog from closing until the
 * user control's own check passes and at least one employee is chosen. The main form shows a wait
 * cursor for the whole flow and gets the default cursor back in the finally block, even on error.
 */
namespace Ponto.Relatorios {
    using System;
    using System.Windows.Forms;
    using WK;
    using WK.Radar;
    using WK.Radar.Objetos;
    using WK.Radar.Ponto.Biz.Relatorios;
    using WK.Radar.Relatorio;
    using WK.Radar.RadarInterop;
    using WK.Radar.Relatorio.Leiaute;
    using WK.Radar.Windows;
    using WK.Windows.Forms;

    /// <summary>
    /// Classe responsavel por exibir os relatorios de apuração.
    /// </summary>
    /// <example>
    /// RelatorioApuracao.FazRelatorioApuracao("");
    /// </example>
    public sealed class RelatorioApuracao {
        private RelatorioApuracao() {
        }

        /// <summary>
        /// Does nothing unless the configurator returns GerarRelatorio. Otherwise it reopens the
        /// selection dialog after every run while ManterFiltroAtivado is set, so several reports
        /// can be issued with the same filter; cancelling the dialog leaves the loop at once.
        /// </summary>
        public static void FazRelatorioApuracao(string titulo) {
            Form parent = RadarWinApp.Current.MainForm;
            parent.Cursor = Cursors.WaitCursor;
            try {
                ExibeConfiguradorResult configurador = RadarWinApp.ConfiguraRelatorio(Modulo.Ponto, "APU", titulo,
                    TipoDataRelatorio.Unica, TipoUtilizacaoLinhaSub.MarcacaoPonto);
                if (configurador.GerarRelatorio) {
                    using SelecaoLeiauteApuracaoForm selecao = new SelecaoLeiauteApuracaoForm();
                    selecao.Text = titulo;
                    // Monta o modelo que vai poder ser exibido no preview
                    selecao.AdicionaTipoLeiaute(Modulo.Ponto, string.Empty, TipoModelador.WKRel, string.Empty);
                    Boolean mantemFiltro;
                    do {
                        try {
                            if (selecao.ShowDialog(parent) == DialogResult.OK) {
                                GeraRelatorioApuracaoEventHandler handler = OnGeraRelatorioApuracao;
                                // BeginInvoke runs the generation off the UI thread while the busy
                                // loop pumps messages with Application.DoEvents until it
                                // completes; EndInvoke then rethrows any exception raised in the
                                // handler, so the catch blocks below see it.
                                IAsyncResult result = handler.BeginInvoke(configurador, selecao.Filtro, null, null);
                                while (!result.IsCompleted) {
                                    Application.DoEvents();
                                }
                                handler.EndInvoke(result);
                            }
                            else {
                                break;
                            }
                        }
                        catch (WKConsistenciaException ex) {
                            // A consistency error is only shown to the user, and the loop then
                            // reads ManterFiltroAtivado and may reopen the dialog with the same
                            // filter.
                            MessageBox.Show(RadarWinApp.Current.MainForm, ex.Message, titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (WKException) {
                            throw; // Relança o erro do Radar para ser tratado em nível acima
                        }
                        catch (Exception ex) {
                            // Any other exception is wrapped in WKBizException, keeping the
                            // original as the inner exception.
                            throw new WKBizException("Não foi possível emitir a relação de Apurações.", ex);
                        }
                        mantemFiltro = selecao.ManterFiltroAtivado;
                    }
                    while (mantemFiltro);
                }
            }
            finally {
                parent.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Restricts the filter base to a single company, the logged-in one, using the document's
        /// own module and function and the report name chosen in the configurator. It then hands
        /// configurator, document and filter to the WKRel viewer, running on the delegate's worker
        /// thread.
        /// </summary>
        private static void OnGeraRelatorioApuracao(ExibeConfiguradorResult configurador, FiltroApuracoes filtro) {
            DocumentoApuracoes doc = new DocumentoApuracoes();
            filtro.SetDadosFiltroBase(new FiltroBaseWKRel(
                TipoFiltroBaseWKRel.SomenteUmaEmpresa, // O resultado permanece por Empresa
                new[] { RadarInstance.EmpresaAtual }, // Apenas empresa logada
                doc.GetModulo(), doc.GetFuncao(), configurador.nomeRelatorio
            ));
            RadarWinApp.ExibeRelatoriosWKRel(configurador, doc, filtro);
        }

        private delegate void GeraRelatorioApuracaoEventHandler(ExibeConfiguradorResult configurador, FiltroApuracoes filtro);
    }

    /// <summary>
    /// Formulário modal para receber os filtros necessários para gerar as apurações por funcionário.
    /// </summary>
    internal sealed class SelecaoLeiauteApuracaoForm : SelecaoLeiauteForm {
        private readonly SelecaoApuracaoUserControl control;

        /// <summary>
        /// Builds a new FiltroApuracoes from the current control values on every read, so it
        /// reflects what the dialog holds at that moment.
        /// </summary>
        public FiltroApuracoes Filtro {
            get {
                return new FiltroApuracoes {
                    DataInicial = control.InicioApuracao,
                    DataFinal = control.FinalApuracao,
                    HoraInicial = control.InicioMarcacoes,
                    HoraFinal = control.FinalMarcacoes,
                    ListarSomenteOcorrencias = control.ListarSomenteOcorrencias,
                    Situacoes = control.Situacoes,
                    //O(s) funcionario(s) selecionado(s):
                    IdsFuncionarios = base.SelecaoFuncionariosControl.Selecionados
                };
            }
        }

        public SelecaoLeiauteApuracaoForm() : base(true, true, true, false, false, false) {
            control = new SelecaoApuracaoUserControl();
            // Multi-company selection is off, matching the single-company filter base set in
            // OnGeraRelatorioApuracao.
            base.SelecaoFuncionariosControl.HabilitarMultiEmpresa = false;
            base.AdicionaControleFiltro(control);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: base form, then the apuração control,
        /// then an empty employee selection, which also shows a message and puts focus on the
        /// employee list.
        /// </summary>
        protected override bool OnControleValido() {
            if(!base.OnControleValido()) {
                return false;
            }
            //Não é possível consultar
            if(!control.ControleEhValido()) {
                return false;
            }
            if(base.SelecaoFuncionariosControl.Selecionados.Length == 0) {
                ((BaseForm)FindForm()).MessageBox(String.Format("Nenhum {0} foi selecionado", Funcionario.DescricaoTela));
                base.SelecaoFuncionariosControl.Focus();
                return false;
            }
            return true;
        }
    }
}
