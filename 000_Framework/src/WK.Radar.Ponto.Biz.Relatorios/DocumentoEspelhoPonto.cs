using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Relatorio;
using WK.Radar.Relatorio.Leiaute;

namespace WK.Radar.Ponto.Biz.Relatorios
{
	/// <summary>
	/// The time-card mirror: each employee (by code or by name, under their department when
	/// grouped), and under them every day of the period with its punches and its normal hours,
	/// overtime and absences (absences and leaves) from the calculation results.
	/// </summary>
	public static class DocumentoEspelhoPonto
	{
		/// <summary>The period, the order of the employees, grouping by department, and the employees.</summary>
		public class RelatorioEspelhoFiltro
		{
			public DateTime InicioApuracao { get; set; }
			public DateTime FinalApuracao { get; set; }
			public TipoOrdenacaoFuncionario TipoOrdenacaoFuncionario { get; set; }
			public bool AgruparPorDepartamento { get; set; }
			public uint[] IdsFuncionarios { get; set; }
		}

		/// <summary>The field codes: 1xx the department, 2xx the employee, 3xx the day.</summary>
		private enum Campos
		{
			CodigoDepartamento = 101,
			DescricaoDepartamento = 102,
			Codigo = 201,
			Nome = 202,
			Pis = 203,
			Data = 301,
			DiaSemana = 302,
			Marcacoes = 303,
			Normais = 304,
			Extras = 305,
			Ausencias = 306,
		}

		private class DiaEspelho
		{
			public DateTime Data { get; set; }
			public string DiaSemana { get; set; }
			public string Marcacoes { get; set; }
			public Hora Normais { get; set; }
			public Hora Extras { get; set; }
			public Hora Ausencias { get; set; }
		}

		/// <summary>Writes the mirror with the layout (modelo) through the generator; shown when exibe; the file written.</summary>
		public static string Gera(IGeradorLeiaute gerador, RelatorioEspelhoFiltro filtro, string modelo, bool exibe)
		{
			// The filling runs inside gerador.Gera, for the company open at the time of the call.
			return gerador.Gera(modelo, reflection => Preenche(RadarInstance.EmpresaAtual, filtro, reflection), exibe);
		}

