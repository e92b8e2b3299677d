/*
 * Keeps per-user access rights and audit entries for a company, each through its own static
 * RadarXmlDataService over the company's data. PossuiPermissao grants a right only when a company
 * is open and a stored entry matches the current user (ignoring case), the module and the
 * function. Grava stamps each log entry with the local time and that same user before handing it
 * to the service.
 */
using System;
using System.Linq;
using WK.Radar.Data;

namespace WK.Radar
{
	/// <summary>A user's right to one function of a module.</summary>
	public class PermissaoAcesso
	{
		public PermissaoAcesso() { }
		public PermissaoAcesso(Modulo modulo, TipoPermissaoPonto permissao) { Modulo = modulo; Permissao = permissao; }

		public string Usuario { get; set; }
		public Modulo Modulo { get; set; }
		public TipoPermissaoPonto Permissao { get; set; }
	}

	/// <summary>Answers from the permissions kept in the company's data (permissoes.xml).</summary>
	public static class RadarPermissao
	{
		private static readonly RadarXmlDataService<PermissaoAcesso> dados =
			new RadarXmlDataService<PermissaoAcesso>(Modulo.Default, "permissoes", "permissao");

		public static bool PossuiPermissao(AbreEmpresaResult empresa, PermissaoAcesso permissao)
		{
			// With no company open there is no data to search, so every check is refused.
			if (empresa == null)
				return false;
			// Module aliases such as RadarPonto share the value 1, so they match entries stored as
			// Ponto.
			return dados.Busca(empresa).Any(p =>
				string.Equals(p.Usuario, RadarInstalacao.Usuario, StringComparison.OrdinalIgnoreCase)
				&& p.Modulo == permissao.Modulo && p.Permissao == permissao.Permissao);
		}
	}

	/// <summary>The audit log of a company (log.xml).</summary>
	public static class RadarLog
	{
		public enum TipoProcessoLog
		{
			Rep,
			Ocorrencia,
			CalculoPonto,
		}

		public enum TipoAcaoLog
		{
			Inclusao,
			AlteracaoDe,
			AlteracaoPara,
			Exclusao,
		}

		/// <summary>One entry of the log.</summary>
		public class Entrada
		{
			public uint Id { get; set; }
			public DateTime Data { get; set; }
			public string Usuario { get; set; }
			public TipoProcessoLog Processo { get; set; }
			public TipoAcaoLog Acao { get; set; }
			public int Registro { get; set; }
			public string Mensagem { get; set; }
		}

		private static readonly RadarXmlDataService<Entrada> dados =
			new RadarXmlDataService<Entrada>(Modulo.Default, "log", "entrada");

		public static void Grava(AbreEmpresaResult empresa, TipoProcessoLog processo, TipoAcaoLog acao, int registro, string mensagem)
		{
			// Id is not set here, and Data is local time rather than UTC.
			var entrada = new Entrada { Data = DateTime.Now, Usuario = RadarInstalacao.Usuario, Processo = processo, Acao = acao, Registro = registro, Mensagem = mensagem };
			dados.Grava(empresa, ref entrada);
		}
	}

	/// <summary>The functions of the time-tracking module that a user may be allowed.</summary>
	public enum TipoPermissaoPonto
	{
		Ponto,
		PontoCartaoRep,
		IntegracaoEquipamentos,
		IntegracaoFolha,
	}
}
