using System;
using System.Collections.Generic;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Remoting;

namespace WK.Radar.Objetos
{
	/// <summary>A payroll event programmed for an employee in a competence, with its hours.</summary>
	[Serializable]
	public class EvtoProgramado
	{
		public uint Id { get; set; }
		public uint IdFuncionario { get; set; }
		public ushort IdEvento { get; set; }
		public Competencia Competencia { get; set; }
		public double Horas { get; set; }
		/// <summary>The calculation whose transfer to payroll made it.</summary>
		public uint IdCalculoIntegracao { get; set; }
	}

	/// <summary>An employee's leave from one day to another, in a situation of kind Afastamento.</summary>
	[Serializable]
	public class Afastamento
	{
		public uint Id { get; set; }
		public uint IdFuncionario { get; set; }
		public ushort IdSituacao { get; set; }
		public DateTime DataInicio { get; set; }
		public DateTime DataFim { get; set; }
		/// <summary>The calculation whose transfer to payroll made it.</summary>
		public uint IdCalculoIntegracao { get; set; }
	}
}

namespace WK.Radar.Biz
{
	/// <summary>The programmed events made by the transfer of one calculation.</summary>
	public class EvtosProgramadosFiltro
	{
		public uint IdCalculoIntegracao { get; set; }
	}

	/// <summary>The leaves made by the transfer of one calculation.</summary>
	public class AfastamentoFiltro
	{
		public uint IdCalculoIntegracao { get; set; }
	}

	/// <summary>The payroll's programmed events (Folha/evtosProgramados.xml).</summary>
	public class EvtoProgramadoBiz : CadastroBiz<EvtoProgramado>
	{
		internal static readonly RadarXmlDataService<EvtoProgramado> dados = new RadarXmlDataService<EvtoProgramado>(Modulo.FolhaPagamento, "evtosProgramados", "evtoProgramado");

		public EvtoProgramadoBiz() : this(null) { }
		public EvtoProgramadoBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public EvtoProgramado[] Busca(EvtosProgramadosFiltro filtro)
		{
			return Busca().Where(e => e.IdCalculoIntegracao == filtro.IdCalculoIntegracao).ToArray();
		}
	}

	/// <summary>The payroll's leaves (Folha/afastamentos.xml).</summary>
	public class AfastamentoBiz : CadastroBiz<Afastamento>
	{
		internal static readonly RadarXmlDataService<Afastamento> dados = new RadarXmlDataService<Afastamento>(Modulo.FolhaPagamento, "afastamentos", "afastamento");

		public AfastamentoBiz() : this(null) { }
		public AfastamentoBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public Afastamento[] Busca(AfastamentoFiltro filtro)
		{
			return Busca().Where(a => a.IdCalculoIntegracao == filtro.IdCalculoIntegracao).ToArray();
		}
	}
}

namespace WK.Radar.Ponto.Biz
{
	public class ParametrosIntegracaoFolha
	{
		public ParametrosIntegracaoFolha(Calculo calculo, RemoteEventHandler remoteEventHandler)
		{
			Calculo = calculo;
			RemoteEventHandler = remoteEventHandler;
		}

		public Calculo Calculo { get; }
		public RemoteEventHandler RemoteEventHandler { get; }
	}

	/// <summary>What a transfer left: the problems per employee, or the error that stopped it.</summary>
	public class ResultadoIntegracaoFolha
	{
		public ResultadoIntegracaoFolha() { Ocorrencias = new OcorrenciaCollection(); }

		public OcorrenciaCollection Ocorrencias { get; }
		public Exception IntegracaoException { get; set; }
		public bool OcorreuErro { get { return IntegracaoException != null; } }
	}

	/// <summary>
	/// The transfer of a calculation's results to payroll: for each chosen employee, the hours of
	/// each situation go to the situation's payroll event, and the days in leave situations become
	/// leaves; a new transfer of the calculation replaces the previous one.
	/// </summary>
	public class IntegracaoFolhaBiz : BaseBiz
	{
		public IntegracaoFolhaBiz(AbreEmpresaResult empresa) : base(empresa) { }

		public PeriodoMovimentacaoBloqueio LePeriodoMovimentacaoBloqueio()
		{
			return new CalculoBiz(Empresa).LePeriodoMovimentacaoBloqueio();
		}

