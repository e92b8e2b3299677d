using System;
using System.Xml.Serialization;

namespace WK.Radar.Objetos
{
	/// <summary>An employee of the company.</summary>
	[Serializable]
	public class Funcionario : WKObject
	{
		/// <summary>The name of the record on screen.</summary>
		public static string DescricaoTela { get { return "empregado"; } }
		public static string DescricaoTelaUpper { get { return "Empregado"; } }
		public static string DescricaoTelaPlural { get { return "empregados"; } }
		public static string DescricaoTelaPluralUpper { get { return "Empregados"; } }

		public Funcionario() { Nome = ""; }

		public uint Id { get; set; }
		public uint Codigo { get; set; }
		public string Nome { get; set; }
		public ushort IdFilial { get; set; }
		public ushort IdSindicato { get; set; }
		public ushort IdDepartamento { get; set; }
		public ushort IdCentroCusto { get; set; }
		public string PisPasep { get; set; }
		public DateTime DataAdmissao { get; set; }
		/// <summary>DateTime.MinValue while the employee works here.</summary>
		public DateTime DataDemissao { get; set; }
		/// <summary>What the time-tracking module keeps of the employee.</summary>
		public WK.Radar.Ponto.Objetos.FuncionarioPontoInformacaoAdicional InformacaoAdicionalPonto { get; set; }

		/// <summary>Whether the employee had left by the date.</summary>
		public bool EstaDemitido(DateTime data)
		{
			return DataDemissao != DateTime.MinValue && DataDemissao.Date < data.Date;
		}

		/// <summary>What the module keeps of the employee, else null.</summary>
		public object GetInformacaoAdicional(Modulo modulo)
		{
			if (modulo != Modulo.Ponto)
				return null;
			if (InformacaoAdicionalPonto == null)
				InformacaoAdicionalPonto = new WK.Radar.Ponto.Objetos.FuncionarioPontoInformacaoAdicional();
			InformacaoAdicionalPonto.Funcionario = this;
			return InformacaoAdicionalPonto;
		}

		protected override object CloneObject()
		{
			var copia = (Funcionario)base.CloneObject();
			if (InformacaoAdicionalPonto != null)
				copia.InformacaoAdicionalPonto = (WK.Radar.Ponto.Objetos.FuncionarioPontoInformacaoAdicional)InformacaoAdicionalPonto.Clone();
			return copia;
		}

		public override string ToString() { return Nome; }
	}

	/// <summary>The employee's code, name and the groups they belong to.</summary>
	public class FuncionarioSimplificado
	{
		public FuncionarioSimplificado(Funcionario funcionario)
		{
			Id = funcionario.Id;
			Codigo = funcionario.Codigo;
			Nome = funcionario.Nome;
			Filial = funcionario.IdFilial;
			Sindicato = funcionario.IdSindicato;
			Departamento = funcionario.IdDepartamento;
			CentroCusto = funcionario.IdCentroCusto;
		}

		public uint Id { get; }
		public uint Codigo { get; }
		public string Nome { get; }
		public ushort Filial { get; }
		public ushort Sindicato { get; }
		public ushort Departamento { get; }
		public ushort CentroCusto { get; }

		public override bool Equals(object obj) { return obj is FuncionarioSimplificado f && f.Id == Id; }
		public override int GetHashCode() { return (int)Id; }
		public override string ToString() { return Nome; }
	}

	/// <summary>A record of a plain register: id, code and description.</summary>
	[Serializable]
	public abstract class Cadastro : WKObject
	{
		public ushort Id { get; set; }
		public ushort Codigo { get; set; }
		public string Descricao { get; set; }

		public override string ToString() { return Descricao; }
	}

	[Serializable]
	public class SindicatoBase : Cadastro { }

	[Serializable]
	public class Departamento : Cadastro { }

	[Serializable]
	public class CentroCusto : Cadastro { }

	/// <summary>The order in which reports list the employees.</summary>
	public enum TipoOrdenacaoFuncionario
	{
		[EnumDescricao("Código")] Codigo,
		[EnumDescricao("Nome")] Nome,
	}

	/// <summary>The kinds of situation, by which lists of situations are filtered.</summary>
	public enum TipoSituacao
	{
		[EnumDescricao("Horas normais")] Normal,
		[EnumDescricao("Hora extra")] EhHoraExtra,
		[EnumDescricao("Falta")] Falta,
		[EnumDescricao("Afastamento")] Afastamento,
	}

	/// <summary>A situation: what the hours of a day are counted as.</summary>
	[Serializable]
	public class Situacao : Cadastro
	{
		public TipoSituacao Tipo { get; set; }
		/// <summary>Whether the situation's hours credit (Soma) or debit (Subtracao) the hour bank.</summary>
		public TipoOperacao OperacaoBancoHoras { get; set; }
		/// <summary>The payroll event that receives the situation's hours on transfer; 0 for none.</summary>
		public ushort IdEvento { get; set; }
	}

	public enum TipoOperacao
	{
		[EnumDescricao("(Nenhuma)")] Nenhuma,
		[EnumDescricao("Soma")] Soma,
		[EnumDescricao("Subtração")] Subtracao,
	}

	/// <summary>The company's personalization: which customer it is.</summary>
	[Serializable]
	public class InformacoesPersonalizacao
	{
		public int CodigoCliente { get; set; }
	}

	/// <summary>Which situations a list offers: those of the kinds added (all when none).</summary>
	public class SituacaoFiltro
	{
		private readonly System.Collections.Generic.List<TipoSituacao> tipos = new System.Collections.Generic.List<TipoSituacao>();

		public void AdicionaTipoSituacao(TipoSituacao tipo) { tipos.Add(tipo); }

		public bool Aceita(Situacao situacao) { return tipos.Count == 0 || tipos.Contains(situacao.Tipo); }
	}

	/// <summary>A reason (histórico) given to occurrences and punches.</summary>
	[Serializable]
	public class Historico : Cadastro
	{
		public ushort IdGrupo { get; set; }
	}

	/// <summary>The human-resources settings of the company.</summary>
	[Serializable]
	public class PropriedadesRH
	{
		public ushort IdGrupoHistoricoPontoPadrao { get; set; }
	}
}
