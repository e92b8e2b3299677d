/*
 * Issues the REP report. Once the report configurator agrees, a modal form collects the REPs and
 * employees a single time, and the chosen filter is turned into a DocumentoRep on a background
 * delegate whose result goes to the WKRel viewer. There is no repeat loop and no separate handling
 * of consistency errors: WKException propagates as is, and anything else becomes WKBizException.
 * The wait cursor set on the main form is reset in the outer finally.
 */
namespace Ponto.Relatorios {
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using WK;
    using WK.Radar;
    using WK.Radar.Ponto.Biz.Relatorios;
    using WK.Radar.Ponto.Objetos.REPs;
    using WK.Radar.Ponto.Windows;
    using WK.Radar.Relatorio;
    using WK.Radar.RadarInterop;
    using WK.Radar.Relatorio.Leiaute;
    using WK.Radar.Windows;
    using WK.Windows.Forms;

    /// <summary>
    /// Classe responsavel por exibir os relatorios de rep.
    /// </summary>
    /// <example>
    /// RelatorioRep.FazRelatorioRep("");
    /// </example>
    public static class RelatorioRep {
        /// <summary>
        /// Configuration uses the "REP" function with TipoUtilizacaoLinhaSub.RepReg1510. If
        /// GerarRelatorio is false nothing else happens, and cancelling the dialog just returns.
        /// </summary>
        public static void FazRelatorioRep(string titulo) {
            Form parent = RadarWinApp.Current.MainForm;
            parent.Cursor = Cursors.WaitCursor;
            try
            {
                ExibeConfiguradorResult configurador = RadarWinApp.ConfiguraRelatorio(Modulo.Ponto, "REP", titulo, TipoDataRelatorio.Unica, TipoUtilizacaoLinhaSub.RepReg1510);
                if (configurador.GerarRelatorio)
                {
                    try //usado para tratar erro do relatório
                    {
                        using SelecaoLeiauteRepForm selecao = new SelecaoLeiauteRepForm();
                        selecao.Text = titulo;
                        //Monta o modelo que vai poder ser exibido no preview
                        selecao.AdicionaTipoLeiaute(Modulo.Ponto, string.Empty, TipoModelador.WKRel, string.Empty);
                        if (selecao.ShowDialog(parent) == DialogResult.OK)
                        {
                            GeraRelatorioRepEventHandler handler = OnGeraRelatorioRep;
                            // The delegate runs asynchronously while Application.DoEvents keeps
                            // the UI responsive; EndInvoke rethrows handler errors into the catch
                            // blocks below.
                            IAsyncResult result = handler.BeginInvoke(configurador, selecao.Filtro, null, null);
                            while (!result.IsCompleted)
                            {
                                Application.DoEvents();
                            }
                            handler.EndInvoke(result);
                        }
                    }
                    catch (WKException)
                    {
                        throw; //Relança o erro do Radar para ser tratado em nível acima
                    }
                    catch (Exception ex)
                    {
                        throw new WKBizException("Não foi possível emitir a relação de REPs.", ex);
                    }
                }
            }
            finally
            {
                parent.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the apuração report, the filter goes into the DocumentoRep constructor.
        /// GeraRelatorio is then called with the current company, the configured report name and
        /// null, and only its result is passed to the viewer.
        /// </summary>
        private static void OnGeraRelatorioRep(ExibeConfiguradorResult configurador, WK.Radar.Ponto.Biz.Relatorios.DocumentoRep.FiltroDocumentoRep filtro)
        {
            var doc = new WK.Radar.Ponto.Biz.Relatorios.DocumentoRep(filtro);
            RadarWinApp.ExibeRelatoriosWKRel(configurador, doc.GeraRelatorio(RadarInstance.EmpresaAtual, configurador.nomeRelatorio, null));
        }

        private delegate void GeraRelatorioRepEventHandler(ExibeConfiguradorResult configurador, WK.Radar.Ponto.Biz.Relatorios.DocumentoRep.FiltroDocumentoRep filtro);
    }


    /// <summary>
    /// Formulário modal para receber os filtros necessários para gerar os relatórios de REP.
    /// </summary>
    internal sealed class SelecaoLeiauteRepForm : SelecaoLeiauteForm
    {
        private readonly SelecaoRepUserControl control;

        public WK.Radar.Ponto.Biz.Relatorios.DocumentoRep.FiltroDocumentoRep Filtro
        {
            get
            {
                // A new filter is built on each read from the REPs chosen in the control and the
                // selected employees.
                return new WK.Radar.Ponto.Biz.Relatorios.DocumentoRep.FiltroDocumentoRep
                {
                    Reps = control.RepsSelecionados,
                    IdsFuncionarios = base.SelecaoFuncionariosControl.Selecionados
                };
            }
        }

        public SelecaoLeiauteRepForm()
            : base(true, true, true, false, false, false)
        {
            // The predicate passed here returns true for every REP.
            control = new SelecaoRepUserControl(rep => true);
            this.AdicionaControleFiltro(control);
        }

        /// <summary>
        /// After base validation, only the REP list is checked; an empty employee selection is not
        /// rejected in this method, unlike the other selection forms.
        /// </summary>
        protected override bool OnControleValido()
        {
            if (!base.OnControleValido())
            {
                return false;
            }
            if (!control.RepsSelecionados.Any())
            {
                ((BaseForm)this.FindForm()).MessageBox("Nenhum REP foi selecionado.");
                control.Focus();
                return false;
            }
            return true;
        }
    }
}
