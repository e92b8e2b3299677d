using System;
using System.Collections.Generic;
using System.Linq;
using WK.Importacao;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;

namespace WK.Radar.Ponto.Biz
{
	/// <summary>The punches of the company (marcacoes.xml) and its time-tracking settings.</summary>
	public class MarcacaoBiz : CadastroBiz<Marcacao>, ISupportImportacao
	{
		private static readonly RadarXmlDataService<Marcacao> dados = new RadarXmlDataService<Marcacao>(Modulo.Ponto, "marcacoes", "marcacao");
		private static readonly RadarXmlDataService<PropriedadesPonto> propriedades = new RadarXmlDataService<PropriedadesPonto>(Modulo.Ponto, "propriedadesPonto", "propriedadesPonto");

		public MarcacaoBiz() : this(null) { }
		public MarcacaoBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public void Adiciona(Marcacao marcacao)
		{
			VerificaTemEmpresaAberta();
			marcacao.Id = 0;
			dados.Grava(Empresa, ref marcacao);
		}

		public void Adiciona(Marcacao[] marcacoes)
		{
			foreach (Marcacao marcacao in marcacoes)
				Adiciona(marcacao);
		}

		public PropriedadesPonto LePropriedadesPonto()
		{
			VerificaTemEmpresaAberta();
			return propriedades.Busca(Empresa).FirstOrDefault() ?? new PropriedadesPonto();
		}

		public void GravaImportacao(object registro)
		{
			Adiciona((Marcacao)registro);
		}
	}

	/// <summary>The result of reading an AFD file.</summary>
	public class ResultadoImportacaoAfd
	{
		public ResultadoImportacaoAfd() { Ocorrencias = new OcorrenciaCollection(); }

		public OcorrenciaCollection Ocorrencias { get; }
		public int QtdMarcacoesImportadas { get; set; }
		/// <summary>Punches that were already stored.</summary>
		public int QtdMarcacoesIgnoradas { get; set; }
		public bool OcorreuImportacao { get { return QtdMarcacoesImportadas + QtdMarcacoesIgnoradas > 0; } }
	}

	/// <summary>
	/// Imports the punch records (type 3) of an AFD file (Portaria 1510): NSR in columns 1–9, the
	/// type in 10, the date ddmmaaaa in 11–18, the time hhmm in 19–22 and the PIS in 23–34.
	/// </summary>
	public class ImportaAfdBiz : BaseBiz
	{
		public ImportaAfdBiz() { }
		public ImportaAfdBiz(AbreEmpresaResult empresa) : base(empresa) { }

		public ResultadoImportacaoAfd ImportaLinhas(string[] linhas)
		{
			return ImportaLinhas(linhas, 0);
		}

		/// <summary>Imports the punches of the employees with the PIS; idRep marks where they came from.</summary>
		public ResultadoImportacaoAfd ImportaLinhas(string[] linhas, ushort idRep)
		{
			var resultado = new ResultadoImportacaoAfd();
			var marcacaoBiz = new MarcacaoBiz(Empresa);
			var porPis = new Dictionary<string, Funcionario>();
			foreach (Funcionario f in new FuncionarioBiz(Empresa).Busca())
				if (!string.IsNullOrEmpty(f.PisPasep))
					porPis[StringHelper.OnlyNumbers(f.PisPasep).TrimStart('0')] = f;
			var existentes = new HashSet<string>(marcacaoBiz.Busca().Select(Chave));
			for (int i = 0; i < linhas.Length; i++)
			{
				string linha = linhas[i].TrimEnd();
				if (linha.Length < 10 || linha[9] != '3')
					continue;
				Marcacao marcacao;
				try
				{
					marcacao = new Marcacao
					{
						Nsr = long.Parse(linha.Substring(0, 9)),
						Data = Conversao.ParaDataHora(linha.Substring(10, 12), "ddMMyyyyHHmm"),
						Tipo = TipoMarcacao.Ponto,
						IdRep = idRep,
					};
					string pis = StringHelper.OnlyNumbers(linha.Substring(22, 12)).TrimStart('0');
					if (!porPis.TryGetValue(pis, out Funcionario funcionario))
					{
						resultado.Ocorrencias.Add(new OcorrenciaException(string.Format("Nenhum {0} com o PIS {1}.", Funcionario.DescricaoTela, pis), (i + 1).ToString()));
						continue;
					}
					marcacao.IdFuncionario = funcionario.Id;
				}
				catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException || e is OverflowException)
				{
					resultado.Ocorrencias.Add(new OcorrenciaException("Registro de marcação inválido.", (i + 1).ToString(), e));
					continue;
				}
				if (!existentes.Add(Chave(marcacao)))
				{
					resultado.QtdMarcacoesIgnoradas++;
					continue;
				}
				marcacaoBiz.Adiciona(marcacao);
				resultado.QtdMarcacoesImportadas++;
			}
			return resultado;
		}

		private static string Chave(Marcacao m)
		{
			return m.IdFuncionario + "|" + m.Data.ToString("yyyyMMddHHmm");
		}
	}
}

namespace WK.Radar.Ponto.Biz.Helpers
{
	/// <summary>Which punches of an import are already stored, or come too soon after another.</summary>
	public class ImportacaoMarcacaoHelper
	{
		private readonly List<Marcacao> marcacoes;
		private readonly PropriedadesPonto propriedades;

		public ImportacaoMarcacaoHelper(IEnumerable<Marcacao> existentes, PropriedadesPonto propriedades)
		{
			marcacoes = existentes.ToList();
			this.propriedades = propriedades;
		}

		/// <summary>The employee already has a punch at that minute.</summary>
		public bool MarcacaoJaExiste(Marcacao m)
		{
			return marcacoes.Any(x => x.IdFuncionario == m.IdFuncionario && x.Data.ToString("yyyyMMddHHmm") == m.Data.ToString("yyyyMMddHHmm"));
		}

		/// <summary>The punch comes within the company's minutes to leave out after another punch of the employee.</summary>
		public bool DeveDesconsiderarMarcacao(Marcacao m)
		{
			var limite = TimeSpan.FromMinutes(propriedades.MinutosDesconsiderar);
			return marcacoes.Any(x => x.IdFuncionario == m.IdFuncionario && x.EhMarcacaoApuravel && m.Data > x.Data && m.Data - x.Data <= limite);
		}

		public void AdicionaMarcacaoImportada(Marcacao m)
		{
			marcacoes.Add(m);
		}
	}
}
