using System;
using System.Linq;
using WK.Radar.Data;
using WK.Radar.Objetos;

namespace WK.Radar.Biz
{
	/// <summary>Base of the business objects: the company they work on.</summary>
	public class BaseBiz : IDisposable
	{
		public BaseBiz() { }

		public BaseBiz(AbreEmpresaResult empresa)
		{
			Empresa = empresa;
		}

		public AbreEmpresaResult Empresa { get; set; }

		/// <summary>Refuses to work without an open company.</summary>
		public void VerificaTemEmpresaAberta()
		{
			if (Empresa == null)
				throw new WKBizException("Nenhuma empresa está aberta.");
		}

		public virtual void Dispose() { }

		private static readonly RadarXmlDataService<PropriedadesRH> propriedadesRH = new RadarXmlDataService<PropriedadesRH>(Modulo.Default, "propriedadesRH", "propriedadesRH");

		/// <summary>The company's human-resources settings.</summary>
		public static PropriedadesRH LePropriedadesRH(AbreEmpresaResult empresa)
		{
			return propriedadesRH.Busca(empresa).FirstOrDefault() ?? new PropriedadesRH();
		}
	}

	public class FilialBiz : BaseBiz
	{
		private static readonly RadarXmlDataService<Filial> dados = new RadarXmlDataService<Filial>(Modulo.Default, "filiais", "filial");

		public FilialBiz(AbreEmpresaResult empresa) : base(empresa) { }

		public Filial[] Busca()
		{
			VerificaTemEmpresaAberta();
			return dados.Busca(Empresa);
		}

		public Filial Le(ushort id)
		{
			VerificaTemEmpresaAberta();
			return dados.Le(Empresa, id);
		}
	}
}
