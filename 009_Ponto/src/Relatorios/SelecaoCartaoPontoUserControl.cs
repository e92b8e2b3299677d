/*
 * Filter panel for the cartão de ponto selection. It exposes the chosen calculation, the apuração
 * period, the situations with and without justification, the employee ordering and the department
 * grouping as read-only properties. Picking a calculation copies its point period into the date
 * boxes, and while the calculation box has text the dates are disabled. OnControleValido requires
 * both dates before deferring to the base check.
 */
namespace Ponto.Relatorios {
    using System;
    using System.Collections.Generic;
    using WK.Radar.Objetos;
    using WK.Windows.Forms;

    public partial class SelecaoCartaoPontoUserControl : DataUserControl {
        public SelecaoCartaoPontoUserControl() {
            InitializeComponent();
            // Both situation boxes accept several situations, which the Ids properties below read
            // back.
            situacaoTextBox.AtivaSelecaoMultipla();
            situacaoJustificativaTextBox.AtivaSelecaoMultipla();
        }

        public uint IdCalculo {
            get {
                return calculoTextBox.IdCalculo;
            }
        }

        public DateTime InicioPeriodo {
            get {
                return inicioApuracaoTextBox.Data;
            }
        }

        public DateTime FinalPeriodo {
            get {
                return finalApuracaoTextBox.Data;
            }
        }

        /// <summary>
        /// Casts each selected object to Situacao and collects its Id in selection order; with no
        /// selection the result is an empty array.
        /// </summary>
        public ushort[] IdsSituacoes {
            get {
                ushort[] result = new ushort[situacaoTextBox.ObjetosSelecionados.Count];
                for(int i = 0; i < result.Length; i++) {
                    result[i] = ((Situacao)situacaoTextBox.ObjetosSelecionados[i]).Id;
                }
                return result;
            }
        }
        /// <summary>
        /// Same mapping over the justification box, returned as an array typed as IEnumerable.
        /// </summary>
        public IEnumerable<ushort> IdsSituacoesComJustificativa {
            get {
                ushort[] result = new ushort[situacaoJustificativaTextBox.ObjetosSelecionados.Count];
                for(int i = 0; i < result.Length; i++) {
                    result[i] = ((Situacao)situacaoJustificativaTextBox.ObjetosSelecionados[i]).Id;
                }
                return result;
            }
        }

        public TipoOrdenacaoFuncionario TipoOrdenacaoFuncionario {
            get {
                return this.tipoOrdenacaoFuncionarioComboBox.TipoOrdenacaoFuncionarioSelecionado;
            }
        }
        public Boolean AgruparPorDepartamento {
            get {
                return this.agruparPorDepartamentoCheckBox.Checked;
            }
        }
        internal Boolean ControleEhValido() {
            return this.OnControleValido();
        }
        /// <summary>
        /// A date equal to DateTime.MinValue counts as not filled in. The start is checked before
        /// the end, and only then does the base validation run.
        /// </summary>
        protected override bool OnControleValido() {
            if(inicioApuracaoTextBox.Data == DateTime.MinValue) {
                ((BaseForm)FindForm()).MessageBox("O início do Período de Apuração deve ser informado.");
                inicioApuracaoTextBox.Focus();
                return false;
            }
            if(finalApuracaoTextBox.Data == DateTime.MinValue) {
                ((BaseForm)FindForm()).MessageBox("O final do Período de Apuração deve ser informado.");
                finalApuracaoTextBox.Focus();
                return false;
            }
            if(!base.OnControleValido()) {
                return false;
            }
            return true;
        }

        private void calculoTextBox_TextChanged(object sender, EventArgs e) {
            // While the calculation box has any text, the period comes from the calculation, so
            // manual date entry is turned off; clearing the box turns it back on.
            bool estahLivre = calculoTextBox.Text == string.Empty;
            inicioApuracaoTextBox.Enabled = estahLivre;
            finalApuracaoTextBox.Enabled = estahLivre;
        }

        private void calculoTextBox_RegistroChanged(object sender, EventArgs e) {
            // A null selection leaves the dates as they were.
            if(calculoTextBox.CalculoSelecionado != null) {
                inicioApuracaoTextBox.Data = calculoTextBox.CalculoSelecionado.InicioPonto;
                finalApuracaoTextBox.Data = calculoTextBox.CalculoSelecionado.FinalPonto;
            }
        }
    }
}
