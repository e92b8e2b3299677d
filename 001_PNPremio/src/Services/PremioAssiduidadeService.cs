/*
 * Works out, for one employee and one calculation period, every fault that counts against the
 * attendance award and gathers them into an InformacaoPremio. It first loads the hour-bank
 * movements and checks for a negative balance. When any movements exist, it then checks each
 * calculated day for excluded situations and absence from mandatory hours, and feeds the day to a
 * flexible-hours tracker. After the last day it adds the flexible-hours faults. The situation,
 * absence and bank-balance services are shared across calls, while the flexible-hours tracker is
 * recreated on each call.
 */
using System;
using System.Collections.Generic;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using PNPremio.Domain;

namespace PNPremio.Services
{
    internal class PremioAssiduidadeService
    {
        private readonly BuscaInfoApuracaoBiz buscaInfoApuracaoBiz;
        private readonly FuncionarioBiz funcionarioBiz;
        private readonly CachedApuracoesDataSource cachedApuracoes;
        private readonly SituacaoNaoPermitidaService situacaoNaoPermitidaService;
        private readonly AusenciaHorarioObrigatorioService ausenciaHorarioObrigatorioService;
        private readonly BancoNegativoService bancoNegativoService;
        private HorarioFlexivelService horarioFlexivelService;

        public PremioAssiduidadeService(FuncionarioBiz funcionarioBiz, BuscaInfoApuracaoBiz buscaInfoApuracaoBiz, CachedApuracoesDataSource cachedApuracoes,
            IEnumerable<Situacao> situacoesNaoPermitidas)
        {
            this.buscaInfoApuracaoBiz = buscaInfoApuracaoBiz;
            this.funcionarioBiz = funcionarioBiz;
            this.cachedApuracoes = cachedApuracoes;
            situacaoNaoPermitidaService = new SituacaoNaoPermitidaService(situacoesNaoPermitidas);
            ausenciaHorarioObrigatorioService = new AusenciaHorarioObrigatorioService();
            bancoNegativoService = new BancoNegativoService();
        }

        public InformacaoPremio CalculaPremio(FuncionarioApurado funcApurado, Calculo calculo)
        {
            // The period is set on the shared BuscaInfoApuracaoBiz before any lookups, so the
            // movement, punch and schedule queries below use this calculation's dates.
            buscaInfoApuracaoBiz.SetPeriodoApuracao(calculo.InicioPonto, calculo.FinalPonto);
            InformacaoPremio informacaoPremio = new InformacaoPremio();
            Funcionario funcionario = funcionarioBiz.Le(funcApurado.IdFuncionario);
            DateTime fimPeriodo = calculo.FinalPonto;
            ICalculoBhDataSource calcBHDataSource = cachedApuracoes.GetMergedDataSource(funcionario, funcApurado.DiasApurados);
            informacaoPremio.Funcionario = funcionario;

            // If the last calculated day comes before the period's end, the movement search stops
            // at that day. For example, with a period ending on the 31st and days calculated only
            // up to the 20th, movements are read up to the 20th.
            if (funcApurado.DiasApurados.Count > 0 && funcApurado.DiasApurados[funcApurado.DiasApurados.Count - 1].Data < fimPeriodo)
                fimPeriodo = funcApurado.DiasApurados[funcApurado.DiasApurados.Count - 1].Data;

            ICollection<MovimentoBancoDeHoras> movimentos = buscaInfoApuracaoBiz.GetMovimentosBH(calcBHDataSource, calculo.InicioPonto, fimPeriodo);

            // A null result means no negative-balance fault. Otherwise the flag is set and the
            // fault is added.
            FaltaPremio faltaBancoNegativo = bancoNegativoService.ApuraFalta(movimentos);
            if (faltaBancoNegativo != null)
            {
                informacaoPremio.BancoHorasNegativo = true;
                informacaoPremio.AdicionaFaltaPremio(faltaBancoNegativo);
            }

            // The per-day checks run only when at least one bank movement was found in the period.
            // With none, only the negative-balance check above applies.
            if (movimentos.Count > 0)
            {
                // A new tracker for each call keeps one employee's days of flexible use from
                // mixing with another's.
                horarioFlexivelService = new HorarioFlexivelService();

                foreach (DiaApurado diaApurado in funcApurado.DiasApurados)
                {
                    IEnumerable<Marcacao> marcacoesDoDia = buscaInfoApuracaoBiz.GetMarcacoesDoDia(funcionario, diaApurado.Data);
                    Horario horario = buscaInfoApuracaoBiz.GetHorarioApuracao(funcionario, diaApurado.Data).Horario;

                    IEnumerable<FaltaPremio> faltasDaSituacao = situacaoNaoPermitidaService.ApuraFaltas(diaApurado.Data, diaApurado.SituacoesApuradas);
                    IEnumerable<FaltaPremio> faltasDaAusencia = ausenciaHorarioObrigatorioService.ApuraFaltas(marcacoesDoDia, horario, diaApurado.Data);

                    informacaoPremio.AdicionaFaltaPremio(faltasDaSituacao);
                    informacaoPremio.AdicionaFaltaPremio(faltasDaAusencia);

                    // Days are passed in the order of DiasApurados, and that order is what
                    // ApuraFaltas in the tracker relies on.
                    horarioFlexivelService.AdicionaDiaSeTeveUsoHorarioFlexivel(marcacoesDoDia, horario, diaApurado.Data);
                }

                informacaoPremio.AdicionaFaltaPremio(horarioFlexivelService.ApuraFaltas());
            }

            return informacaoPremio;
        }
    }
}
