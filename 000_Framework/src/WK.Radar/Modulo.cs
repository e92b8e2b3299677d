using System;

namespace WK.Radar
{
	/// <summary>The product's modules; the time-tracking module stands under several names.</summary>
	public enum Modulo
	{
		Default = 0,
		Ponto = 1,
		RadarPonto = Ponto,
		PontoEletronico = Ponto,
		PNRep = Ponto,
		ModuloPonto = Ponto,
		MarcacaoPonto = Ponto,
		FolhaPagamento = 2,
	}

	/// <summary>The settings of this installation, read from the environment in this one place.</summary>
	public static class RadarInstalacao
	{
		private static string Configuracao(string nome, string padrao)
		{
			string valor = Environment.GetEnvironmentVariable(nome);
			return string.IsNullOrEmpty(valor) ? padrao : valor;
		}

		/// <summary>RADAR_DADOS: the folder holding one folder per company and "sistema".</summary>
		public static string DiretorioDados
		{
			get { return System.IO.Path.GetFullPath(Configuracao("RADAR_DADOS", "dados")); }
		}

		/// <summary>RADAR_EMPRESA: the code of the company opened at start.</summary>
		public static string CodigoEmpresaInicial
		{
			get { return Configuracao("RADAR_EMPRESA", null); }
		}

		/// <summary>RADAR_USUARIO: the signed-in user.</summary>
		public static string Usuario
		{
			get { return Configuracao("RADAR_USUARIO", "ADMIN"); }
		}

		public static string DiretorioAjuda
		{
			get { return Caminho(DiretorioDados, "ajuda"); }
		}

		public static string PastaModulo(Modulo modulo)
		{
			switch (modulo)
			{
				case Modulo.Ponto: return "Ponto";
				case Modulo.FolhaPagamento: return "Folha";
				default: return "Radar";
			}
		}

		/// <summary>&lt;RADAR_DADOS&gt;/&lt;company code&gt;/&lt;module folder&gt;/</summary>
		public static string GetDiretorioDados(Modulo modulo, Empresa empresa)
		{
			return Caminho(DiretorioDados, empresa.Codigo, PastaModulo(modulo));
		}

		public static string GetDiretorioDados(Modulo modulo, AbreEmpresaResult empresa)
		{
			return GetDiretorioDados(modulo, empresa.Empresa);
		}

		/// <summary>&lt;RADAR_DADOS&gt;/sistema/&lt;module folder&gt;/</summary>
		public static string GetDiretorioModulo(Modulo modulo)
		{
			return Caminho(DiretorioDados, "sistema", PastaModulo(modulo));
		}

		private static string Caminho(params string[] partes)
		{
			return System.IO.Path.Combine(partes) + System.IO.Path.DirectorySeparatorChar;
		}
	}
}
