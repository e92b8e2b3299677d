/*
 * Builds the filter panel of the calculation report. It has two date boxes for the calculation
 * period, two hour boxes preset to the whole day, a situation box where several situations can be
 * chosen and whose description goes to a label beside it, and an "only occurrences" check box.
 * Read-only properties hand the entered values straight from the controls to the caller.
 * Validation runs through OnControleValido, which requires both dates before running the base
 * checks, and ControleEhValido lets code outside the class trigger that same check on demand.
 */
namespace Ponto.Relatorios {
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using WK;
    using WK.Radar.Objetos;
    using WK.Radar.Windows;
    using WK.Windows.Forms;

    /// <summary>
    /// The filter of the calculation report: the calculation period, the hours of the punches shown,
    /// only occurrences, and the situations (several may be chosen).
    /// </summary>
    internal sealed class SelecaoApuracaoUserControl : DataUserControl {
        private readonly DataTextBox inicioApuracaoTextBox = new DataTextBox { Location = new Point(141, 8), Size = new Size(88, 20) };
        private readonly DataTextBox finalApuracaoTextBox = new DataTextBox { Location = new Point(266, 8), Size = new Size(88, 20) };
        /// <summary>
        /// The hour bounds start at 00:00 and 23:59, so a filter left untouched keeps every punch
        /// of the day.
        /// </summary>
        private readonly HoraTextBox inicioMarcacoesTextBox = new HoraTextBox { Location = new Point(141, 34), Size = new Size(50, 20), Text = "00:00" };
        private readonly HoraTextBox finalMarcacoesTextBox = new HoraTextBox { Location = new Point(266, 34), Size = new Size(50, 20), Text = "23:59" };
        private readonly SituacaoTextBox situacaoTextBox = new SituacaoTextBox { Location = new Point(141, 60), Size = new Size(88, 20) };
        private readonly WKToolTipLabel situacaoDescricaoLabel = new WKToolTipLabel { Location = new Point(243, 63), Size = new Size(220, 17) };
        private readonly CheckBox somenteOcorrenciasCheckBox = new CheckBox { Text = "Listar somente ocorrências", Location = new Point(11, 86), AutoSize = true };

        public SelecaoApuracaoUserControl() {
            Size = new Size(466, 112);
            // The description label is linked before the box is configured and added, so the
            // chosen situations' descriptions appear in it.
            situacaoTextBox.DescricaoLabel = situacaoDescricaoLabel;
            situacaoTextBox.GeneroMasculino = false;
            // Multiple selection is switched on here, which is why Situacoes returns an array
            // rather than a single id.
            situacaoTextBox.AtivaSelecaoMultipla();
            Controls.AddRange(new Control[] {
                new Label { Text = "Período apuração:", Location = new Point(8, 11), AutoSize = true }, inicioApuracaoTextBox,
                new Label { Text = "até", Location = new Point(238, 11), AutoSize = true }, finalApuracaoTextBox,
                new Label { Text = "Marcações das:", Location = new Point(8, 37), AutoSize = true }, inicioMarcacoesTextBox,
                new Label { Text = "às", Location = new Point(238, 37), AutoSize = true }, finalMarcacoesTextBox,
                new Label { Text = "Situações:", Location = new Point(8, 63), AutoSize = true }, situacaoTextBox, situacaoDescricaoLabel,
                somenteOcorrenciasCheckBox });
        }

        public DateTime InicioApuracao {
            get {
                return inicioApuracaoTextBox.Data;
            }
        }

        public DateTime FinalApuracao {
            get {
                return finalApuracaoTextBox.Data;
            }
        }

        public Hora InicioMarcacoes {
            get {
                return inicioMarcacoesTextBox.HoraValue;
            }
        }

        public Hora FinalMarcacoes {
            get {
                return finalMarcacoesTextBox.HoraValue;
            }
        }

        public bool ListarSomenteOcorrencias {
            get {
                return somenteOcorrenciasCheckBox.Checked;
            }
        }

        /// <summary>The ids of the situations chosen; none means all.</summary>
        public ushort[] Situacoes {
            get {
                // Each selected object is cast to Situacao and reduced to its Id. With nothing
                // selected, the result is an empty array.
                return situacaoTextBox.ObjetosSelecionados.Cast<Situacao>().Select(s => s.Id).ToArray();
            }
        }

        /// <summary>
        /// This exposes the protected validation to the assembly and to the example host granted
        /// InternalsVisibleTo. It has the same effects as a normal validation: a message and a
        /// focus change on failure.
        /// </summary>
        internal bool ControleEhValido() {
            return OnControleValido();
        }

        /// <summary>Both dates must be given.</summary>
        protected override bool OnControleValido() {
            // DateTime.MinValue is taken as "not given". The start date is checked first, so if
            // both dates are empty only the start message appears and focus goes to the start box.
            if (inicioApuracaoTextBox.Data == DateTime.MinValue) {
                ((BaseForm)FindForm()).MessageBox("O início do Período de Apuração deve ser informado.");
                inicioApuracaoTextBox.Focus();
                return false;
            }
            if (finalApuracaoTextBox.Data == DateTime.MinValue) {
                ((BaseForm)FindForm()).MessageBox("O final do Período de Apuração deve ser informado.");
                finalApuracaoTextBox.Focus();
                return false;
            }
            // The base class's own checks run only after both dates have passed.
            return base.OnControleValido();
        }
    }
}
