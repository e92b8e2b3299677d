using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;

namespace WK.Radar.Ponto.Biz.Relatorios
{
	/// <summary>
	/// The punches counted and the calculated situations of some employees in a period, by employee
	/// and day; simulated calculations are left out (they may overlap the real ones).
	/// </summary>
	internal class PontoPeriodo
	{
		private readonly ILookup<(uint, DateTime), Marcacao> marcacoes;
		private readonly ILookup<(uint, DateTime), SituacaoApurada> situacoes;

		public PontoPeriodo(AbreEmpresaResult empresa, DateTime inicio, DateTime fim, uint[] idsFuncionarios)
		{
			marcacoes = new MarcacaoBiz(empresa).Busca()
				.Where(m => m.EhMarcacaoApuravel && idsFuncionarios.Contains(m.IdFuncionario) && m.Data.Date >= inicio.Date && m.Data.Date <= fim.Date)
				.ToLookup(m => (m.IdFuncionario, m.Data.Date));
			var filtro = new ApuracaoFiltro { InicioPeriodoPonto = inicio, FimPeriodoPonto = fim };
			filtro.Funcionarios.AddRange(idsFuncionarios);
			var simulados = new HashSet<uint>(new CalculoBiz(empresa).Busca().Where(c => c.TipoFolhaGerada == TipoFolhaGerada.Simulada).Select(c => c.Id));
			situacoes = (from resultado in new ApuracaoBiz(empresa).Busca(filtro)
						 where !simulados.Contains(resultado.IdCalculo)
						 from funcionario in resultado
						 from dia in funcionario.DiasApurados
						 from situacao in dia.SituacoesApuradas
						 select new { funcionario.IdFuncionario, dia.Data, situacao }).ToLookup(x => (x.IdFuncionario, x.Data.Date), x => x.situacao);
		}

		public IEnumerable<Marcacao> Marcacoes(uint idFuncionario, DateTime data)
		{
			return marcacoes[(idFuncionario, data.Date)].OrderBy(m => m.Data);
		}

		public IEnumerable<SituacaoApurada> Situacoes(uint idFuncionario, DateTime data)
		{
			return situacoes[(idFuncionario, data.Date)];
		}

		/// <summary>The day and night hours of the situations.</summary>
		public static Hora Horas(IEnumerable<SituacaoApurada> situacoes)
		{
			return Hora.DasHoras(situacoes.Sum(s => s.Horas.HorasDiurnas + s.Horas.HorasNoturnas));
		}

		/// <summary>The punch times, "HH:mm" separated by spaces.</summary>
		public static string Texto(IEnumerable<Marcacao> marcacoes)
		{
			return string.Join(" ", marcacoes.Select(m => m.Data.ToString("HH:mm")));
		}
	}
}
