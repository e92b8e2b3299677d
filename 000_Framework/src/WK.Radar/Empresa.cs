using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace WK.Radar
{
	/// <summary>A company: its folder under the data folder, described by its empresa.xml.</summary>
	[Serializable]
	[XmlRoot("empresa")]
	public class Empresa
	{
		public string Codigo { get; set; }
		public string Nome { get; set; }

		public override string ToString() { return Codigo + " - " + Nome; }

		/// <summary>The companies under the data folder, ordered by code.</summary>
		public static List<Empresa> Lista()
		{
			var empresas = new List<Empresa>();
			if (!Directory.Exists(RadarInstalacao.DiretorioDados))
				return empresas;
			var serializer = new XmlSerializer(typeof(Empresa));
			foreach (string pasta in Directory.GetDirectories(RadarInstalacao.DiretorioDados))
			{
				string arquivo = Path.Combine(pasta, "empresa.xml");
				if (!File.Exists(arquivo))
					continue;
				using (var leitor = File.OpenRead(arquivo))
				{
					var empresa = (Empresa)serializer.Deserialize(leitor);
					empresa.Codigo = Path.GetFileName(pasta);
					empresas.Add(empresa);
				}
			}
			empresas.Sort((a, b) => string.CompareOrdinal(a.Codigo, b.Codigo));
			return empresas;
		}
	}

	/// <summary>The open company.</summary>
	public class AbreEmpresaResult
	{
		public AbreEmpresaResult(Empresa empresa) { Empresa = empresa; }

		public Empresa Empresa { get; }

		/// <summary>
		/// Whether the month lies in the company's licence (LUT) period. Stand-in for the licence
		/// check: no licence can be had here, so it always refuses.
		/// </summary>
		public bool VerificaLimiteLUT(MesAno mesAno)
		{
			return false;
		}
	}

	public class EmpresaEventArgs : EventArgs
	{
		public EmpresaEventArgs(AbreEmpresaResult empresa) { Empresa = empresa; }
		public AbreEmpresaResult Empresa { get; }
	}

	public delegate void EmpresaEventHandler(object sender, EmpresaEventArgs e);

	/// <summary>The program's module and open company.</summary>
	public static class RadarInstance
	{
		public static Modulo Modulo { get; set; }
		public static AbreEmpresaResult EmpresaAtual { get; private set; }
		public static bool TemEmpresaAberta { get { return EmpresaAtual != null; } }

		public static event EmpresaEventHandler AbriuEmpresa;
		public static event EmpresaEventHandler InicializouEmpresa;
		public static event EmpresaEventHandler FechouEmpresa;

		/// <summary>Opens the company (closing the one open): AbriuEmpresa, then InicializouEmpresa.</summary>
		public static void AbreEmpresa(Empresa empresa)
		{
			FechaEmpresa();
			EmpresaAtual = new AbreEmpresaResult(empresa);
			var args = new EmpresaEventArgs(EmpresaAtual);
			AbriuEmpresa?.Invoke(null, args);
			// A handler of AbriuEmpresa may have closed the company again.
			if (EmpresaAtual == args.Empresa)
				InicializouEmpresa?.Invoke(null, args);
		}

		/// <summary>The personalization of the company (the same for every module).</summary>
		public static WK.Radar.Objetos.InformacoesPersonalizacao LePersonalizacaoEmpresaAtual(Modulo modulo, AbreEmpresaResult empresa)
		{
			return WK.Radar.Ponto.Biz.PontoBaseBiz.LeInformacoesPersonalizacao(empresa);
		}

		public static void FechaEmpresa()
		{
			if (EmpresaAtual == null)
				return;
			var args = new EmpresaEventArgs(EmpresaAtual);
			EmpresaAtual = null;
			FechouEmpresa?.Invoke(null, args);
		}
	}
}
