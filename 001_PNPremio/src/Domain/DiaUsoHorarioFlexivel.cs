/*
 * Holds a date and a Marcacao, both set once in the constructor and only readable from outside
 * afterwards.
 */
using System;
using WK.Radar.Ponto.Objetos;

namespace PNPremio.Domain
{
    class DiaUsoHorarioFlexivel
    {
        public Marcacao MarcacaoUsoHorarioFlexivel {
            get; 
            private set; }
        public DateTime Data
        {
            get; private set; }

        public DiaUsoHorarioFlexivel(DateTime data, Marcacao marcacaoUsoHorarioFlexivel)
        {
            this.MarcacaoUsoHorarioFlexivel = marcacaoUsoHorarioFlexivel;
            this.Data = data;
        }
    }
}
