using System;
using System.Collections.Generic;

namespace WK.Radar.Objetos
{
	public enum TipoFolha
	{
		[EnumDescricao("Efetiva")] Efetiva,
	}

	/// <summary>How the calculation came to be.</summary>
	public enum TipoFolhaGerada
	{
		[EnumDescricao("Normal")] Normal,
		[EnumDescricao("Simulada")] Simulada,
		[EnumDescricao("Integração")] Integracao,
		[EnumDescricao("Automático")] AutomaticoMatemagica,
	}

	public enum TipoSituacaoCalculo
	{
		[EnumDescricao("Aberto")] Aberto,
		[EnumDescricao("Calculado")] Calculado,
	}

	/// <summary>A calculation of the company: its competences and the periods of punches and payroll.</summary>
	[Serializable]
	public class Calculo : WKObject
	{
		public Calculo()
		{
			Competencia = new Competencia();
			CompetenciaCalculo = new Competencia();
			FuncionariosApuracao = new List<uint>();
		}

		public uint Id { get; set; }
		public ushort Codigo { get; set; }
		/// <summary>The reference month.</summary>
		public Competencia Competencia { get; set; }
		/// <summary>The month the calculation belongs to.</summary>
		public Competencia CompetenciaCalculo { get; set; }
		public TipoFolha TipoFolha { get; set; }
		public TipoFolhaGerada TipoFolhaGerada { get; set; }
		public TipoSituacaoCalculo TipoSituacaoCalculo { get; set; }
		public DateTime InicioPonto { get; set; }
		public DateTime FinalPonto { get; set; }
		public DateTime InicioFolha { get; set; }
		public DateTime FinalFolha { get; set; }
		public DateTime Pagamento { get; set; }
		/// <summary>The employees whose results the calculation holds.</summary>
		public List<uint> FuncionariosApuracao { get; set; }

		/// <summary>The employees who may take part: admitted by the end of the punch period and not dismissed before its start.</summary>
		public Func<Funcionario, bool> CriaFiltroFuncionariosPodemParticipar()
		{
			return f => f.DataAdmissao.Date <= FinalPonto.Date && !f.EstaDemitido(InicioPonto);
		}

		protected override object CloneObject()
		{
			var copia = (Calculo)base.CloneObject();
			copia.FuncionariosApuracao = new List<uint>(FuncionariosApuracao);
			return copia;
		}
	}

	/// <summary>Which calculations to read: kinds of payroll, ranges of competences, simulated ones.</summary>
	public class CalculoFiltro
	{
		public TipoFolha[] TipoFolha { get; set; }
		public Competencia CompetenciaInicial { get; set; }
		public Competencia CompetenciaFinal { get; set; }
		public Competencia CompetenciaCalculoInicial { get; set; }
		public Competencia CompetenciaCalculoFinal { get; set; }
		public bool IncluirSimulado { get; set; }
		/// <summary>Only the calculations that came to be this way.</summary>
		public TipoFolhaGerada? TipoFolhaGerada { get; set; }

		public bool Aceita(Calculo c)
		{
			return (TipoFolha == null || Array.IndexOf(TipoFolha, c.TipoFolha) >= 0)
				&& (TipoFolhaGerada == null || c.TipoFolhaGerada == TipoFolhaGerada)
				&& (CompetenciaInicial == null || c.Competencia >= CompetenciaInicial)
				&& (CompetenciaFinal == null || c.Competencia <= CompetenciaFinal)
				&& (CompetenciaCalculoInicial == null || c.CompetenciaCalculo >= CompetenciaCalculoInicial)
				&& (CompetenciaCalculoFinal == null || c.CompetenciaCalculo <= CompetenciaCalculoFinal)
				&& (IncluirSimulado || c.TipoFolhaGerada != WK.Radar.Objetos.TipoFolhaGerada.Simulada);
		}
	}

	/// <summary>The periods of the company: what is shown, what may still be moved, what is locked.</summary>
	[Serializable]
	public class PeriodoMovimentacaoBloqueio
	{
		public uint Id { get; set; }
		public PeriodoMovimentacaoBloqueio()
		{
			InicioVisualizacao = new MesAno(1, 1);
			TerminoVisualizacao = new MesAno(1, 1);
			InicioMovimentacao = new MesAno(1, 1);
			TerminoMovimentacao = new MesAno(1, 1);
		}

		public MesAno InicioVisualizacao { get; set; }
		public MesAno TerminoVisualizacao { get; set; }
		public MesAno InicioMovimentacao { get; set; }
		public MesAno TerminoMovimentacao { get; set; }
		/// <summary>The last locked month.</summary>
		public Competencia BloquearAte { get; set; }

		public Competencia CompetenciaInicioVisualizacao { get { return new Competencia(InicioVisualizacao); } }
		public Competencia CompetenciaTerminoVisualizacao { get { return new Competencia(TerminoVisualizacao); } }
	}

	/// <summary>The company's movement period: the dates that may still be changed.</summary>
	public class PeriodosEmpresarial
	{
		public DateTime DataInferiorMovimentacao { get; set; }
		public DateTime DataSuperiorMovimentacao { get; set; }
	}
}

namespace WK.Radar.Objetos.Comparers
{
	/// <summary>Orders calculations by code.</summary>
	public class CalculoCodigoComparer : System.Collections.IComparer, IComparer<Calculo>
	{
		public int Compare(Calculo x, Calculo y) { return x.Codigo.CompareTo(y.Codigo); }
		public int Compare(object x, object y) { return Compare((Calculo)x, (Calculo)y); }
	}

	/// <summary>Orders calculations by competence, then code; descending when asked.</summary>
	public class CalculoComparer : System.Collections.IComparer, IComparer<Calculo>
	{
		private readonly bool crescente;

		public CalculoComparer(bool crescente) { this.crescente = crescente; }

		public int Compare(Calculo x, Calculo y)
		{
			int ordem = x.CompetenciaCalculo.CompareTo(y.CompetenciaCalculo);
			if (ordem == 0)
				ordem = x.Codigo.CompareTo(y.Codigo);
			return crescente ? ordem : -ordem;
		}

		public int Compare(object x, object y) { return Compare((Calculo)x, (Calculo)y); }
	}
}
