using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using WK.Radar.Data;
using WK.Radar.Biz;
using WK.Radar.Ponto.Objetos.REPs;

namespace WK.Radar.Ponto.Objetos.REPs
{
	/// <summary>How the program talks to a REP (each vendor's way).</summary>
	public enum TipoIntegracaoRep
	{
		[EnumDescricao("Nenhuma")] Nenhum,
		[EnumDescricao("Digicon")] Digicon,
		[EnumDescricao("Trilobit")] Trilobit,
		[EnumDescricao("Trix")] Trix,
		[EnumDescricao("Control iD")] ControliD,
		[EnumDescricao("Dimep")] Dimep,
	}

	/// <summary>How a Digicon REP identifies the employee.</summary>
	public enum TipoValidacaoRep
	{
		[EnumDescricao("Cartão")] Cartao,
		[EnumDescricao("Biometria")] Biometria,
		[EnumDescricao("Cartão ou biometria")] CartaoOuBiometria,
		[EnumDescricao("Cartão e biometria")] CartaoEBiometria,
	}

	/// <summary>What a REP of one integration type needs beside the common data.</summary>
	[Serializable]
	[XmlInclude(typeof(InfoAdicionalDigicon)), XmlInclude(typeof(InfoAdicionalTrilobit))]
	public abstract class InfoAdicionalRep
	{
	}

	/// <summary>A reader of a Digicon REP.</summary>
	[Serializable]
	public class LeitorRep
	{
		public int Numero { get; set; }
		public string Descricao { get; set; }
	}

	/// <summary>The readers found on a Digicon REP.</summary>
	[Serializable]
	public class InfoAdicionalDigicon : InfoAdicionalRep
	{
		public InfoAdicionalDigicon() { Leitores = new List<LeitorRep>(); }
		public InfoAdicionalDigicon(IEnumerable<LeitorRep> leitores) { Leitores = new List<LeitorRep>(leitores); }

		public List<LeitorRep> Leitores { get; set; }
	}

	/// <summary>The password of a Trilobit REP.</summary>
	[Serializable]
	public class InfoAdicionalTrilobit : InfoAdicionalRep
	{
		public InfoAdicionalTrilobit() { }
		public InfoAdicionalTrilobit(string senha) { Senha = senha; }

		public string Senha { get; set; }
	}

	/// <summary>Which REPs to read: with this manufacture number (0: any).</summary>
	public class RepFiltro
	{
		public ulong NumeroFabricacao { get; set; }
	}

	/// <summary>A time clock (REP) of the company.</summary>
	[Serializable]
	public class Rep : WKObject
	{
		public Rep()
		{
			Descricao = "";
			IpIntegracao = "";
			IdsFuncionarios = new uint[0];
		}

		public ushort Id { get; set; }
		public ushort Codigo { get; set; }
		public string Descricao { get; set; }
		public ulong NumeroFabricacao { get; set; }
		public ushort IdFilial { get; set; }
		public TipoIntegracaoRep TipoIntegracao { get; set; }
		public string IpIntegracao { get; set; }
		public int PortaIntegracao { get; set; }
		public TipoValidacaoRep TipoValidacao { get; set; }
		public InfoAdicionalRep InfoAdicional { get; set; }
		/// <summary>The employees kept on the REP.</summary>
		public uint[] IdsFuncionarios { get; set; }

		protected override object CloneObject()
		{
			var copia = (Rep)base.CloneObject();
			copia.IdsFuncionarios = (uint[])IdsFuncionarios.Clone();
			return copia;
		}

		public override string ToString() { return Descricao; }
	}
}

namespace WK.Radar.Ponto.Biz
{
	/// <summary>The REPs of the company (reps.xml).</summary>
	public class RepBiz : CadastroBiz<Rep>
	{
		private static readonly RadarXmlDataService<Rep> dados = new RadarXmlDataService<Rep>(Modulo.Ponto, "reps", "rep");

		public RepBiz() : this(null) { }
		public RepBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public Rep[] Busca(RepFiltro filtro)
		{
			return Array.FindAll(Busca(), r => filtro.NumeroFabricacao == 0 || r.NumeroFabricacao == filtro.NumeroFabricacao);
		}

		/// <summary>The REP with this code, else null.</summary>
		public Rep Existe(uint codigo)
		{
			return Array.Find(Busca(), r => r.Codigo == codigo);
		}

		/// <summary>Saves the REP (a new one gets its id); rep becomes the stored instance.</summary>
		public void Grava(ref Rep rep)
		{
			Rep existente = Existe(rep.Codigo);
			if (existente != null && existente.Id != rep.Id)
				throw new WKConsistenciaException("Este código de REP já existe.");
			dados.Grava(Empresa, ref rep);
			rep = dados.Le(Empresa, rep.Id);
		}

		/// <summary>The code after the highest one in use.</summary>
		public ushort SugereNovoCodigo()
		{
			return ProximoCodigo(Busca(), r => r.Codigo);
		}
	}
}
