using System;
using System.Collections.Generic;

namespace WK.Radar.Objetos
{
	/// <summary>A calculation of the company: the period of punches it covers.</summary>
	[Serializable]
	public class Calculo : WKObject
	{
		public Calculo()
		{
			Competencia = new Competencia();
			FuncionariosApuracao = new List<uint>();
		}

		public uint Id { get; set; }
		public ushort Codigo { get; set; }
		public Competencia Competencia { get; set; }
		public DateTime InicioPonto { get; set; }
		public DateTime FinalPonto { get; set; }
		/// <summary>The employees whose results the calculation holds.</summary>
		public List<uint> FuncionariosApuracao { get; set; }

		protected override object CloneObject()
		{
			var copia = (Calculo)base.CloneObject();
			copia.FuncionariosApuracao = new List<uint>(FuncionariosApuracao);
			return copia;
		}
	}
}
