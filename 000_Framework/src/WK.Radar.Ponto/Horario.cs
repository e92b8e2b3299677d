using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using WK.Radar.Objetos;

namespace WK.Radar.Ponto.Objetos
{
	/// <summary>The employee's badge, schedule, REP card and biometrics in the time-tracking module.</summary>
	[Serializable]
	public class FuncionarioPontoInformacaoAdicional : WKObject
	{
		public FuncionarioPontoInformacaoAdicional()
		{
			CodigoCracha = "";
			Cartao = "";
			InfoBiometrias = new List<string>();
		}

		public string CodigoCracha { get; set; }
		/// <summary>The card the REPs know the employee by, and its kind.</summary>
		public string Cartao { get; set; }
		public TipoCartao TipoCartao { get; set; }
		/// <summary>The biometric templates taken on a REP.</summary>
		public List<string> InfoBiometrias { get; set; }
		/// <summary>The weekly scale the employee follows, unless a programming changes it.</summary>
		public ushort IdEscala { get; set; }

		[XmlIgnore]
		public Funcionario Funcionario { get; set; }
	}

	public enum TipoCartao
	{
		[EnumDescricao("(Nenhum)")] Nenhum,
		[EnumDescricao("Código de barras")] CodigoBarras,
		[EnumDescricao("Proximidade")] Proximidade,
	}

	/// <summary>How the punches of a schedule are marked.</summary>
	public enum TipoMarcacaoHorario
	{
		[EnumDescricao("Fixo")] Fixo,
		[EnumDescricao("Flexível")] Flexivel,
		[EnumDescricao("Entrada/saída e movimento")] EntradaSaidaMov,
	}

	/// <summary>A shift: from HoraInicio to HoraFim; with a flexible schedule the start may fall
	/// up to AposInicio and the end from AntesFim.</summary>
	[Serializable]
	public class TurnoHorario
	{
		public Hora HoraInicio { get; set; }
		public Hora AposInicio { get; set; }
		public Hora AntesFim { get; set; }
		public Hora HoraFim { get; set; }
	}

	/// <summary>A day's schedule: its shifts, how punches are marked and its tolerances.</summary>
	[Serializable]
	public class Horario : Cadastro
	{
		public Horario() { Turnos = new List<TurnoHorario>(); }

		public TipoMarcacaoHorario TipoMarcacao { get; set; }
		[XmlIgnore] public TimeSpan ToleranciaMaxExtrasFaltasFixo { get; set; }
		[XmlIgnore] public TimeSpan ToleranciaMaxExtrasFaltasFlexivel { get; set; }
		[XmlIgnore] public TimeSpan ToleranciaFaltasEntradaSaidaMov { get; set; }
		public List<TurnoHorario> Turnos { get; set; }

		/// <summary>The tolerances in minutes, as stored.</summary>
		public int MinutosToleranciaFixo { get { return (int)ToleranciaMaxExtrasFaltasFixo.TotalMinutes; } set { ToleranciaMaxExtrasFaltasFixo = TimeSpan.FromMinutes(value); } }
		public int MinutosToleranciaFlexivel { get { return (int)ToleranciaMaxExtrasFaltasFlexivel.TotalMinutes; } set { ToleranciaMaxExtrasFaltasFlexivel = TimeSpan.FromMinutes(value); } }
		public int MinutosToleranciaMovimento { get { return (int)ToleranciaFaltasEntradaSaidaMov.TotalMinutes; } set { ToleranciaFaltasEntradaSaidaMov = TimeSpan.FromMinutes(value); } }

		public TurnoHorario[] GetTurnosHorario() { return Turnos.ToArray(); }

		/// <summary>The daily tolerance of extras and absences of its kind of marking.</summary>
		public TimeSpan Tolerancia
		{
			get
			{
				return TipoMarcacao == TipoMarcacaoHorario.Fixo ? ToleranciaMaxExtrasFaltasFixo
					: TipoMarcacao == TipoMarcacaoHorario.Flexivel ? ToleranciaMaxExtrasFaltasFlexivel : ToleranciaFaltasEntradaSaidaMov;
			}
		}
	}

