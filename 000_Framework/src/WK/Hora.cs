using System;
using System.Xml.Serialization;

namespace WK
{
	/// <summary>A time of day or an amount of hours (may pass 24:00).</summary>
	[Serializable]
	public class Hora : IComparable
	{
		public Hora() { }
		public Hora(int horas, int minutos, int segundos) { Valor = new TimeSpan(horas, minutos, segundos); }
		public Hora(TimeSpan valor) { Valor = valor; }

		[XmlIgnore]
		public TimeSpan Valor { get; set; }

		/// <summary>The stored text, "hh:mm:ss" (with days past 24 hours).</summary>
		[XmlText]
		public string Texto
		{
			get { return Valor.ToString(); }
			set { Valor = TimeSpan.Parse(value); }
		}

		public TimeSpan ToTimeSpan() { return Valor; }

		/// <summary>A number of hours as stored (4 decimals), to the nearest minute.</summary>
		public static Hora DasHoras(double horas) { return new Hora(TimeSpan.FromMinutes(Math.Round(horas * 60))); }

		/// <summary>"HH:mm", hours counted past 24.</summary>
		public string ToStringHorasMinutos()
		{
			return string.Format("{0:00}:{1:00}", (int)Math.Floor(Valor.TotalHours), Valor.Minutes);
		}

		public override string ToString() { return ToStringHorasMinutos(); }

		public int CompareTo(object obj) { return Valor.CompareTo(((Hora)obj).Valor); }
		public override bool Equals(object obj) { return obj is Hora h && h.Valor == Valor; }
		public override int GetHashCode() { return Valor.GetHashCode(); }

		/// <summary>The hours as a number of hours.</summary>
		public static implicit operator double(Hora hora) { return hora.Valor.TotalHours; }
		public static Hora operator *(Hora a, double fator) { return new Hora(TimeSpan.FromTicks((long)(a.Valor.Ticks * fator))); }

		public static bool operator >(Hora a, Hora b) { return a.Valor > b.Valor; }
		public static bool operator <(Hora a, Hora b) { return a.Valor < b.Valor; }
	}
}
