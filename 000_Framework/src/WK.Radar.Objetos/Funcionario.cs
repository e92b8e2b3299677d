using System;
using System.Xml.Serialization;

namespace WK.Radar.Objetos
{
	/// <summary>An employee of the company.</summary>
	[Serializable]
	public class Funcionario : WKObject
	{
		/// <summary>The name of the record on screen.</summary>
		public static string DescricaoTela { get { return "Empregado"; } }
		public static string DescricaoTelaPlural { get { return "Empregados"; } }

		public Funcionario() { Nome = ""; }

		public uint Id { get; set; }
		public uint Codigo { get; set; }
		public string Nome { get; set; }

		public override string ToString() { return Nome; }
	}

	/// <summary>A reason (histórico) given to occurrences and punches.</summary>
	[Serializable]
	public class Historico : WKObject
	{
		public ushort Id { get; set; }
		public ushort Codigo { get; set; }
		public string Descricao { get; set; }
		public ushort IdGrupo { get; set; }
	}

	/// <summary>The human-resources settings of the company.</summary>
	[Serializable]
	public class PropriedadesRH
	{
		public uint Id { get; set; }
		public ushort IdGrupoHistoricoPontoPadrao { get; set; }
	}
}
