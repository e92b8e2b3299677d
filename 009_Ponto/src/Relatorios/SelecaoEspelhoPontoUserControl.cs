namespace Ponto.Relatorios {
    using System;

    /// <summary>
    /// The filter of the time-card mirror: the card filter (a calculation fills the period), read as
    /// the mirror's calculation period.
    /// </summary>
    internal sealed class SelecaoEspelhoPontoUserControl : SelecaoCartaoPontoUserControl {
        public DateTime InicioApuracao {
            get {
                return InicioPeriodo;
            }
        }

        public DateTime FinalApuracao {
            get {
                return FinalPeriodo;
            }
        }
    }
}
