using System;
using System.Collections.Generic;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Ponto.Objetos;

namespace WK.Radar.Ponto.Objetos
{
	/// <summary>A punch time given to the employees of an occurrence.</summary>
	[Serializable]
	public class MarcacaoOcorrencia : WKObject
	{
		public MarcacaoOcorrencia() { Hora = new Hora(); }

		public Hora Hora { get; set; }

		protected override object CloneObject() { return new MarcacaoOcorrencia { Hora = new Hora(Hora.Valor) }; }

		public override string ToString() { return Hora.ToStringHorasMinutos(); }
	}

	/// <summary>An occurrence: a period, a reason and punch times for some employees.</summary>
	[Serializable]
	public class OcorrenciaPonto : WKObject
	{
		public OcorrenciaPonto()
		{
			Descricao = "";
			IdsFuncionarios = new List<uint>();
			Marcacoes = new List<MarcacaoOcorrencia>();
		}

		public uint Id { get; set; }
		public string Descricao { get; set; }
		public DateTime DataInicio { get; set; }
		public DateTime DataFim { get; set; }
		public ushort IdHistorico { get; set; }
		public List<uint> IdsFuncionarios { get; set; }
		public List<MarcacaoOcorrencia> Marcacoes { get; set; }

		protected override object CloneObject()
		{
			var copia = (OcorrenciaPonto)base.CloneObject();
			copia.IdsFuncionarios = new List<uint>(IdsFuncionarios);
			copia.Marcacoes = Marcacoes.CloneGenericList();
			return copia;
		}
	}
}

namespace WK.Radar.Ponto.Biz
{
	/// <summary>The occurrences of the company (ocorrencias.xml).</summary>
	public class OcorrenciaPontoBiz : CadastroBiz<OcorrenciaPonto>
	{
		private static readonly RadarXmlDataService<OcorrenciaPonto> dados = new RadarXmlDataService<OcorrenciaPonto>(Modulo.Ponto, "ocorrencias", "ocorrencia");

		public OcorrenciaPontoBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		/// <summary>Saves the occurrence (a new one gets its id); it becomes the stored instance.</summary>
		public void Grava(ref OcorrenciaPonto ocorrencia)
		{
			VerificaTemEmpresaAberta();
			dados.Grava(Empresa, ref ocorrencia);
			ocorrencia = dados.Le(Empresa, ocorrencia.Id);
		}

		public void Exclui(uint id)
		{
			VerificaTemEmpresaAberta();
			dados.Exclui(Empresa, id);
		}
	}
}
