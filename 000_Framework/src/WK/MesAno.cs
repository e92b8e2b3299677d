using System;

namespace WK
{
	/// <summary>A month of a year.</summary>
	[Serializable]
	public class MesAno : IComparable
	{
		public static readonly MesAno MinValue = new MesAno(1, 1);

		public MesAno() { }
		public MesAno(int mes, int ano) { Mes = mes; Ano = ano; }
		public MesAno(DateTime data) : this(data.Month, data.Year) { }

		public int Ano { get; set; }
		public int Mes { get; set; }

		/// <summary>
		/// The month's first and last days (month 13 is dated as December). MinValue is no month:
		/// both are zeroed dates (DateTime.MinValue) and its text is blank.
		/// </summary>
		public DateTime DataInicial { get { return new DateTime(Ano, Math.Min(Mes, 12), 1); } }
		public DateTime DataFinal { get { return this == MinValue ? DateTime.MinValue : DataInicial.AddMonths(1).AddDays(-1); } }

		public int CompareTo(object obj)
		{
			var outro = (MesAno)obj;
			return (Ano * 12 + Mes).CompareTo(outro.Ano * 12 + outro.Mes);
		}

		public override bool Equals(object obj) { return obj is MesAno m && m.Ano == Ano && m.Mes == Mes; }
		public override int GetHashCode() { return Ano * 12 + Mes; }
		public override string ToString() { return this == MinValue ? "" : string.Format("{0:00}/{1:0000}", Mes, Ano); }

		public static bool operator ==(MesAno a, MesAno b) { return ReferenceEquals(a, b) || (a is object && a.Equals(b)); }
		public static bool operator !=(MesAno a, MesAno b) { return !(a == b); }
		public static bool operator <(MesAno a, MesAno b) { return a.CompareTo(b) < 0; }
		public static bool operator >(MesAno a, MesAno b) { return a.CompareTo(b) > 0; }
		public static bool operator <=(MesAno a, MesAno b) { return a.CompareTo(b) <= 0; }
		public static bool operator >=(MesAno a, MesAno b) { return a.CompareTo(b) >= 0; }
	}

	/// <summary>A reference month (competência): from its first to its last day.</summary>
	[Serializable]
	public class Competencia : MesAno
	{
		public Competencia() { }
		/// <summary>Month 13 is the year's extra (13th) competence, dated as December.</summary>
		public Competencia(int mes, int ano) : base(mes, ano) { }
		public Competencia(DateTime data) : base(data) { }
		public Competencia(MesAno mesAno) : base(mesAno.Mes, mesAno.Ano) { }

		public MesAno ParaMesAno() { return new MesAno(Mes, Ano); }
	}
}
