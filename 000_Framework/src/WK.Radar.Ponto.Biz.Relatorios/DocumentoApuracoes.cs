using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Relatorio;

namespace WK.Radar.Ponto.Biz.Relatorios
{
	/// <summary>What the calculation report lists: the period, the punch hours shown, the situations (all when none) and the employees.</summary>
	public class FiltroApuracoes : FiltroWKRel
	{
		public FiltroApuracoes()
		{
			Situacoes = new ushort[0];
			IdsFuncionarios = new uint[0];
		}

		public DateTime DataInicial { get; set; }
		public DateTime DataFinal { get; set; }
		public Hora HoraInicial { get; set; }
		public Hora HoraFinal { get; set; }
		/// <summary>Only the situations that are not normal hours (overtime, absences, leaves).</summary>
		public bool ListarSomenteOcorrencias { get; set; }
		public ushort[] Situacoes { get; set; }
		public uint[] IdsFuncionarios { get; set; }
	}

	/// <summary>
	/// The calculation report: each employee, under it each day of the period with its punches
	/// inside the punch hours, and under the day the calculated situations with their hours. With a
	/// situation filter or only occurrences, the days left without situations are left out;
	/// otherwise a day shows when it has situations or punches.
	/// </summary>
	public class DocumentoApuracoes : IDocumentoWKRel
	{
		public const string FUNCAO = "APU";

		/// <summary>The field codes: 1xx the employee, 2xx the day, 3xx the situation.</summary>
		private enum Campos
		{
			Codigo = 101,
			Nome = 102,
			Data = 201,
			Marcacoes = 202,
			CodigoSituacao = 301,
			DescricaoSituacao = 302,
			HorasDiurnas = 303,
			HorasNoturnas = 304,
		}

		private class DiaApuracao
		{
			public DateTime Data { get; set; }
			public string Marcacoes { get; set; }
		}

		private class SituacaoDia
		{
			public ushort Codigo { get; set; }
			public string Descricao { get; set; }
			public Hora HorasDiurnas { get; set; }
			public Hora HorasNoturnas { get; set; }
		}

		public Modulo GetModulo()
		{
			return Modulo.Ponto;
		}

		public string GetFuncao()
		{
			return FUNCAO;
		}

		public void Preenche(AbreEmpresaResult empresa, FiltroWKRel filtroWKRel, ReflectionGeradorRelatorios gerador)
		{
			var filtro = (FiltroApuracoes)filtroWKRel;
			gerador.AdicionaColuna((ushort)Campos.Codigo, new InformacaoColunaRelatorio(typeof(Funcionario), "Codigo", 6, true));
			gerador.AdicionaColuna((ushort)Campos.Nome, new InformacaoColunaRelatorio(typeof(Funcionario), "Nome", 35, true));
			gerador.AdicionaColuna((ushort)Campos.Data, new InformacaoColunaRelatorio(typeof(DiaApuracao), "Data", 10, true));
			gerador.AdicionaColuna((ushort)Campos.Marcacoes, new InformacaoColunaRelatorio(typeof(DiaApuracao), "Marcacoes", 40, true));
			gerador.AdicionaColuna((ushort)Campos.CodigoSituacao, new InformacaoColunaRelatorio(typeof(SituacaoDia), "Codigo", 4, true));
			gerador.AdicionaColuna((ushort)Campos.DescricaoSituacao, new InformacaoColunaRelatorio(typeof(SituacaoDia), "Descricao", 25, true));
			gerador.AdicionaColuna((ushort)Campos.HorasDiurnas, new InformacaoColunaRelatorio(typeof(SituacaoDia), "HorasDiurnas", 6, true));
			gerador.AdicionaColuna((ushort)Campos.HorasNoturnas, new InformacaoColunaRelatorio(typeof(SituacaoDia), "HorasNoturnas", 6, true));
			Dictionary<ushort, Situacao> situacoes = new SituacaoBiz(empresa).Busca().ToDictionary(s => s.Id);
			var ponto = new PontoPeriodo(empresa, filtro.DataInicial, filtro.DataFinal, filtro.IdsFuncionarios);
			bool filtraSituacoes = filtro.ListarSomenteOcorrencias || filtro.Situacoes.Length > 0;
			foreach (Funcionario funcionario in new FuncionarioBiz(empresa).Busca().Where(f => filtro.IdsFuncionarios.Contains(f.Id)).OrderBy(f => f.Codigo))
			{
				var linha = new LinhaRelatorio(funcionario);
				for (DateTime data = filtro.DataInicial.Date; data <= filtro.DataFinal.Date; data = data.AddDays(1))
				{
					var situacoesDia = ponto.Situacoes(funcionario.Id, data).Where(s => situacoes.ContainsKey(s.IdSituacao)
						&& (filtro.Situacoes.Length == 0 || filtro.Situacoes.Contains(s.IdSituacao))
						&& (!filtro.ListarSomenteOcorrencias || situacoes[s.IdSituacao].Tipo != TipoSituacao.Normal)).ToList();
					var marcacoes = ponto.Marcacoes(funcionario.Id, data)
						.Where(m => m.Data.TimeOfDay >= filtro.HoraInicial.Valor && m.Data.TimeOfDay <= filtro.HoraFinal.Valor).ToList();
					if (situacoesDia.Count == 0 && (filtraSituacoes || marcacoes.Count == 0))
						continue;
					var linhaDia = new LinhaRelatorio(new DiaApuracao { Data = data, Marcacoes = PontoPeriodo.Texto(marcacoes) });
					foreach (SituacaoApurada situacao in situacoesDia)
						linhaDia.AdicionaLinhaSubordinada(new LinhaRelatorio(new SituacaoDia { Codigo = situacoes[situacao.IdSituacao].Codigo,
							Descricao = situacoes[situacao.IdSituacao].Descricao, HorasDiurnas = Hora.DasHoras(situacao.Horas.HorasDiurnas),
							HorasNoturnas = Hora.DasHoras(situacao.Horas.HorasNoturnas) }));
					linha.AdicionaLinhaSubordinada(linhaDia);
				}
				gerador.AdicionaLinha(linha);
			}
			gerador.SetCabecalhoPeriodo(filtro.DataInicial, filtro.DataFinal, FormatoColunaRel.DDMMYYYY);
		}
	}
}
