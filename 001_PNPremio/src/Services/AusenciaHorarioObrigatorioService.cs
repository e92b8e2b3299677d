/*
 * Records as absences the countable time punches that fall inside each shift window of a schedule
 * on a given date, with the window start pushed back by a tolerance picked from the schedule's
 * marking type. A punch is added once for every shift window it falls in.
 */
using System;
using System.Collections.Generic;
using WK;
using WK.Radar.Ponto.Objetos;
using PNPremio.Domain;
using WK.Radar.Objetos;

namespace PNPremio.Services
{
    class AusenciaHorarioObrigatorioService
    {
        public IEnumerable<FaltaAusencia> ApuraFaltas(
            IEnumerable<Marcacao> marcacoesDoDia,
            Horario horario,
            DateTime data)
        {
            var tolerancia = GetTempoTolerancia(horario);

            IList<FaltaAusencia> faltas = new List<FaltaAusencia>();

            foreach (var turno in horario.GetTurnosHorario())
            {
                // The window starts one minute after AposInicio plus the tolerance: with
                // AposInicio 08:00 and a 10-minute tolerance, inicio is 08:11.
                DateTime inicio = data.Add(turno.AposInicio.ToTimeSpan() + tolerancia)
                    .AddMinutes(1.0);

                // The window ends one minute before AntesFim, so 12:00 gives 11:59.
                DateTime fim = data.Add(turno.AntesFim.ToTimeSpan())
                    .AddMinutes(-1.0);

                foreach (var marca in marcacoesDoDia)
                {
                    if(marca.EhMarcacaoApuravel)
                        if (marca.Data.DataHoraNoPeriodo(inicio, fim))
                            faltas.Add(new FaltaAusencia(marca));
                }
            }

            return faltas;
        }

        private static TimeSpan GetTempoTolerancia(Horario horario)
        {
            switch (horario.TipoMarcacao)
            {
                case TipoMarcacaoHorario.Fixo:
                    return horario.ToleranciaMaxExtrasFaltasFixo;

                case TipoMarcacaoHorario.Flexivel:
                    return horario.ToleranciaMaxExtrasFaltasFlexivel;

                case TipoMarcacaoHorario.EntradaSaidaMov:
                    return horario.ToleranciaFaltasEntradaSaidaMov;
            }

            // Marking types not listed get no tolerance.
            return TimeSpan.Zero;
        }
    }
}
