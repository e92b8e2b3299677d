using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Remoting;

namespace WK.Radar.Ponto.Objetos.REPs
{
	/// <summary>An employee as a REP knows them: PIS, name, card and biometrics.</summary>
	public class FuncionarioRep
	{
		public FuncionarioRep() { InfoBiometrias = new List<string>(); Cartao = ""; }

		public FuncionarioRep(Funcionario funcionario) : this()
		{
			var ponto = (FuncionarioPontoInformacaoAdicional)funcionario.GetInformacaoAdicional(Modulo.Ponto);
			Id = funcionario.Id;
			Nome = funcionario.Nome;
			Pis = StringHelper.OnlyNumbers(funcionario.PisPasep);
			Cartao = ponto.Cartao ?? "";
			TipoCartao = ponto.TipoCartao;
			InfoBiometrias = new List<string>(ponto.InfoBiometrias);
		}

		/// <summary>The employee of the company with the PIS; 0 when none.</summary>
		public uint Id { get; set; }
		public string Pis { get; set; }
		public string Nome { get; set; }
		public string Cartao { get; set; }
		public TipoCartao TipoCartao { get; set; }
		public List<string> InfoBiometrias { get; set; }
	}

	/// <summary>An event of a REP's log: its letter and when it happened.</summary>
	[Serializable]
	public class EventoRep
	{
		public char Identificador { get; set; }
		public DateTime Data { get; set; }
	}

	/// <summary>Events are the same when letter and time are.</summary>
	public class EventoRepComparer : IEqualityComparer<EventoRep>
	{
		public bool Equals(EventoRep x, EventoRep y) { return x.Identificador == y.Identificador && x.Data == y.Data; }
		public int GetHashCode(EventoRep obj) { return obj.Identificador.GetHashCode() ^ obj.Data.GetHashCode(); }
	}

	/// <summary>The event log of a REP and the employees it held.</summary>
	[Serializable]
	public class LogRep
	{
		public LogRep() { EventosRep = new List<EventoRep>(); Funcionarios = new List<uint>(); }

		public LogRep(ushort idRep, List<EventoRep> eventosRep, List<uint> funcionarios)
		{
			IdRep = idRep;
			EventosRep = eventosRep;
			Funcionarios = funcionarios;
		}

		/// <summary>The REP's id, also the stored id.</summary>
		public ushort IdRep { get; set; }
		public ushort Id { get { return IdRep; } set { IdRep = value; } }
		public List<EventoRep> EventosRep { get; set; }
		public List<uint> Funcionarios { get; set; }
	}

	/// <summary>The texts of the REP events' letters.</summary>
	public static class LogMessage
	{
		private static readonly Dictionary<char, string> mensagens = new Dictionary<char, string>
		{
			{ 'a', "REP ligado" }, { 'b', "Dados do empregador alterados" }, { 'c', "Relógio ajustado" },
			{ 'd', "Falha de comunicação" }, { 'e', "Empregados gravados" }, { 'f', "Cartões e biometrias gravados" },
			{ 'g', "Memória cheia" }, { 'h', "Marcações coletadas" }, { 'k', "Bobina com pouco papel" },
			{ 'm', "Tampa aberta" }, { 'n', "Bateria fraca" }, { 'o', "Violação do equipamento" },
		};

		public static string GetLogMessage(char identificador)
		{
			return mensagens.TryGetValue(identificador, out string mensagem) ? mensagem : "Evento " + identificador;
		}
	}
}

namespace WK.Radar.Ponto.Biz
{
	/// <summary>The REPs' event logs (logsRep.xml), one per REP.</summary>
	public class LogBiz : CadastroBiz<LogRep>
	{
		private static readonly RadarXmlDataService<LogRep> dados = new RadarXmlDataService<LogRep>(Modulo.Ponto, "logsRep", "logRep");

		public LogBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public LogRep[] LeTodos()
		{
			return Busca();
		}

		/// <summary>The logs of the REPs.</summary>
		public IEnumerable<LogRep> Busca(Rep[] reps)
		{
			return LeTodos().Where(l => reps.Any(r => r.Id == l.IdRep)).ToList();
		}

		/// <summary>Stores the REP's log in place of the one it had (the REP's id is the log's).</summary>
		public void Grava(LogRep log)
		{
			VerificaTemEmpresaAberta();
			dados.Grava(Empresa, ref log);
		}
	}
}
