using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using WK.Importacao;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;

namespace WK.Radar.Ponto.Objetos
{
	/// <summary>Over what the overtime of a special rule is counted.</summary>
	public enum TipoExcedente
	{
		[EnumDescricao("(Nenhum)")] Nenhum,
		[EnumDescricao("Diário")] Diario,
		[EnumDescricao("Semanal")] Semanal,
		[EnumDescricao("Mensal")] Mensal,
	}

	/// <summary>The kinds of day of a schedule.</summary>
	public enum TipoDiaEscala
	{
		[EnumDescricao("(Nenhum)")] Nenhum,
		[EnumDescricao("Domingo")] Domingo,
		[EnumDescricao("Segunda-feira")] Segunda,
		[EnumDescricao("Terça-feira")] Terca,
		[EnumDescricao("Quarta-feira")] Quarta,
		[EnumDescricao("Quinta-feira")] Quinta,
		[EnumDescricao("Sexta-feira")] Sexta,
		[EnumDescricao("Sábado")] Sabado,
		[EnumDescricao("Feriado")] Feriado,
	}

	/// <summary>A band of a rule: the overtime from HoraInicio up to HoraFim goes to IdSituacao.</summary>
	[Serializable]
	public class IntervaloRegra : WKObject
	{
		public IntervaloRegra()
		{
			Guid = Guid.NewGuid();
			HoraFim = TimeSpan.MaxValue;
		}

		public Guid Guid { get; set; }
		[XmlIgnore] public TimeSpan HoraInicio { get; set; }
		[XmlIgnore] public TimeSpan HoraFim { get; set; }
		public ushort IdSituacao { get; set; }
		/// <summary>Whether the overtime percentage also applies to the hour bank.</summary>
		public bool EhHoraDiferenciada { get; set; }

		[XmlElement("HoraInicio")]
		public long HoraInicioTicks { get { return HoraInicio.Ticks; } set { HoraInicio = new TimeSpan(value); } }

		/// <summary>The band ends where the next one starts.</summary>
		public void SetHoraInicioProximoIntervalo(TimeSpan horaInicioProximo)
		{
			HoraFim = horaInicioProximo;
		}

		public override string ToString()
		{
			return HoraFim == TimeSpan.MaxValue
				? string.Format("Acima de {0}", new Hora(HoraInicio).ToStringHorasMinutos())
				: string.Format("De {0} até {1}", new Hora(HoraInicio).ToStringHorasMinutos(), new Hora(HoraFim).ToStringHorasMinutos());
		}

		public override bool Equals(object obj)
		{
			return obj is IntervaloRegra outro && outro.HoraInicio == HoraInicio && outro.IdSituacao == IdSituacao && outro.EhHoraDiferenciada == EhHoraDiferenciada;
		}

		public override int GetHashCode() { return HoraInicio.GetHashCode() ^ IdSituacao; }
	}

	/// <summary>Who a rule reaches; an empty list does not limit.</summary>
	[Serializable]
	public class IncidenciasExcedente : WKObject
	{
		public IncidenciasExcedente()
		{
			Filiais = new List<ushort>();
			Sindicatos = new List<ushort>();
			Departamentos = new List<ushort>();
			CentrosCusto = new List<ushort>();
			Empregados = new List<uint>();
		}

		public List<ushort> Filiais { get; set; }
		public List<ushort> Sindicatos { get; set; }
		public List<ushort> Departamentos { get; set; }
		public List<ushort> CentrosCusto { get; set; }
		public List<uint> Empregados { get; set; }

		/// <summary>Whether the employee is reached.</summary>
		public bool Alcanca(Funcionario f)
		{
			return (Filiais.Count == 0 || Filiais.Contains(f.IdFilial))
				&& (Sindicatos.Count == 0 || Sindicatos.Contains(f.IdSindicato))
				&& (Departamentos.Count == 0 || Departamentos.Contains(f.IdDepartamento))
				&& (CentrosCusto.Count == 0 || CentrosCusto.Contains(f.IdCentroCusto))
				&& (Empregados.Count == 0 || Empregados.Contains(f.Id));
		}

		/// <summary>The employees of the open company that are reached.</summary>
		public IEnumerable<Funcionario> FuncionariosAlcancados()
		{
			return new FuncionarioBiz().Busca().Where(Alcanca);
		}

		/// <summary>Whether some employee is reached by both.</summary>
		public bool IncidenciasSeSobrepoem(IncidenciasExcedente outras)
		{
			return FuncionariosAlcancados().Any(outras.Alcanca);
		}

		protected override object CloneObject()
		{
			return new IncidenciasExcedente
			{
				Filiais = new List<ushort>(Filiais),
				Sindicatos = new List<ushort>(Sindicatos),
				Departamentos = new List<ushort>(Departamentos),
				CentrosCusto = new List<ushort>(CentrosCusto),
				Empregados = new List<uint>(Empregados),
			};
		}
	}

