using System;
using System.Windows.Forms;
using WK.Windows.Forms;

namespace WK.Radar.Windows.Relatorio
{
	/// <summary>A period, from a date to another.</summary>
	public class SelecaoPeriodoUserControl : UserControl
	{
		private readonly DataTextBox inicioTextBox = new DataTextBox { Left = 60, Top = 8, Width = 80 };
		private readonly DataTextBox fimTextBox = new DataTextBox { Left = 170, Top = 8, Width = 80 };

		public SelecaoPeriodoUserControl()
		{
			Height = 36;
			Controls.AddRange(new Control[] { new Label { Text = "Período:", Left = 3, Top = 11, AutoSize = true }, inicioTextBox,
				new Label { Text = "a", Left = 150, Top = 11, AutoSize = true }, fimTextBox });
		}

		public DateTime Inicio { get { return inicioTextBox.Data; } set { inicioTextBox.Data = value; } }
		public DateTime Fim { get { return fimTextBox.Data; } set { fimTextBox.Data = value; } }

		/// <summary>Whether both dates are given and in order; else the message is shown.</summary>
		public bool ControleValido
		{
			get
			{
				string erro = Inicio == DateTime.MinValue || Fim == DateTime.MinValue ? "O período deve ser informado."
					: Inicio > Fim ? "A data final do período deve ser maior ou igual à inicial." : null;
				if (erro == null)
					return true;
				MessageBox.Show(FindForm(), erro, WK.Windows.WinApp.Current?.Titulo ?? "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				(Inicio == DateTime.MinValue ? inicioTextBox : fimTextBox).Focus();
				return false;
			}
		}

		public DateTime[] GetPeriodo()
		{
			return new[] { Inicio, Fim };
		}
	}
}
