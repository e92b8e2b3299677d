/*
 * Runs the time calculation and stores its results. FazApuracao takes the calculation's employees
 * in code order and, for each one, uses a hand-altered result if one is given or asks
 * MotorApuracao to compute it. MotorApuracao loads schedules, programmings, punches, occurrences
 * and overtime rules once per run. It builds each day from set operations on Intervalo stretches
 * and splits hours into day and night, rounded to four decimals. Le, Busca, Grava and Exclui read
 * and write the stored results, keyed by calculation id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Remoting;

namespace WK.Radar.Ponto.Objetos
{
	/// <summary>What a calculation run covers and how.</summary>
	public class ParametrosApuracao
	{
		public ParametrosApuracao(Calculo calculo, RemoteEventHandler remoteEventHandler)
		{
			Calculo = calculo;
			RemoteEventHandler = remoteEventHandler;
			// The run covers the calculation's punch period unless the caller changes these two
			// properties afterwards.
			InicioPeriodoApuracao = calculo.InicioPonto;
			FimPeriodoApuracao = calculo.FinalPonto;
		}

		public Calculo Calculo { get; }
		public RemoteEventHandler RemoteEventHandler { get; }
		public DateTime InicioPeriodoApuracao { get; set; }
		public DateTime FimPeriodoApuracao { get; set; }
		/// <summary>Results altered by hand, kept for their employees instead of being computed.</summary>
		public FuncionariosApuradosList ApuracaoAlterada { get; set; }
		public bool PreAssinalarMarcacoes { get; set; }
		/// <summary>Whether the punch times of the occurrences count as punches.</summary>
		public bool GerarMarcacoesOcorrencias { get; set; }
		/// <summary>Whether the days already stored keep their values.</summary>
		public bool ManterValoresApuracaoAnterior { get; set; }
	}

	/// <summary>
	/// Returned by FazApuracao. After a failure, FuncionariosApurados may be null or hold only the
	/// employees done before the error.
	/// </summary>
	public class ResultadoApuracao
	{
		public FuncionariosApuradosList FuncionariosApurados { get; set; }
		/// <summary>The stored result has days after the period run.</summary>
		public bool TemApuracoesPosteriores { get; set; }
		public Exception ApuracaoException { get; set; }
	}
}

namespace WK.Radar.Ponto.Biz
{
	/// <summary>
	/// The calculation: for each employee and day, the worked time inside the day's schedule is
	/// normal (day) or night time, the worked time outside it is overtime (split across the bands
	/// of a special overtime rule that reaches the employee that day) and the scheduled time not
	/// worked is absence; extras and absences up to the schedule's tolerance are left out.
	/// </summary>
	public class ApuracaoBiz : BaseBiz
	{
		/// <summary>
		/// Results are stored per calculation id in the Ponto module's apuracoes data.
		/// </summary>
		private static readonly RadarXmlDataService<ApuracaoArmazenada> dados = new RadarXmlDataService<ApuracaoArmazenada>(Modulo.Ponto, "apuracoes", "apuracao");

		/// <summary>The kinds of payroll whose calculations the time-tracking module runs.</summary>
		public static readonly TipoFolha[] TiposFolhaRadarPonto = { TipoFolha.Efetiva };

		public ApuracaoBiz() { }
		public ApuracaoBiz(AbreEmpresaResult empresa) : base(empresa) { }

		/// <summary>The stored result of the calculation, else null.</summary>
		public FuncionariosApuradosList Le(uint idCalculo)
		{
			VerificaTemEmpresaAberta();
			ApuracaoArmazenada armazenada = dados.Le(Empresa, idCalculo);
			if (armazenada == null)
				return null;
			var lista = new FuncionariosApuradosList { IdCalculo = idCalculo };
			lista.AddRange(armazenada.Funcionarios);
			return lista;
		}

		/// <summary>The results of the calculations whose punch period meets the filter's (open when its end is zeroed).</summary>
		public FuncionariosApuradosList[] Busca(ApuracaoFiltro filtro)
		{
			DateTime fim = filtro.FimPeriodoPonto.EhDataZerada() ? DateTime.MaxValue : filtro.FimPeriodoPonto;
			// A non-empty Calculos list replaces the period test. A calculation with nothing
			// stored still yields an empty list carrying its id.
			var resultados = new CalculoBiz(Empresa).Busca()
				.Where(c => filtro.Calculos.Count > 0 ? filtro.Calculos.Contains(c.Id)
					: DateTimeHelper.TemInterseccaoPeriodo(c.InicioPonto, c.FinalPonto, filtro.InicioPeriodoPonto, fim))
				.Select(c => Le(c.Id) ?? new FuncionariosApuradosList { IdCalculo = c.Id }).ToArray();
			// The employee filter trims the lists just read, not the stored data.
			if (filtro.Funcionarios.Count > 0)
				foreach (FuncionariosApuradosList resultado in resultados)
					resultado.RemoveAll(f => !filtro.Funcionarios.Contains(f.IdFuncionario));
			return resultados;
		}

		/// <summary>
		/// Stores the employees of the result in the calculation's result (replacing theirs) and
		/// removes the given employees from it and from the calculation.
		/// </summary>
		public void Grava(Calculo calculo, FuncionariosApuradosList apuracao, uint[] idsFuncionariosRemover)
		{
			VerificaTemEmpresaAberta();
			// Null means there is nothing to remove.
			var remover = new HashSet<uint>(idsFuncionariosRemover ?? new uint[0]);
			// The calculation is saved first, which checks its period against the others and gives
			// a new one its id. That id is the key under which the result is stored below.
			calculo.FuncionariosApuracao.RemoveAll(remover.Contains);
			calculo.TipoSituacaoCalculo = TipoSituacaoCalculo.Calculado;
			new CalculoBiz(Empresa).GravaSimplificado(ref calculo);
			var armazenada = dados.Le(Empresa, calculo.Id) ?? new ApuracaoArmazenada { Id = calculo.Id };
			// Stored entries being removed or replaced are dropped, then the new ones are
			// appended. For example, stored {1,2,3}, apuracao {2} and remove {3} leaves 1 and the
			// new 2; employees absent from apuracao keep their days.
			armazenada.Funcionarios.RemoveAll(f => remover.Contains(f.IdFuncionario) || apuracao.ExisteFuncionarioApurado(f.IdFuncionario));
			armazenada.Funcionarios.AddRange(apuracao.Where(f => !remover.Contains(f.IdFuncionario)));
			dados.Grava(Empresa, ref armazenada);
		}

		public void Exclui(uint idCalculo)
		{
			VerificaTemEmpresaAberta();
			dados.Exclui(Empresa, idCalculo);
		}

		/// <summary>Runs the calculation; a failure comes back in ApuracaoException.</summary>
		public ResultadoApuracao FazApuracao(AbreEmpresaResult empresa, ParametrosApuracao parametros)
		{
			// The company arrives with this call, which overrides whatever the constructor set.
			Empresa = empresa;
			var resultado = new ResultadoApuracao();
			// A no-op handler lets the loop and the finally block report progress without null
			// checks.
			RemoteEventHandler progresso = parametros.RemoteEventHandler ?? ((s, e) => { });
			try
			{
				Calculo calculo = parametros.Calculo;
				// A new calculation (Id 0) has nothing stored, and the result's IdCalculo stays 0
				// unless a stored result exists.
				FuncionariosApuradosList anterior = calculo.Id == 0 ? null : Le(calculo.Id);
				resultado.FuncionariosApurados = new FuncionariosApuradosList { IdCalculo = anterior == null ? 0 : calculo.Id };
				// Set when stored days fall after the new period end, as happens when a period is
				// shortened.
				resultado.TemApuracoesPosteriores = anterior != null && anterior.Any(f => f.DiasApurados.Any(d => d.Data.Date > parametros.FimPeriodoApuracao.Date));
				var motor = new MotorApuracao(Empresa, parametros);
				// An empty FuncionariosApuracao means every employee.
				Funcionario[] funcionarios = new FuncionarioBiz(Empresa).Busca()
					.Where(f => calculo.FuncionariosApuracao.Count == 0 || calculo.FuncionariosApuracao.Contains(f.Id)).OrderBy(f => f.Codigo).ToArray();
				for (int i = 0; i < funcionarios.Length; i++)
				{
					Funcionario funcionario = funcionarios[i];
					progresso(this, new RemoteEventArgs(string.Format("Calculando {0} - {1}", funcionario.Codigo, funcionario.Nome), i, funcionarios.Length));
					FuncionarioApurado alterado = parametros.ApuracaoAlterada?.GetFuncionarioApurado(funcionario.Id);
					// A hand-altered result replaces computation. Otherwise stored days are reused
					// only when ManterValoresApuracaoAnterior is set.
					FuncionarioApurado apurado = alterado ?? motor.Apura(funcionario, parametros.ManterValoresApuracaoAnterior ? anterior?.GetFuncionarioApurado(funcionario.Id) : null);
					// Null means the employee was not employed in the period, so the employee is
					// left out.
					if (apurado != null)
						resultado.FuncionariosApurados.Add(apurado);
				}
			}
			catch (Exception e)
			{
				// A WKException passes through as is, and anything else is wrapped with a generic
				// message. The exception is returned, not thrown.
				resultado.ApuracaoException = e is WKException ? e : new WKBizException("Não foi possível efetuar a apuração.", e);
			}
			finally
			{
				// The end event fires on success and on failure alike.
				progresso(this, RemoteEventArgs.Fim("Apuração concluída."));
			}
			return resultado;
		}
	}

	/// <summary>The rules of the calculation of one run.</summary>
	internal class MotorApuracao
	{
		private readonly ParametrosApuracao parametros;
		private readonly PropriedadesPonto propriedades;
		private readonly Dictionary<ushort, Horario> horarios;
		private readonly Dictionary<ushort, Escala> escalas;
		private readonly Programacao[] programacoes;
		private readonly ILookup<uint, Marcacao> marcacoes;
		private readonly OcorrenciaPonto[] ocorrencias;
		private readonly Excedente[] excedentes;

		public MotorApuracao(AbreEmpresaResult empresa, ParametrosApuracao parametros)
		{
			this.parametros = parametros;
			var marcacaoBiz = new MarcacaoBiz(empresa);
			propriedades = marcacaoBiz.LePropriedadesPonto();
			horarios = new HorarioBiz(empresa).Busca().ToDictionary(h => h.Id);
			escalas = new EscalaBiz(empresa).Busca().ToDictionary(e => e.Id);
			programacoes = new ProgramacaoBiz(empresa).Busca();
			// Only punches that count, grouped by employee, read once for the whole run.
			marcacoes = marcacaoBiz.Busca().Where(m => m.EhMarcacaoApuravel).ToLookup(m => m.IdFuncionario);
			// Occurrences are loaded only when their punch times are to count as punches.
			ocorrencias = parametros.GerarMarcacoesOcorrencias ? new OcorrenciaPontoBiz(empresa).Busca() : new OcorrenciaPonto[0];
			// Rules of kind Nenhum never apply, so they are dropped here.
			excedentes = new ExcedenteBiz(empresa).Busca().Where(e => e.TipoExcedente != TipoExcedente.Nenhum).ToArray();
		}

		/// <summary>The employee's days of the period, null when they were not employed in it.</summary>
		public FuncionarioApurado Apura(Funcionario funcionario, FuncionarioApurado anterior)
		{
			DateTime inicio = parametros.InicioPeriodoApuracao.Date;
			DateTime fim = parametros.FimPeriodoApuracao.Date;
			// An employee admitted after the period, or dismissed by its start, gets no result.
			if (funcionario.DataAdmissao.Date > fim || funcionario.EstaDemitido(inicio))
				return null;
			// The loop is clipped to the employment: a period from day 1 to 31 with admission on
			// day 10 runs from 10 to 31.
			if (funcionario.DataAdmissao.Date > inicio)
				inicio = funcionario.DataAdmissao.Date;
			if (funcionario.DataDemissao != DateTime.MinValue && funcionario.DataDemissao.Date < fim)
				fim = funcionario.DataDemissao.Date;
			var apurado = new FuncionarioApurado { IdFuncionario = funcionario.Id };
			// Overtime totals per rule and week or month, shared by all days of this employee so
			// that bands carry over from day to day.
			var acumulado = new Dictionary<string, double>();
			for (DateTime data = inicio; data <= fim; data = data.AddDays(1))
			{
				// A stored day for the date is kept as it is instead of being recomputed. It then
				// adds nothing to acumulado.
				DiaApurado diaAnterior = anterior?.DiasApurados.Find(d => d.Data.Date == data);
				apurado.DiasApurados.Add(diaAnterior ?? ApuraDia(funcionario, data, acumulado));
			}
			return apurado;
		}

		/// <summary>The schedule of the employee on the date, null on a day off.</summary>
		public Horario HorarioDoDia(Funcionario funcionario, DateTime data)
		{
			// When programmings overlap on the date, the last one in the list wins.
			Programacao programacao = programacoes.LastOrDefault(p => p.IdsFuncionarios.Contains(funcionario.Id) && DateTimeHelper.DataNoPeriodo(data, p.DataInicial, p.DataFinal));
			ushort idHorario;
			if (programacao != null && programacao.Tipo == TipoProgramacao.Horario)
				idHorario = programacao.IdHorario;
			else
			{
				// Without a schedule programming, the scale comes from a scale programming, else
				// from the employee's Ponto data, else 0.
				ushort idEscala = programacao != null && programacao.Tipo == TipoProgramacao.Escala ? programacao.IdEscala
					: ((FuncionarioPontoInformacaoAdicional)funcionario.GetInformacaoAdicional(Modulo.Ponto))?.IdEscala ?? 0;
				idHorario = escalas.TryGetValue(idEscala, out Escala escala) ? escala.IdHorario(data) : (ushort)0;
			}
			// An unknown id, or 0, gives null, which is treated as a day off.
			return horarios.TryGetValue(idHorario, out Horario horario) ? horario : null;
		}

		private DiaApurado ApuraDia(Funcionario funcionario, DateTime data, Dictionary<string, double> acumulado)
		{
			var dia = new DiaApurado { Data = data };
			Horario horario = HorarioDoDia(funcionario, data);
			// The day's punches and occurrence times are merged, de-duplicated and sorted.
			// Occurrence times are offsets from the day's midnight.
			List<DateTime> batidas = marcacoes[funcionario.Id].Where(m => m.Data.Date == data).Select(m => m.Data)
				.Concat(ocorrencias.Where(o => o.IdsFuncionarios.Contains(funcionario.Id) && DateTimeHelper.DataNoPeriodo(data, o.DataInicio, o.DataFim))
					.SelectMany(o => o.Marcacoes).Select(m => data + m.Hora.Valor))
				.Distinct().OrderBy(d => d).ToList();
			var trabalhado = new List<Intervalo>();
			// Punches pair in order, first with second and third with fourth. An odd last punch is
			// dropped: 08:00 12:00 13:00 gives only 08:00–12:00.
			for (int i = 0; i + 1 < batidas.Count; i += 2)
				trabalhado.Add(new Intervalo(batidas[i], batidas[i + 1]));
			// Without a schedule nothing is expected, so all worked time is extra and there is no
			// absence.
			var previsto = horario == null ? new List<Intervalo>() : horario.Turnos.Select(t => Turno(horario, t, data, batidas)).ToList();

			// normal is time worked inside the shifts, extra is time worked outside them, and
			// falta is time scheduled but not worked.
			List<Intervalo> normal = Intervalo.Interseccao(trabalhado, previsto);
			List<Intervalo> extra = Intervalo.Diferenca(trabalhado, previsto);
			List<Intervalo> falta = Intervalo.Diferenca(previsto, trabalhado);
			TimeSpan tolerancia = horario == null ? TimeSpan.Zero : horario.Tolerancia;
			// Tolerance is all or nothing. With 10 minutes, 10 minutes of extra are dropped
			// entirely, while 11 are kept entirely.
			if (Intervalo.Total(extra) <= tolerancia)
				extra.Clear();
			if (Intervalo.Total(falta) <= tolerancia)
				falta.Clear();

			// Normal time splits into day hours under IdSituacaoNormal and night hours under
			// IdSituacaoNoturna. Absence counts wholly as day hours.
			Adiciona(dia, propriedades.IdSituacaoNormal, "", HorasDiurnas(normal), 0);
			Adiciona(dia, propriedades.IdSituacaoNoturna, "", 0, HorasNoturnas(normal));
			Adiciona(dia, propriedades.IdSituacaoFalta, "", Intervalo.Total(falta).TotalHours, 0);

			// The first rule in the list that reaches the employee on the date decides the bands.
			Excedente regra = excedentes.FirstOrDefault(e => Alcanca(e, funcionario, data));
			if (regra == null)
				Adiciona(dia, propriedades.IdSituacaoExtra, "", HorasDiurnas(extra), HorasNoturnas(extra));
			else
				DistribuiFaixas(dia, regra, extra, acumulado);
			foreach (SituacaoApurada situacao in dia.SituacoesApuradas)
			{
				// Rounding comes after all additions, so the band pieces are summed unrounded.
				situacao.Horas.HorasDiurnas = Math.Round(situacao.Horas.HorasDiurnas, 4);
				situacao.Horas.HorasNoturnas = Math.Round(situacao.Horas.HorasNoturnas, 4);
			}
			return dia;
		}

		/// <summary>
		/// The shift on the date; with a flexible schedule an entry up to AposInicio moves the
		/// whole shift by the delay.
		/// </summary>
		private static Intervalo Turno(Horario horario, TurnoHorario turno, DateTime data, List<DateTime> batidas)
		{
			DateTime inicio = data + turno.HoraInicio.Valor;
			// A shift ending at or before its start crosses midnight: 22:00–06:00 ends at 06:00
			// the next day.
			DateTime fim = data + turno.HoraFim.Valor + (turno.HoraFim.Valor <= turno.HoraInicio.Valor ? TimeSpan.FromDays(1) : TimeSpan.Zero);
			if (horario.TipoMarcacao == TipoMarcacaoHorario.Flexivel && turno.AposInicio != null)
			{
				// The first punch after the start and no later than AposInicio is the late entry.
				// The shift keeps its length, so 08:00–12:00 with entry at 08:10 becomes
				// 08:10–12:10.
				DateTime entrada = batidas.FirstOrDefault(b => b > inicio && b <= data + turno.AposInicio.Valor);
				if (entrada != default(DateTime))
					return new Intervalo(entrada, fim + (entrada - inicio));
			}
			return new Intervalo(inicio, fim);
		}

		private static bool Alcanca(Excedente regra, Funcionario funcionario, DateTime data)
		{
			// DayOfWeek is 0 on Sunday, so the +1 gives Sunday 1 through Saturday 7.
			return data >= regra.InicioVigencia.DataInicial && data <= regra.GetDataTerminoVigencia()
				&& regra.Dias.Contains((TipoDiaEscala)((int)data.DayOfWeek + 1)) && regra.IncidenciasExcedente.Alcanca(funcionario);
		}

		/// <summary>
		/// The overtime, in time order, goes to the band its running total falls in; the total
		/// starts from the overtime of the rule's earlier days in the same week or month.
		/// </summary>
		private void DistribuiFaixas(DiaApurado dia, Excedente regra, List<Intervalo> extra, Dictionary<string, double> acumulado)
		{
			DateTime data = dia.Data;
			// Weekly totals key on the Sunday that opens the week and monthly totals on year and
			// month. Any other kind keys on the day itself.
			string periodo = regra.TipoExcedente == TipoExcedente.Semanal ? data.AddDays(-(int)data.DayOfWeek).ToString("yyyyMMdd")
				: regra.TipoExcedente == TipoExcedente.Mensal ? data.ToString("yyyyMM") : data.ToString("yyyyMMdd");
			// The rule id is part of the key, so different rules keep separate totals.
			string chave = regra.Id + "|" + periodo;
			acumulado.TryGetValue(chave, out double total);
			List<IntervaloRegra> faixas = regra.IntervalosRegra;
			// Stored in IdCustomExcedenteUtilizado, so band hours of different rules under the
			// same situation stay apart.
			string custom = regra.TipoExcedente + "|" + regra.Id;
			foreach (Intervalo trecho in extra.OrderBy(t => t.Inicio))
			{
				DateTime inicio = trecho.Inicio;
				while (inicio < trecho.Fim)
				{
					// The band is the last one whose start the total has reached, with 1e-9
					// absorbing rounding; below every start, the first band is used. This relies
					// on the bands being in ascending start order.
					IntervaloRegra faixa = faixas.LastOrDefault(f => f.HoraInicio.TotalHours <= total + 1e-9) ?? faixas.First();
					// A HoraFim of TimeSpan.MaxValue marks an open last band.
					double limite = faixa.HoraFim == TimeSpan.MaxValue ? double.MaxValue : faixa.HoraFim.TotalHours - total;
					// Each piece fills the current band up to its end. With bands 0–2h and 2h
					// onward, a total of 1.5h and a 1h stretch, 0.5h goes to the first band and
					// the loop continues with 0.5h in the second.
					DateTime fim = limite >= (trecho.Fim - inicio).TotalHours ? trecho.Fim : inicio.AddHours(limite);
					var parte = new List<Intervalo> { new Intervalo(inicio, fim) };
					Adiciona(dia, faixa.IdSituacao, custom, HorasDiurnas(parte), HorasNoturnas(parte));
					total += (fim - inicio).TotalHours;
					inicio = fim;
				}
			}
			// Saved so that later days of the same week or month continue from this total.
			acumulado[chave] = total;
		}

		private double HorasNoturnas(List<Intervalo> intervalos)
		{
			var noturnos = new List<Intervalo>();
			// Night windows are built for the day before each start (a window begun the evening
			// before), the start day and the end day. That way a stretch crossing midnight meets
			// every window it touches.
			foreach (DateTime data in intervalos.SelectMany(i => new[] { i.Inicio.Date.AddDays(-1), i.Inicio.Date, i.Fim.Date }).Distinct())
			{
				DateTime inicio = data + propriedades.InicioNoturno.Valor;
				// A window ending at or before its start runs into the next day, as with
				// 22:00–05:00.
				DateTime fim = data + propriedades.FimNoturno.Valor + (propriedades.FimNoturno.Valor <= propriedades.InicioNoturno.Valor ? TimeSpan.FromDays(1) : TimeSpan.Zero);
				noturnos.Add(new Intervalo(inicio, fim));
			}
			return Intervalo.Total(Intervalo.Interseccao(intervalos, noturnos)).TotalHours;
		}

		private double HorasDiurnas(List<Intervalo> intervalos)
		{
			// Day hours are whatever is not night. For 20:00–23:00 with night from 22:00, the
			// total is 3h, of which 1h is night, leaving 2h of day.
			return Intervalo.Total(intervalos).TotalHours - HorasNoturnas(intervalos);
		}

		private static void Adiciona(DiaApurado dia, ushort idSituacao, string custom, double diurnas, double noturnas)
		{
			// Zero amounts add no entry, so a day without time carries no situations.
			if (diurnas < 1e-9 && noturnas < 1e-9)
				return;
			// Amounts with the same situation and rule tag accumulate into one entry.
			SituacaoApurada situacao = dia.SituacoesApuradas.Find(s => s.IdSituacao == idSituacao && s.IdCustomExcedenteUtilizado == custom);
			if (situacao == null)
				dia.SituacoesApuradas.Add(situacao = new SituacaoApurada { IdSituacao = idSituacao, IdCustomExcedenteUtilizado = custom });
			situacao.Horas.HorasDiurnas += diurnas;
			situacao.Horas.HorasNoturnas += noturnas;
		}
	}

	/// <summary>A stretch of time, with the set operations the calculation needs.</summary>
	internal struct Intervalo
	{
		public Intervalo(DateTime inicio, DateTime fim) { Inicio = inicio; Fim = fim; }

		public DateTime Inicio { get; }
		public DateTime Fim { get; }

		public static TimeSpan Total(IEnumerable<Intervalo> intervalos)
		{
			return intervalos.Aggregate(TimeSpan.Zero, (soma, i) => soma + (i.Fim - i.Inicio));
		}

		/// <summary>
		/// Each pair of an x from a and a y from b adds its overlap. Stretches that only touch add
		/// nothing, because the start must be before the end.
		/// </summary>
		public static List<Intervalo> Interseccao(List<Intervalo> a, List<Intervalo> b)
		{
			var resultado = new List<Intervalo>();
			foreach (Intervalo x in a)
				foreach (Intervalo y in b)
				{
					DateTime inicio = x.Inicio > y.Inicio ? x.Inicio : y.Inicio;
					DateTime fim = x.Fim < y.Fim ? x.Fim : y.Fim;
					if (inicio < fim)
						resultado.Add(new Intervalo(inicio, fim));
				}
			return resultado;
		}

		/// <summary>The parts of a outside every stretch of b.</summary>
		public static List<Intervalo> Diferenca(List<Intervalo> a, List<Intervalo> b)
		{
			var resultado = new List<Intervalo>();
			foreach (Intervalo x in a)
			{
				// Each stretch of b cuts the pieces left, and a piece may split in two:
				// 08:00–18:00 minus 12:00–13:00 gives 08:00–12:00 and 13:00–18:00.
				var restos = new List<Intervalo> { x };
				foreach (Intervalo y in b)
				{
					var novos = new List<Intervalo>();
					foreach (Intervalo r in restos)
					{
						// No overlap, including mere touching at an end, keeps the piece whole.
						if (y.Fim <= r.Inicio || y.Inicio >= r.Fim)
						{
							novos.Add(r);
							continue;
						}
						if (y.Inicio > r.Inicio)
							novos.Add(new Intervalo(r.Inicio, y.Inicio));
						if (y.Fim < r.Fim)
							novos.Add(new Intervalo(y.Fim, r.Fim));
					}
					restos = novos;
				}
				resultado.AddRange(restos);
			}
			return resultado;
		}
	}

	public class HorarioBiz : CadastroBiz<Horario>
	{
		public HorarioBiz(AbreEmpresaResult empresa) : base(empresa, "horarios", "horario", Modulo.Ponto) { }
	}

	public class EscalaBiz : CadastroBiz<Escala>
	{
		public EscalaBiz(AbreEmpresaResult empresa) : base(empresa, "escalas", "escala", Modulo.Ponto) { }
	}

	/// <summary>The programmings of schedules (programacoes.xml).</summary>
	public class ProgramacaoBiz : CadastroBiz<Programacao>
	{
		/// <summary>
		/// Programmings are stored in the Ponto module's programacoes data.
		/// </summary>
		private static readonly RadarXmlDataService<Programacao> dados = new RadarXmlDataService<Programacao>(Modulo.Ponto, "programacoes", "programacao");

		public ProgramacaoBiz() : this(null) { }
		public ProgramacaoBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public void Grava(ref Programacao programacao)
		{
			VerificaTemEmpresaAberta();
			dados.Grava(Empresa, ref programacao);
		}
	}
}
