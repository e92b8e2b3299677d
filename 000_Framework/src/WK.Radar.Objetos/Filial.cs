using System;

namespace WK.Radar.Objetos
{
	/// <summary>A branch of the company.</summary>
	[Serializable]
	public class Filial : WKObject
	{
		public ushort Id { get; set; }
		public ushort Codigo { get; set; }
		public string Descricao { get; set; }
	}
}
