using System;
using System.Collections.Generic;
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

		private AbreEmpresaResult empresa;

		/// <summary>The company worked on; when none was given, the open one.</summary>
		public AbreEmpresaResult Empresa
		{
			get { return empresa ?? RadarInstance.EmpresaAtual; }
			set { empresa = value; }
		}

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

	/// <summary>The records of one type of the company, kept by a data service (&lt;arquivo&gt;.xml).</summary>
	public class CadastroBiz<T> : BaseBiz where T : class
	{
		private readonly RadarXmlDataService<T> dados;

		protected CadastroBiz(AbreEmpresaResult empresa, RadarXmlDataService<T> dados) : base(empresa)
		{
			this.dados = dados;
		}

		protected CadastroBiz(AbreEmpresaResult empresa, string arquivo, string elemento, Modulo modulo = Modulo.Default)
			: this(empresa, new RadarXmlDataService<T>(modulo, arquivo, elemento))
		{
		}

		public T[] Busca()
		{
			VerificaTemEmpresaAberta();
			return dados.Busca(Empresa);
		}

		public T Le(object id)
		{
			VerificaTemEmpresaAberta();
			return dados.Le(Empresa, id);
		}

		/// <summary>The code after the highest one in use among the records.</summary>
		protected static ushort ProximoCodigo(IEnumerable<T> registros, Func<T, ushort> codigo)
		{
			return (ushort)(registros.Select(r => (int)codigo(r)).DefaultIfEmpty(0).Max() + 1);
		}
	}

	public class FilialBiz : CadastroBiz<Filial>
	{
		public FilialBiz(AbreEmpresaResult empresa) : base(empresa, "filiais", "filial") { }
	}

	public class SindicatoBiz : CadastroBiz<SindicatoBase>
	{
		public SindicatoBiz(AbreEmpresaResult empresa) : base(empresa, "sindicatos", "sindicato") { }
	}

	public class DepartamentoBiz : CadastroBiz<Departamento>
	{
		public DepartamentoBiz(AbreEmpresaResult empresa) : base(empresa, "departamentos", "departamento") { }
	}

	public class CentroCustoBiz : CadastroBiz<CentroCusto>
	{
		public CentroCustoBiz(AbreEmpresaResult empresa) : base(empresa, "centrosCusto", "centroCusto") { }
	}

	public class SituacaoBiz : CadastroBiz<Situacao>
	{
		public SituacaoBiz() : this(null) { }
		public SituacaoBiz(AbreEmpresaResult empresa) : base(empresa, "situacoes", "situacao") { }
	}
}
