/*
 * Detects flexible-hours use over a run of days and turns repeated use into award faults. The
 * caller feeds it one day at a time through AdicionaDiaSeTeveUsoHorarioFlexivel, which keeps at
 * most one entry per day in an internal list. ApuraFaltas is called once all days are in. It then
 * scans that list in insertion order, week by week, and creates a fault for each week with three
 * or more days of use. The scan needs days to be added in ascending date order, because First and
 * Last stand for the earliest and latest use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PNPremio.Domain;
using WK;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;

namespace PNPremio.Services
{
    internal class HorarioFlexivelService
    {
        private readonly IList<DiaUsoHorarioFlexivel> diasUsoHorarioFlexivel;

        public HorarioFlexivelService()
        {
            diasUsoHorarioFlexivel = new List<DiaUsoHorarioFlexivel>();
        }


        public void AdicionaDiaSeTeveUsoHorarioFlexivel(IEnumerable<Marcacao> marcacoesDoDia, Horario horario, DateTime data)
        {
            // The tolerance depends on how the schedule is marked, so the window below begins only
            // after the allowed lateness has passed.
            TimeSpan tempoTolerancia = GetTempoTolerancia(horario);

            foreach (TurnoHorario turnoHorario in horario.GetTurnosHorario())
            {
                // For a shift starting at 08:00 with a 00:10 tolerance, the window starts at
                // 08:11. If AposInicio is 09:00, the window ends at 09:01.
                DateTime inicioPeriodoMarcacaoFlexivel =
                    data.Add(turnoHorario.HoraInicio.ToTimeSpan() + tempoTolerancia).AddMinutes(1);

                DateTime fimPeriodoMarcacaoFlexivel =
                    data.Add(turnoHorario.AposInicio.ToTimeSpan()).AddMinutes(1);

                foreach (Marcacao marcacao in marcacoesDoDia)
                {
                    // Only punches that count in the calculation and fall inside a shift's window
                    // mark the day as flexible-hours use.
                    if (!marcacao.EhMarcacaoApuravel
                        || !DateTimeHelper.DataHoraNoPeriodo(marcacao.Data, inicioPeriodoMarcacaoFlexivel, fimPeriodoMarcacaoFlexivel))
                    {
                        continue;
                    }

                    // Only the first qualifying punch of a day is kept, so several late punches or
                    // several shifts still count as one day.
                    if (diasUsoHorarioFlexivel.All(dia => dia.Data.Date != data))
                    {
                        diasUsoHorarioFlexivel.Add(new DiaUsoHorarioFlexivel(data, marcacao));
                    }
                }
            }
        }


        public IEnumerable<FaltaUsoHorarioFlexivel> ApuraFaltas()
        {
            if (!diasUsoHorarioFlexivel.Any())
            {
                return new FaltaUsoHorarioFlexivel[0];
            }

            IList<FaltaUsoHorarioFlexivel> faltasHorarioFlexivel = new List<FaltaUsoHorarioFlexivel>();

            // Each week window starts at a day of use, not at a calendar week start, and the scan
            // moves forward until it reaches the last use.
            DateTime dataPrimeiroUsoHorarioFlexivelNaSemana = diasUsoHorarioFlexivel.First().Data;
            DateTime dataUltimoUsoHorarioFlexivel = diasUsoHorarioFlexivel.Last().Data;

            while (dataPrimeiroUsoHorarioFlexivelNaSemana < dataUltimoUsoHorarioFlexivel)
            {
                ICollection<DiaUsoHorarioFlexivel> diasUsoHorarioFlexivelNaSemana =
                    GetUsosHorarioFlexivelNaSemana(dataPrimeiroUsoHorarioFlexivelNaSemana);

                // For example, with uses on Monday, Tuesday and Wednesday before the next
                // Saturday, all three fall in one window. That produces one fault made of those
                // three punches, and the next window starts the day after Wednesday's punch. Only
                // the first three uses go into the fault, even if the window holds more.
                if (DeveGerarFalta(diasUsoHorarioFlexivelNaSemana))
                {
                    IEnumerable<Marcacao> marcacoesSemanaFalta =
                        diasUsoHorarioFlexivelNaSemana.Take(3).Select(x => x.MarcacaoUsoHorarioFlexivel);

                    faltasHorarioFlexivel.Add(new FaltaUsoHorarioFlexivel(marcacoesSemanaFalta));
                    dataPrimeiroUsoHorarioFlexivelNaSemana = marcacoesSemanaFalta.Last().Data.AddDays(1);
                    continue;
                }
                // With two uses or fewer, the window moves on to the next recorded day of use
                // after the current start.
                dataPrimeiroUsoHorarioFlexivelNaSemana =
                    diasUsoHorarioFlexivel.First(x => x.Data > dataPrimeiroUsoHorarioFlexivelNaSemana).Data;
            }
            return faltasHorarioFlexivel;
        }

        private static bool DeveGerarFalta(ICollection<DiaUsoHorarioFlexivel> diasUsoHorarioFlexivelNaSemana)
        {
            // Three or more days of use in one window make a fault.
            return diasUsoHorarioFlexivelNaSemana.Count > 2;
        }

        private ICollection<DiaUsoHorarioFlexivel> GetUsosHorarioFlexivelNaSemana(DateTime dataPrimeiroUsoNaSemana)
        {
            // The window runs from the given day of use to the following Saturday, as returned by
            // DateTimeHelper.
            DateTime fimDaSemana = DateTimeHelper.LocalizaDiaSemanaSeguinte(dataPrimeiroUsoNaSemana, DayOfWeek.Saturday);

            return
                diasUsoHorarioFlexivel.Where(
                    dia => DateTimeHelper.DataNoPeriodo(dia.Data, dataPrimeiroUsoNaSemana, fimDaSemana))
                    .ToList();
        }

        private static TimeSpan GetTempoTolerancia(Horario horario)
        {
            // Each marking type has its own tolerance field. Any other type gets no tolerance.
            switch (horario.TipoMarcacao)
            {
                case TipoMarcacaoHorario.Fixo:
                    return horario.ToleranciaMaxExtrasFaltasFixo;
                case TipoMarcacaoHorario.Flexivel:
                    return horario.ToleranciaMaxExtrasFaltasFlexivel;
                case TipoMarcacaoHorario.EntradaSaidaMov:
                    return horario.ToleranciaFaltasEntradaSaidaMov;
                default:
                    return TimeSpan.Zero;
            }
        }
    }
}
