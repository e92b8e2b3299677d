/*
 * Read-only dialog listing a stored calculation result in a grid, one row per employee, day and
 * situation. The constructor reads the calculation for the title, then loads employees and
 * situations into dictionaries by Id. Each row shows code and name or description, or the raw id
 * when no record is found. Employees are ordered by code (unknown ones as 0) and days by date. The
 * static method is the only way in, because the constructor is private.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Ponto.Biz;
using WK.Windows.Forms;

namespace WK.Radar.Ponto.Windows.Processos
{
	/// <summary>The stored result of a calculation: one line per employee, day and situation.</summary>
	public class VisualizaResultadoApuracao : BaseForm
	{
		private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

		private VisualizaResultadoApuracao(uint idCalculo)
		{
			Width = 760;
			Height = 480;
			StartPosition = FormStartPosition.CenterParent;
			var calculo = new CalculoBiz(RadarInstance.EmpresaAtual).Le(idCalculo);
			Text = string.Format("Resultado da apuração {0} - {1} até {2}", calculo.Codigo, calculo.InicioPonto.FormatDateTimeToString(), calculo.FinalPonto.FormatDateTimeToString());
			foreach (string coluna in new[] { "Empregado", "Data", "Situação", "Horas diurnas", "Horas noturnas", "Regra" })
				grid.Columns.Add(coluna, coluna);
			// Widths are set by position: column 0 is Empregado and column 2 is Situação.
			grid.Columns[0].Width = 200;
			grid.Columns[2].Width = 180;
			var funcionarios = new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca().ToDictionary(f => f.Id);
			var situacoes = new SituacaoBiz(RadarInstance.EmpresaAtual).Busca().ToDictionary(s => s.Id);
			var apuracao = new ApuracaoBiz(RadarInstance.EmpresaAtual).Le(idCalculo);
			// Le gives null when nothing was stored for the calculation, and then the grid stays
			// empty.
			if (apuracao != null)
				foreach (var funcionario in apuracao.OrderBy(f => funcionarios.TryGetValue(f.IdFuncionario, out var x) ? x.Codigo : 0))
					foreach (var dia in funcionario.DiasApurados.OrderBy(d => d.Data))
						foreach (var situacao in dia.SituacoesApuradas)
							grid.Rows.Add(
								funcionarios.TryGetValue(funcionario.IdFuncionario, out var f) ? f.Codigo + " - " + f.Nome : funcionario.IdFuncionario.ToString(),
								dia.Data.ToString("dd/MM/yyyy"),
								situacoes.TryGetValue(situacao.IdSituacao, out var s) ? s.Codigo + " - " + s.Descricao : situacao.IdSituacao.ToString(),
								Hora.DasHoras(situacao.Horas.HorasDiurnas).ToStringHorasMinutos(),
								Hora.DasHoras(situacao.Horas.HorasNoturnas).ToStringHorasMinutos(),
								situacao.IdCustomExcedenteUtilizado);
			var fechar = new Button { Text = "Fechar", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
			Controls.Add(grid);
			Controls.Add(fechar);
			CancelButton = fechar;
		}

		/// <summary>Shows the stored result of the calculation of the open company.</summary>
		public static void ExibeApuracaoEmpresaUnica(IWin32Window owner, uint idCalculo)
		{
			// The using disposes the form once ShowDialog returns.
			using (var form = new VisualizaResultadoApuracao(idCalculo))
				form.ShowDialog(owner);
		}
	}
}