	/// <summary>A special overtime rule: bands of overtime sent to situations, on some days, for some employees.</summary>
	[Serializable]
	public class Excedente : WKObject
	{
		public Excedente()
		{
			Descricao = "";
			Dias = new List<TipoDiaEscala>();
			InicioVigencia = new Competencia(1, 1);
			TerminoVigencia = new Competencia(1, 1);
			Intervalos = new List<IntervaloRegra>();
			IncidenciasExcedente = new IncidenciasExcedente();
		}

		public ushort Id { get; set; }
		public ushort Codigo { get; set; }
		public string Descricao { get; set; }
		public TipoExcedente TipoExcedente { get; set; }
		public List<TipoDiaEscala> Dias { get; set; }
		public Competencia InicioVigencia { get; set; }
		/// <summary>The last month of validity; MesAno.MinValue when open.</summary>
		public Competencia TerminoVigencia { get; set; }
		public List<IntervaloRegra> Intervalos { get; set; }
		public IncidenciasExcedente IncidenciasExcedente { get; set; }

		/// <summary>The bands in order, each ending where the next starts.</summary>
		[XmlIgnore]
		public List<IntervaloRegra> IntervalosRegra
		{
			get
			{
				var intervalos = Intervalos.OrderBy(i => i.HoraInicio).CloneGenericList();
				for (int i = 0; i < intervalos.Count; i++)
					intervalos[i].HoraFim = i + 1 < intervalos.Count ? intervalos[i + 1].HoraInicio : TimeSpan.MaxValue;
				return intervalos;
			}
		}

		public void SetIntervalosRegra(IEnumerable<IntervaloRegra> intervalos)
		{
			Intervalos = intervalos.CloneGenericList();
		}

		/// <summary>The employees of the open company the rule reaches.</summary>
		[XmlIgnore]
		public Dictionary<FuncionarioSimplificado, Funcionario> Funcionarios
		{
			get { return IncidenciasExcedente.FuncionariosAlcancados().ToDictionary(f => new FuncionarioSimplificado(f)); }
		}

		public DateTime GetDataTerminoVigencia()
		{
			return TerminoVigencia == null || TerminoVigencia == MesAno.MinValue ? DateTime.MaxValue : TerminoVigencia.DataFinal;
		}

		public bool VigenciasSeIntersectam(Excedente outro)
		{
			return DateTimeHelper.TemInterseccaoPeriodo(InicioVigencia.DataInicial, GetDataTerminoVigencia(), outro.InicioVigencia.DataInicial, outro.GetDataTerminoVigencia());
		}

		public bool TemDiasEmComum(Excedente outro)
		{
			return Dias.Intersect(outro.Dias).Any();
		}

		protected override object CloneObject()
		{
			var copia = (Excedente)base.CloneObject();
			copia.Dias = new List<TipoDiaEscala>(Dias);
			copia.Intervalos = Intervalos.CloneGenericList();
			copia.IncidenciasExcedente = (IncidenciasExcedente)IncidenciasExcedente.Clone();
			return copia;
		}
	}

	/// <summary>Which rules to read: those with these ids.</summary>
	public class ExcedenteFiltro
	{
		public ExcedenteFiltro(IEnumerable<ushort> ids) { Ids = ids.ToList(); }
		public List<ushort> Ids { get; }
	}
}

namespace WK.Radar.Ponto.Biz
{
	/// <summary>The special overtime rules of the company (excedentes.xml).</summary>
	public class ExcedenteBiz : CadastroBiz<Excedente>, ISupportImportacao
	{
		private static readonly RadarXmlDataService<Excedente> dados = new RadarXmlDataService<Excedente>(Modulo.Ponto, "excedentes", "excedente");

		public ExcedenteBiz() : this(null) { }
		public ExcedenteBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public Excedente[] Busca(ExcedenteFiltro filtro)
		{
			return Busca().Where(e => filtro.Ids.Contains(e.Id)).ToArray();
		}

		/// <summary>The rule with this code, else null.</summary>
		public Excedente Existe(ushort codigo)
		{
			return Busca().FirstOrDefault(e => e.Codigo == codigo);
		}

		/// <summary>Saves the rule (a new one gets its id); it becomes the stored instance.</summary>
		public void Grava(ref Excedente excedente)
		{
			Excedente existente = Existe(excedente.Codigo);
			if (existente != null && existente.Id != excedente.Id)
				throw new WKConsistenciaException(string.Format("O código \"{0}\" já está sendo utilizado", excedente.Codigo));
			dados.Grava(Empresa, ref excedente);
			excedente = dados.Le(Empresa, excedente.Id);
		}

		public void Exclui(ushort id)
		{
			VerificaTemEmpresaAberta();
			dados.Exclui(Empresa, id);
		}

		public ushort SugereNovoCodigo()
		{
			return ProximoCodigo(Busca(), e => e.Codigo);
		}

		/// <summary>An imported rule is saved as a new one.</summary>
		public void GravaImportacao(object registro)
		{
			var excedente = (Excedente)registro;
			excedente.Id = 0;
			Grava(ref excedente);
		}
	}
}
