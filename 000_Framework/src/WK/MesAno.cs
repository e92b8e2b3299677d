using System;

namespace WK
{
	/// <summary>A month of a year.</summary>
	[Serializable]
	public class MesAno : IComparable
	{
		public static readonly MesAno MinValue = new MesAno(1, 1);

		public MesAno() { }
		public MesAno(int ano, int mes) { Ano = ano; Mes = mes; }

		public int Ano { get; set; }
		public int Mes { get; set; }

		public int CompareTo(object obj)
		{
			var outro = (MesAno)obj;
			return (Ano * 12 + Mes).CompareTo(outro.Ano * 12 + outro.Mes);
		}

		public override bool Equals(object obj) { return obj is MesAno m && m.Ano == Ano && m.Mes == Mes; }
		public override int GetHashCode() { return Ano * 12 + Mes; }
		public override string ToString() { return string.Format("{0:00}/{1:0000}", Mes, Ano); }
	}
}
