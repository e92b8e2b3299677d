using System;
using WK.Radar.Objetos;

namespace WK.Radar.Objetos
{
	/// <summary>A payroll event (rubrica) of the company.</summary>
	[Serializable]
	public class Evento : Cadastro
	{
	}
}

namespace WK.Radar.Biz
{
	public class EventoBiz : CadastroBiz<Evento>
	{
		public EventoBiz(AbreEmpresaResult empresa) : base(empresa, "eventos", "evento") { }
	}
}