		private static void Preenche(AbreEmpresaResult empresa, RelatorioEspelhoFiltro filtro, ReflectionGeradorRelatorios gerador)
		{
			// The codes come from Campos and must match the field codes of the layout. The columns
			// are registered before any line is added.
			gerador.AdicionaColuna((ushort)Campos.CodigoDepartamento, new InformacaoColunaRelatorio(typeof(Departamento), "Codigo", 6, true));
			gerador.AdicionaColuna((ushort)Campos.DescricaoDepartamento, new InformacaoColunaRelatorio(typeof(Departamento), "Descricao", 30, true));
			gerador.AdicionaColuna((ushort)Campos.Codigo, new InformacaoColunaRelatorio(typeof(Funcionario), "Codigo", 6, true));
			gerador.AdicionaColuna((ushort)Campos.Nome, new InformacaoColunaRelatorio(typeof(Funcionario), "Nome", 35, true));
			gerador.AdicionaColuna((ushort)Campos.Pis, new InformacaoColunaRelatorio(typeof(Funcionario), "PisPasep", 12, true));
			gerador.AdicionaColuna((ushort)Campos.Data, new InformacaoColunaRelatorio(typeof(DiaEspelho), "Data", 10, true));
			gerador.AdicionaColuna((ushort)Campos.DiaSemana, new InformacaoColunaRelatorio(typeof(DiaEspelho), "DiaSemana", 3, true));
			gerador.AdicionaColuna((ushort)Campos.Marcacoes, new InformacaoColunaRelatorio(typeof(DiaEspelho), "Marcacoes", 30, true));
			gerador.AdicionaColuna((ushort)Campos.Normais, new InformacaoColunaRelatorio(typeof(DiaEspelho), "Normais", 6, true));
			gerador.AdicionaColuna((ushort)Campos.Extras, new InformacaoColunaRelatorio(typeof(DiaEspelho), "Extras", 6, true));
			gerador.AdicionaColuna((ushort)Campos.Ausencias, new InformacaoColunaRelatorio(typeof(DiaEspelho), "Ausencias", 6, true));
			// Situations keyed by id. A duplicate id throws.
			Dictionary<ushort, Situacao> situacoes = new SituacaoBiz(empresa).Busca().ToDictionary(s => s.Id);
			// The punches and calculated situations of the whole period and of all chosen
			// employees are loaded once and then queried per employee and day.
			var ponto = new PontoPeriodo(empresa, filtro.InicioApuracao, filtro.FinalApuracao, filtro.IdsFuncionarios);
			// IdsFuncionarios must not be null. An empty array yields a report with no employees.
			var funcionarios = new FuncionarioBiz(empresa).Busca().Where(f => filtro.IdsFuncionarios.Contains(f.Id));
			// Any order other than Nome falls back to the employee code.
			funcionarios = filtro.TipoOrdenacaoFuncionario == TipoOrdenacaoFuncionario.Nome ? funcionarios.OrderBy(f => f.Nome) : funcionarios.OrderBy(f => f.Codigo);
			Func<Funcionario, LinhaRelatorio> linhaFuncionario = funcionario =>
			{
				var linha = new LinhaRelatorio(funcionario);
				// One sub-line per calendar day, both ends included, and times of day are ignored.
				// For example, a period of three dates gives three days. An end before the start
				// gives no days.
				for (DateTime data = filtro.InicioApuracao.Date; data <= filtro.FinalApuracao.Date; data = data.AddDays(1))
				{
					// Situations whose id is not in the table are dropped. The rest are grouped by
					// the situation's Tipo.
					var dia = ponto.Situacoes(funcionario.Id, data).Where(s => situacoes.ContainsKey(s.IdSituacao)).ToLookup(s => situacoes[s.IdSituacao].Tipo);
					// The weekday is the pt-BR abbreviation, whatever the machine's culture.
					// Absences sum the Falta and Afastamento situations.
					linha.AdicionaLinhaSubordinada(new LinhaRelatorio(new DiaEspelho { Data = data, DiaSemana = data.ToString("ddd", new System.Globalization.CultureInfo("pt-BR")),
						Marcacoes = PontoPeriodo.Texto(ponto.Marcacoes(funcionario.Id, data)), Normais = PontoPeriodo.Horas(dia[TipoSituacao.Normal]),
						Extras = PontoPeriodo.Horas(dia[TipoSituacao.EhHoraExtra]), Ausencias = PontoPeriodo.Horas(dia[TipoSituacao.Falta].Concat(dia[TipoSituacao.Afastamento])) }));
				}
				return linha;
			};
			if (filtro.AgruparPorDepartamento)
			{
				Dictionary<ushort, Departamento> departamentos = new DepartamentoBiz(empresa).Busca().ToDictionary(d => d.Id);
				// Departments follow their code. Employees whose department is not in the table
				// sort as code 0, so they come first. GroupBy keeps the employee order chosen
				// above within each group.
				foreach (var grupo in funcionarios.GroupBy(f => f.IdDepartamento).OrderBy(g => departamentos.TryGetValue(g.Key, out Departamento d) ? d.Codigo : 0))
				{
					var linha = new LinhaRelatorio(departamentos.TryGetValue(grupo.Key, out Departamento departamento) ? departamento : new Departamento { Descricao = "(Sem departamento)" });
					foreach (Funcionario funcionario in grupo)
						linha.AdicionaLinhaSubordinada(linhaFuncionario(funcionario));
					gerador.AdicionaLinha(linha);
				}
			}
			else
			{
				foreach (Funcionario funcionario in funcionarios)
					gerador.AdicionaLinha(linhaFuncionario(funcionario));
			}
			// The header shows the period in the DDMMYYYY format.
			gerador.SetCabecalhoPeriodo(filtro.InicioApuracao, filtro.FinalApuracao, FormatoColunaRel.DDMMYYYY);
		}
	}
}