		public ResultadoIntegracaoFolha FazIntegracao(ParametrosIntegracaoFolha parametros)
		{
			var resultado = new ResultadoIntegracaoFolha();
			RemoteEventHandler progresso = parametros.RemoteEventHandler ?? ((s, e) => { });
			try
			{
				Calculo calculo = parametros.Calculo;
				FuncionariosApuradosList apuracao = new ApuracaoBiz(Empresa).Le(calculo.Id);
				if (apuracao == null)
					throw new WKConsistenciaException("O cálculo ainda não foi apurado.");
				ExcluiRegistrosIntegracao(calculo.Id);
				var situacoes = new SituacaoBiz(Empresa).Busca().ToDictionary(s => s.Id);
				var funcionarioBiz = new FuncionarioBiz(Empresa);
				for (int i = 0; i < calculo.FuncionariosApuracao.Count; i++)
				{
					Funcionario funcionario = funcionarioBiz.Le(calculo.FuncionariosApuracao[i]);
					progresso(this, new RemoteEventArgs(string.Format("Integrando {0} - {1}", funcionario.Codigo, funcionario.Nome), i, calculo.FuncionariosApuracao.Count));
					FuncionarioApurado apurado = apuracao.GetFuncionarioApurado(funcionario.Id);
					if (apurado == null)
					{
						resultado.Ocorrencias.Add(new OcorrenciaException("Sem apuração no cálculo.", funcionario.Nome));
						continue;
					}
					var horasPorEvento = new Dictionary<ushort, double>();
					var diasAfastado = new List<KeyValuePair<ushort, DateTime>>();
					var semRubrica = new HashSet<Situacao>();
					foreach (DiaApurado dia in apurado.DiasApurados.OrderBy(d => d.Data))
						foreach (SituacaoApurada apurada in dia.SituacoesApuradas)
						{
							Situacao situacao = situacoes[apurada.IdSituacao];
							if (situacao.Tipo == TipoSituacao.Afastamento)
								diasAfastado.Add(new KeyValuePair<ushort, DateTime>(situacao.Id, dia.Data.Date));
							else if (situacao.IdEvento == 0)
								semRubrica.Add(situacao);
							else
							{
								horasPorEvento.TryGetValue(situacao.IdEvento, out double horas);
								horasPorEvento[situacao.IdEvento] = horas + apurada.Horas.HorasDiurnas + apurada.Horas.HorasNoturnas;
							}
						}
					foreach (Situacao situacao in semRubrica)
						resultado.Ocorrencias.Add(new OcorrenciaException(string.Format("A situação {0} - {1} não tem rubrica.", situacao.Codigo, situacao.Descricao), funcionario.Nome));
					foreach (KeyValuePair<ushort, double> evento in horasPorEvento)
					{
						var programado = new EvtoProgramado { IdFuncionario = funcionario.Id, IdEvento = evento.Key, Competencia = calculo.Competencia, Horas = evento.Value, IdCalculoIntegracao = calculo.Id };
						EvtoProgramadoBiz.dados.Grava(Empresa, ref programado);
					}
					// Days in a row in the same leave situation make one leave.
					Afastamento afastamento = null;
					foreach (KeyValuePair<ushort, DateTime> dia in diasAfastado)
					{
						if (afastamento != null && afastamento.IdSituacao == dia.Key && afastamento.DataFim.AddDays(1) == dia.Value)
							afastamento.DataFim = dia.Value;
						else
						{
							GravaAfastamento(afastamento);
							afastamento = new Afastamento { IdFuncionario = funcionario.Id, IdSituacao = dia.Key, DataInicio = dia.Value, DataFim = dia.Value, IdCalculoIntegracao = calculo.Id };
						}
					}
					GravaAfastamento(afastamento);
				}
				MarcaIntegracao(calculo.Id, TipoFolhaGerada.Normal, TipoFolhaGerada.Integracao);
			}
			catch (Exception e)
			{
				resultado.IntegracaoException = e is WKException ? e : new WKBizException("Não foi possível efetuar a integração.", e);
			}
			finally
			{
				progresso(this, RemoteEventArgs.Fim("Integração concluída."));
			}
			return resultado;
		}

		private void GravaAfastamento(Afastamento afastamento)
		{
			if (afastamento != null)
				AfastamentoBiz.dados.Grava(Empresa, ref afastamento);
		}

		/// <summary>The stored calculation records that it was transferred (or no longer is).</summary>
		private void MarcaIntegracao(uint idCalculo, TipoFolhaGerada de, TipoFolhaGerada para)
		{
			var calculoBiz = new CalculoBiz(Empresa);
			Calculo gravado = calculoBiz.Le(idCalculo);
			if (gravado != null && gravado.TipoFolhaGerada == de)
			{
				gravado.TipoFolhaGerada = para;
				calculoBiz.GravaSimplificado(ref gravado);
			}
		}

		/// <summary>Removes the programmed events and leaves that the calculation's transfer made, and its mark.</summary>
		public void DesfazIntegracao(Calculo calculo)
		{
			VerificaTemEmpresaAberta();
			ExcluiRegistrosIntegracao(calculo.Id);
			MarcaIntegracao(calculo.Id, TipoFolhaGerada.Integracao, TipoFolhaGerada.Normal);
		}

		/// <summary>The programmed events and leaves that the calculation's transfer made are removed; a new transfer replaces them.</summary>
		private void ExcluiRegistrosIntegracao(uint idCalculo)
		{
			foreach (EvtoProgramado programado in new EvtoProgramadoBiz(Empresa).Busca(new EvtosProgramadosFiltro { IdCalculoIntegracao = idCalculo }))
				EvtoProgramadoBiz.dados.Exclui(Empresa, programado.Id);
			foreach (Afastamento afastamento in new AfastamentoBiz(Empresa).Busca(new AfastamentoFiltro { IdCalculoIntegracao = idCalculo }))
				AfastamentoBiz.dados.Exclui(Empresa, afastamento.Id);
		}
	}
}
