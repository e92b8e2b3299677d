using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;

namespace WK.Radar.Ponto.Objetos
{
	/// <summary>The calculated days the hour bank is computed from.</summary>
	public interface ICalculoBhDataSource
	{
		IEnumerable<DiaApurado> DiasApurados { get; }
	}

	/// <summary>The schedule of an employee on a date.</summary>
	public class HorarioApuracao
	{
		public Horario Horario { get; set; }
	}
}

namespace WK.Radar.Ponto.Biz
{
	/// <summary>The kinds of hour-bank movement: a day's credit or debit, and the period's closing balance.</summary>
	public enum TipoMovimentoBH
	{
		[EnumDescricao("Movimento do dia")] DIA,
		[EnumDescricao("Saldo do período")] PAR,
	}

	/// <summary>An amount of hours.</summary>
	public class SaldoBancoHoras
	{
		public Hora TotalHoras { get; set; }
	}

	/// <summary>A movement of the hour bank: hours added or taken on a day, or the closing balance.</summary>
	public class MovimentoBancoDeHoras
	{
		public DateTime Data { get; set; }
		public TipoMovimentoBH Tipo { get; set; }
		/// <summary>Soma or Subtracao; for the closing balance, Subtracao when it is negative.</summary>
		public TipoOperacao TipoOperacaoSaldo { get; set; }
		public SaldoBancoHoras SaldoCompensacao { get; set; }
	}


	/// <summary>The company's personalization (personalizacao.xml).</summary>
	public class PontoBaseBiz : BaseBiz
	{
		private static readonly RadarXmlDataService<InformacoesPersonalizacao> dados = new RadarXmlDataService<InformacoesPersonalizacao>(Modulo.Default, "personalizacao", "personalizacao");

		public static InformacoesPersonalizacao LeInformacoesPersonalizacao(AbreEmpresaResult empresa)
		{
			return dados.Busca(empresa).FirstOrDefault() ?? new InformacoesPersonalizacao();
		}
	}

	/// <summary>The calculated days of employees, stored ones merged with days given.</summary>
	public class CachedApuracoesDataSource
	{
		private class DataSource : ICalculoBhDataSource
		{
			public IEnumerable<DiaApurado> DiasApurados { get; set; }
		}

		private readonly AbreEmpresaResult empresa;

		public CachedApuracoesDataSource(AbreEmpresaResult empresa)
		{
			this.empresa = empresa;
		}

		/// <summary>The employee's days given, with the days of the other stored calculations before them.</summary>
		public ICalculoBhDataSource GetMergedDataSource(Funcionario funcionario, IEnumerable<DiaApurado> dias)
		{
			var diasDados = dias.ToList();
			DateTime primeiro = diasDados.Select(d => d.Data).DefaultIfEmpty(DateTime.MaxValue).Min();
			var apuracaoBiz = new ApuracaoBiz(empresa);
			var anteriores = new CalculoBiz(empresa).Busca().Where(c => c.FinalPonto < primeiro)
				.Select(c => apuracaoBiz.Le(c.Id)?.GetFuncionarioApurado(funcionario.Id)).Where(f => f != null).SelectMany(f => f.DiasApurados);
			return new DataSource { DiasApurados = anteriores.Concat(diasDados).OrderBy(d => d.Data).ToList() };
		}
	}

	/// <summary>What the calculation knows of an employee's days: punches, schedule and hour bank.</summary>
	public class BuscaInfoApuracaoBiz : BaseBiz
	{
		private DateTime inicio, fim;
		private MotorApuracao motor;
		private ILookup<uint, Marcacao> marcacoes;
		private Dictionary<ushort, Situacao> situacoes;

		public BuscaInfoApuracaoBiz(AbreEmpresaResult empresa) : base(empresa) { }

		public void SetPeriodoApuracao(DateTime inicio, DateTime fim)
		{
			this.inicio = inicio;
			this.fim = fim;
			motor = null;
			marcacoes = null;
		}

		private MotorApuracao Motor
		{
			get
			{
				return motor ?? (motor = new MotorApuracao(Empresa, new ParametrosApuracao(new Calculo { InicioPonto = inicio, FinalPonto = fim }, null)));
			}
		}

		/// <summary>The punches of the employee on the date, in time order.</summary>
		public IEnumerable<Marcacao> GetMarcacoesDoDia(Funcionario funcionario, DateTime data)
		{
			if (marcacoes == null)
				marcacoes = new MarcacaoBiz(Empresa).Busca().ToLookup(m => m.IdFuncionario);
			return marcacoes[funcionario.Id].Where(m => m.Data.Date == data.Date).OrderBy(m => m.Data).ToList();
		}

		/// <summary>The schedule of the employee on the date (its Horario is null on a day off).</summary>
		public HorarioApuracao GetHorarioApuracao(Funcionario funcionario, DateTime data)
		{
			return new HorarioApuracao { Horario = Motor.HorarioDoDia(funcionario, data) ?? new Horario() };
		}

		/// <summary>
		/// One movement per day whose situations credit or debit the bank, up to fim, closing with
		/// the period's balance (PAR; Subtracao when negative).
		/// </summary>
		public ICollection<MovimentoBancoDeHoras> GetMovimentosBH(ICalculoBhDataSource dataSource, DateTime inicio, DateTime fim)
		{
			if (situacoes == null)
				situacoes = new SituacaoBiz(Empresa).Busca().ToDictionary(s => s.Id);
			var movimentos = new List<MovimentoBancoDeHoras>();
			double saldo = 0;
			foreach (DiaApurado dia in dataSource.DiasApurados.Where(d => d.Data.Date <= fim.Date))
			{
				double horas = 0;
				foreach (SituacaoApurada situacao in dia.SituacoesApuradas)
				{
					if (!situacoes.TryGetValue(situacao.IdSituacao, out Situacao s) || s.OperacaoBancoHoras == TipoOperacao.Nenhuma)
						continue;
					double total = situacao.Horas.HorasDiurnas + situacao.Horas.HorasNoturnas;
					horas += s.OperacaoBancoHoras == TipoOperacao.Soma ? total : -total;
				}
				if (Math.Abs(horas) < 1e-9)
					continue;
				saldo += horas;
				movimentos.Add(Movimento(dia.Data, TipoMovimentoBH.DIA, horas));
			}
			movimentos.Add(Movimento(fim, TipoMovimentoBH.PAR, saldo));
			return movimentos;
		}

		private static MovimentoBancoDeHoras Movimento(DateTime data, TipoMovimentoBH tipo, double horas)
		{
			return new MovimentoBancoDeHoras
			{
				Data = data,
				Tipo = tipo,
				TipoOperacaoSaldo = horas < 0 ? TipoOperacao.Subtracao : TipoOperacao.Soma,
				SaldoCompensacao = new SaldoBancoHoras { TotalHoras = Hora.DasHoras(Math.Abs(horas)) },
			};
		}
	}
}
