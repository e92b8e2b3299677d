/*
 * Starts the report example program. Main names the program, sets the Ponto module and runs
 * MainForm, whose menu calls the three report builders with their titles and opens the time-card
 * filter. The filter dialog closes with OK only when the filter control's own check passes, and
 * the values chosen are then shown in one message.
 */
namespace PontoExemplo {
    using System;
    using System.Windows.Forms;
    using Ponto.Relatorios;
    using WK;
    using WK.Radar;
    using WK.Radar.Windows;
    using WK.Windows.Forms;

    /// <summary>
    /// The example host of the report library: opens the company like the other programs and offers
    /// its three reports and the time-card filter.
    /// </summary>
    public class EntryPoint {
        [STAThread]
        public static void Main() {
            RadarWinApp app = new RadarWinApp();
            app.Titulo = "Relatórios do Ponto";
            app.Nome = "Relatórios do Ponto";
            // The module is set before Run, which creates the main form and runs until it closes.
            RadarInstance.Modulo = Modulo.Ponto;
            app.Run(typeof(MainForm));
        }
    }

    public class MainForm : BaseForm {
        public MainForm() {
            Width = 800;
            Height = 600;
            MenuItem relatorios = new MenuItem("&Relatórios");
            relatorios.MenuItems.Add("Relação de &REPs...", (s, e) => RelatorioRep.FazRelatorioRep("Relação de REPs"));
            relatorios.MenuItems.Add("&Espelho de Ponto...", (s, e) => RelatorioEspelhoPonto.FazRelatorioEspelhoPonto("Espelho de Ponto"));
            relatorios.MenuItems.Add("Relação de &Apurações...", (s, e) => RelatorioApuracao.FazRelatorioApuracao("Relação de Apurações"));
            relatorios.MenuItems.Add("&Filtro do Cartão Ponto...", (s, e) => FiltraCartaoPonto());
            Menu = new MainMenu(new[] { relatorios });
        }

        /// <summary>Shows the time-card filter; OK closes it only when the filter's checks pass, and the filter chosen is shown.</summary>
        private void FiltraCartaoPonto() {
            using (BaseForm form = new BaseForm { Text = "Filtro do Cartão Ponto", Width = 490, Height = 250, StartPosition = FormStartPosition.CenterParent }) {
                SelecaoCartaoPontoUserControl filtro = new SelecaoCartaoPontoUserControl { Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", Left = 300, Top = 180, Width = 75 };
                Button cancelar = new Button { Text = "Cancelar", Left = 385, Top = 180, Width = 75, DialogResult = DialogResult.Cancel };
                // OK carries no DialogResult of its own, so a failed ControleEhValido leaves the
                // dialog open; setting form.DialogResult is what ends the modal run.
                ok.Click += (s, e) => {
                    if (filtro.ControleEhValido()) {
                        form.DialogResult = DialogResult.OK;
                    }
                };
                form.Controls.AddRange(new Control[] { filtro, ok, cancelar });
                form.AcceptButton = ok;
                form.CancelButton = cancelar;
                // Cancel, Esc or closing the window returns something other than OK, and then
                // nothing is shown.
                if (form.ShowDialog(this) == DialogResult.OK) {
                    // Ids are joined with commas, so situations 2 and 5 show as [2,5]. The
                    // ordering is shown by its EnumDescricao text, or by the member name when it
                    // has none.
                    MessageBox(String.Format("Cálculo {0}, período {1:dd/MM/yyyy} a {2:dd/MM/yyyy}, situações [{3}], justificativas [{4}], ordenação {5}{6}.",
                        filtro.IdCalculo, filtro.InicioPeriodo, filtro.FinalPeriodo, String.Join(",", filtro.IdsSituacoes),
                        String.Join(",", filtro.IdsSituacoesComJustificativa), filtro.TipoOrdenacaoFuncionario.GetDescricao(),
                        filtro.AgruparPorDepartamento ? ", agrupado por departamento" : ""));
                }
            }
        }
    }
}
