using System;
using WK.Importacao;

namespace WK.Radar.Importacao
{
	/// <summary>An import of the product: its Biz works on the open company.</summary>
	public class RadarImportacaoReflection : ImportacaoReflection
	{
		public RadarImportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{
		}

		protected override object CriaBiz()
		{
			return tipoBiz.GetConstructor(new[] { typeof(AbreEmpresaResult) }) != null
				? Activator.CreateInstance(tipoBiz, RadarInstance.EmpresaAtual) : base.CriaBiz();
		}
	}
}
