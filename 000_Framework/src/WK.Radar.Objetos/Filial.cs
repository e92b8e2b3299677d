using System;

namespace WK.Radar.Objetos
{
	/// <summary>A branch of the company.</summary>
	[Serializable]
	public class Filial : Cadastro
	{
	}
}
