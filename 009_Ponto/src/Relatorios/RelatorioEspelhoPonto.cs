/*
 * Issues the electronic time-sheet mirror (espelho de ponto) as a document layout. A modal form
 * collects the period, ordering, grouping and employees together with an "ESP" layout, and each
 * confirmed selection is generated on a background delegate through a document generator built
 * from that layout. Unlike the apuração flow, no report configurator runs first; the dialog opens
 * directly. The loop reopens the dialog while ManterFiltroAtivado is set, and the main form's wait
 * cursor is reset in the finally block on every exit.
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
    /// Relatório para espelho de ponto eletronico.
    /// </summary>
    public class RelatorioEspelhoPonto {
        private RelatorioEspelhoPonto() {
        }

        /// <summary>
        /// A cancelled dialog breaks out of the loop. WKConsistenciaException is shown and the loop
        /// continues, WKException passes up unchanged, and any other exception is wrapped in
        /// WKBizException.
        /// </summary>
        public static void FazRelatorioEspelhoPonto(string titulo) {
            Form parent = RadarWinApp.Current.MainForm;
            parent.Cursor = Cursors.WaitCursor;
            try {
                using SelecaoLeiauteEspelhoPontoForm selecao = new SelecaoLeiauteEspelhoPontoForm();
                selecao.Text = titulo;
                // Monta o modelo que vai poder ser exibido no preview
                selecao.AdicionaTipoLeiaute(Modulo.Ponto, "ESP",
                                            TipoModelador.Documento, "Leiautes de Espelho de Ponto Eletrônico");
                Boolean mantemFiltro;
                do {
                    try {
                        if (selecao.ShowDialog(parent) == DialogResult.OK) {
                            GeraRelatorioEspelhoPontoEventHandler handler = OnGeraRelatorioDocumentos;
                            // Only the first selected layout is passed, so one document is
                            // generated per confirmation. The wait loop keeps the UI pumping while
                            // the delegate runs, and EndInvoke surfaces its exceptions to the
                            // catch blocks.
                            IAsyncResult result = handler.BeginInvoke(selecao.Filtro, selecao.Selecionados[0], null, null);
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
                        MessageBox.Show(RadarWinApp.Current.MainForm, ex.Message, titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (WKException) {
                        throw; // Relança o erro do Radar para ser tratado em nível acima
                    }
                    catch (Exception ex) {
                        throw new WKBizException("Não foi possível emitir o relatório de Espelho Ponto.", ex);
                    }
                    mantemFiltro = selecao.ManterFiltroAtivado;
                }
                while (mantemFiltro);
            }
            finally {
                parent.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a GeradorDocumentos from the module, function and description of the chosen
        /// layout's type, then asks DocumentoEspelhoPonto.Gera to render the filter with that
        /// layout's model.
        /// </summary>
        private static void OnGeraRelatorioDocumentos(DocumentoEspelhoPonto.RelatorioEspelhoFiltro filtro, SelecaoLeiauteForm.LeiauteSelecionado selecionado) {

            IGeradorLeiaute geradorLeiaute = new WK.Radar.Interop.GeradorDocumentos(selecionado.TipoLeiaute.Modulo, selecionado.TipoLeiaute.Funcao,
                                                                                    selecionado.TipoLeiaute.Descricao);
            DocumentoEspelhoPonto.Gera(geradorLeiaute, filtro, selecionado.Modelo, true);
        }

        private delegate void GeraRelatorioEspelhoPontoEventHandler(DocumentoEspelhoPonto.RelatorioEspelhoFiltro filtro, SelecaoLeiauteForm.LeiauteSelecionado selecionado);
    }

    /// <summary>
    /// Formulário especifico para o espelho de ponto.
    /// </summary>
    internal sealed class SelecaoLeiauteEspelhoPontoForm : SelecaoLeiauteForm {
        /// <summary>
        /// Not readonly, unlike its apuração counterpart, but assigned only in the constructor.
        /// </summary>
        private SelecaoEspelhoPontoUserControl control;

        /// <summary>
        /// Each read returns a fresh filter copied from the control and from the employee selector.
        /// </summary>
        public DocumentoEspelhoPonto.RelatorioEspelhoFiltro Filtro {
            get {
                return new DocumentoEspelhoPonto.RelatorioEspelhoFiltro {
                    InicioApuracao = control.InicioApuracao,
                    FinalApuracao = control.FinalApuracao,
                    TipoOrdenacaoFuncionario = control.TipoOrdenacaoFuncionario,
                    AgruparPorDepartamento = control.AgruparPorDepartamento,
                    IdsFuncionarios = base.SelecaoFuncionariosControl.Selecionados                        
                };
            }
        }

        /// <summary>
        /// Differs from the apuração form only in the fourth base flag, and multi-company selection
        /// is likewise disabled before the filter control is added.
        /// </summary>
        public SelecaoLeiauteEspelhoPontoForm() : base(true, true, true, true, false, false) {
            control = new SelecaoEspelhoPontoUserControl();
            base.SelecaoFuncionariosControl.HabilitarMultiEmpresa = false;
            this.AdicionaControleFiltro(control);
        }

        /// <summary>
        /// Same order as the apuração form: base validation, then the espelho control, then a
        /// non-empty employee selection with a message and focus on failure.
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