	/// <summary>The schedule of one day of the week in a scale (0: day off).</summary>
	[Serializable]
	public class DiaEscala
	{
		public DayOfWeek DiaSemana { get; set; }
		public ushort IdHorario { get; set; }
	}

	/// <summary>A weekly scale: the schedule of each day of the week.</summary>
	[Serializable]
	public class Escala : Cadastro
	{
		public Escala() { Dias = new List<DiaEscala>(); }

		public List<DiaEscala> Dias { get; set; }

		public ushort IdHorario(DateTime data)
		{
			return Dias.Where(d => d.DiaSemana == data.DayOfWeek).Select(d => d.IdHorario).FirstOrDefault();
		}
	}

	/// <summary>Whether hours are day or night hours.</summary>
	public enum TipoHoras
	{
		[EnumDescricao("(Nenhum)")] Nenhum,
		[EnumDescricao("Horas diurnas")] Horas,
		[EnumDescricao("Horas noturnas")] HorasNoturnas,
	}

	public enum TipoProgramacao
	{
		[EnumDescricao("(Nenhum)")] Nenhum = 0,
		[EnumDescricao("Horário")] Horario = 1,
		[EnumDescricao("Escala")] Escala = 2,
	}

	/// <summary>For some employees and dates, another schedule or scale.</summary>
	[Serializable]
	public class Programacao : WKObject
	{
		public Programacao() { IdsFuncionarios = new List<uint>(); }

		public uint Id { get; set; }
		public List<uint> IdsFuncionarios { get; set; }
		public DateTime DataInicial { get; set; }
		public DateTime DataFinal { get; set; }
		public TipoProgramacao Tipo { get; set; }
		public ushort IdHorario { get; set; }
		public ushort IdEscala { get; set; }
	}

	public enum TipoMarcacao
	{
		[EnumDescricao("Ponto")] Ponto,
		[EnumDescricao("Manual")] Manual,
		[EnumDescricao("Tentativa")] Tentativa,
		[EnumDescricao("Desconsiderada")] Desconsiderada,
	}

	/// <summary>A punch of an employee.</summary>
	[Serializable]
	public class Marcacao : WKObject
	{
		public uint Id { get; set; }
		public uint IdFuncionario { get; set; }
		public DateTime Data { get; set; }
		public TipoMarcacao Tipo { get; set; }
		public ushort IdHistorico { get; set; }
		/// <summary>The REP and its record number (NSR) the punch came from.</summary>
		public ushort IdRep { get; set; }
		public long Nsr { get; set; }

		/// <summary>Whether the calculation counts the punch.</summary>
		public bool EhMarcacaoApuravel
		{
			get { return Tipo != TipoMarcacao.Desconsiderada && Tipo != TipoMarcacao.Tentativa; }
		}
	}

	/// <summary>The time-tracking settings of the company: the situations the calculation writes,
	/// the night window and the reason given to punches left out.</summary>
	[Serializable]
	public class PropriedadesPonto
	{
		public PropriedadesPonto()
		{
			InicioNoturno = new Hora(22, 0, 0);
			FimNoturno = new Hora(5, 0, 0);
		}

		public ushort IdSituacaoNormal { get; set; }
		public ushort IdSituacaoNoturna { get; set; }
		public ushort IdSituacaoExtra { get; set; }
		public ushort IdSituacaoFalta { get; set; }
		public Hora InicioNoturno { get; set; }
		public Hora FimNoturno { get; set; }
		public ushort IdHistoricoDesconsiderar { get; set; }
		/// <summary>A punch this many minutes or less after another is left out on import.</summary>
		public int MinutosDesconsiderar { get; set; }
	}
}
