/*
 * Immutable value that pairs a REP id with one of its events, both readonly and set only by the
 * constructor.
 */
using System;
using System.Windows.Forms;

using WK.Radar;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Windows.Forms;

namespace PNRepSinc
{
	internal struct LogRepVisualizacao
	{   
		private readonly EventoRep eventoRep;
		private readonly UInt16 idRep;

		public EventoRep EventoRep
		{
			get { return this.eventoRep; }
		}

		public UInt16 IdRep
		{
			get { return this.idRep; }
		}

		/// <summary>
		/// A default-constructed instance instead holds id zero and a default EventoRep.
		/// </summary>
		public LogRepVisualizacao(UInt16 idRep, EventoRep eventoRep)
		{
			this.eventoRep = eventoRep;
			this.idRep = idRep;
		}
	}
}
