using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;

namespace WK.Radar.Ponto.Objetos
{
	/// <summary>The hours of a calculated situation, by day and by night.</summary>
	[Serializable]
	public class HorasApuradas
	{
		public double HorasDiurnas { get; set; }
		public double HorasNoturnas { get; set; }
	}

	/// <summary>The hours of one situation on one day.</summary>
	[Serializable]
	public class SituacaoApurada : WKObject
	{
		public SituacaoApurada()
		{
			Horas = new HorasApuradas();
			IdCustomExcedenteUtilizado = string.Empty;
		}

		public ushort IdSituacao { get; set; }
		public HorasApuradas Horas { get; set; }
		/// <summary>"&lt;kind&gt;|&lt;rule id&gt;" of the special overtime rule applied, else empty.</summary>
		public string IdCustomExcedenteUtilizado { get; set; }

		protected override object CloneObject()
		{
			var copia = (SituacaoApurada)base.CloneObject();
			copia.Horas = new HorasApuradas { HorasDiurnas = Horas.HorasDiurnas, HorasNoturnas = Horas.HorasNoturnas };
			return copia;
		}
	}

	/// <summary>The calculated situations of an employee on one day.</summary>
	[Serializable]
	public class DiaApurado : WKObject
	{
		public DiaApurado() { SituacoesApuradas = new List<SituacaoApurada>(); }

		public DateTime Data { get; set; }
		public List<SituacaoApurada> SituacoesApuradas { get; set; }

		protected override object CloneObject()
		{
			var copia = (DiaApurado)base.CloneObject();
			copia.SituacoesApuradas = SituacoesApuradas.CloneGenericList();
			return copia;
		}
	}

	/// <summary>The calculated days of an employee.</summary>
	[Serializable]
	public class FuncionarioApurado : WKObject
	{
		public FuncionarioApurado() { DiasApurados = new List<DiaApurado>(); }

		public uint IdFuncionario { get; set; }
		public List<DiaApurado> DiasApurados { get; set; }

		protected override object CloneObject()
		{
			var copia = (FuncionarioApurado)base.CloneObject();
			copia.DiasApurados = DiasApurados.CloneGenericList();
			return copia;
		}
	}

	/// <summary>The stored result of one calculation: one entry per employee.</summary>
	[Serializable]
	public class FuncionariosApuradosList : List<FuncionarioApurado>, ICloneable
	{
		public uint IdCalculo { get; set; }

		public FuncionarioApurado GetFuncionarioApurado(uint idFuncionario)
		{
			return Find(f => f.IdFuncionario == idFuncionario);
		}

		public bool ExisteFuncionarioApurado(uint idFuncionario)
		{
			return GetFuncionarioApurado(idFuncionario) != null;
		}

		public void RemoveFuncionarioApurado(uint idFuncionario)
		{
			RemoveAll(f => f.IdFuncionario == idFuncionario);
		}

		public object Clone()
		{
			var copia = new FuncionariosApuradosList { IdCalculo = IdCalculo };
			copia.AddRange(this.CloneGenericList());
			return copia;
		}
	}

	/// <summary>Which results to read: of these calculations and employees (none: all), or of the
	/// calculations whose punch period meets this one.</summary>
	public class ApuracaoFiltro
	{
		public ApuracaoFiltro()
		{
			Calculos = new List<uint>();
			Funcionarios = new List<uint>();
		}

		public List<uint> Calculos { get; }
		public List<uint> Funcionarios { get; }
		public DateTime InicioPeriodoPonto { get; set; }
		public DateTime FimPeriodoPonto { get; set; }
	}

	/// <summary>How a calculation's result is stored (apuracoes.xml).</summary>
	[Serializable]
	public class ApuracaoArmazenada
	{
		public ApuracaoArmazenada() { Funcionarios = new List<FuncionarioApurado>(); }

		public uint Id { get; set; }
		public List<FuncionarioApurado> Funcionarios { get; set; }
	}
}

namespace WK.Radar.Biz
{
	/// <summary>The calculations of the company (calculos.xml) and its periods (periodo.xml).</summary>
	public class CalculoBiz : CadastroBiz<Calculo>
	{
		private static readonly RadarXmlDataService<Calculo> dados = new RadarXmlDataService<Calculo>(Modulo.Ponto, "calculos", "calculo");
		private static readonly RadarXmlDataService<PeriodoMovimentacaoBloqueio> periodo = new RadarXmlDataService<PeriodoMovimentacaoBloqueio>(Modulo.Ponto, "periodo", "periodo");

		public CalculoBiz() : this(null) { }
		public CalculoBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public Calculo[] Busca(CalculoFiltro filtro)
		{
			return Busca().Where(filtro.Aceita).ToArray();
		}

		/// <summary>
		/// Saves the calculation's own data (a new one gets its id, and the next free code when it
		/// has none); its punch period may not meet another's.
		/// </summary>
		public void GravaSimplificado(ref Calculo calculo)
		{
			VerificaTemEmpresaAberta();
			Calculo novo = calculo;
			Calculo[] calculos = Busca();
			if (calculos.Any(c => c.Id != novo.Id && c.TipoFolha == novo.TipoFolha && c.TipoFolhaGerada != TipoFolhaGerada.Simulada
				&& DateTimeHelper.TemInterseccaoPeriodo(c.InicioPonto, c.FinalPonto, novo.InicioPonto, novo.FinalPonto)))
				throw new WKConsistenciaException("O período ponto do cálculo coincide com o de outro cálculo.");
			if (calculo.Id == 0 && calculo.Codigo == 0)
				calculo.Codigo = ProximoCodigo(calculos, c => c.Codigo);
			dados.Grava(Empresa, ref calculo);
		}

		public PeriodosEmpresarial GetPeriodosEmpresarial()
		{
			PeriodoMovimentacaoBloqueio periodo = LePeriodoMovimentacaoBloqueio();
			return new PeriodosEmpresarial { DataInferiorMovimentacao = periodo.InicioMovimentacao.DataInicial, DataSuperiorMovimentacao = periodo.TerminoMovimentacao.DataFinal };
		}

		/// <summary>The company's periods; a company without them has an empty one.</summary>
		public PeriodoMovimentacaoBloqueio LePeriodoMovimentacaoBloqueio()
		{
			VerificaTemEmpresaAberta();
			return periodo.Busca(Empresa).FirstOrDefault() ?? new PeriodoMovimentacaoBloqueio();
		}
	}
}

