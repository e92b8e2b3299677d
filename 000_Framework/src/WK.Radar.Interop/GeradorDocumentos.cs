/*
 * Builds a report from a model for the module and function given at construction. Each call
 * creates a GeradorRelatorios, lets the caller fill it through ReflectionGeradorRelatorios,
 * generates the file, and shows it when asked.
 */
using System;
using WK.Radar.RadarInterop;
using WK.Radar.Relatorio;
using WK.Radar.Relatorio.Leiaute;
using WK.Radar.Windows;

namespace WK.Radar.Interop
{
	/// <summary>Writes the documents of a module's function for the open company, through the report stand-in.</summary>
	public class GeradorDocumentos : IGeradorLeiaute
	{
		private readonly Modulo modulo;
		private readonly string funcao;
		private readonly string descricao;

		public GeradorDocumentos(Modulo modulo, string funcao, string descricao)
		{
			this.modulo = modulo;
			this.funcao = funcao;
			this.descricao = descricao;
		}

		public string Gera(string modelo, Action<ReflectionGeradorRelatorios> preenche, bool exibe)
		{
			// The open company is read on each call, not when the object is constructed.
			var gerador = new GeradorRelatorios(RadarInstance.EmpresaAtual, modulo, funcao, modelo, null);
			preenche(new ReflectionGeradorRelatorios(gerador));
			string arquivo = gerador.GeraRelatorio();
			// The descricao given at construction becomes the title of the window that shows the
			// report.
			if (exibe)
				RadarWinApp.ExibeRelatoriosWKRel(new ExibeConfiguradorResult { GerarRelatorio = true, nomeRelatorio = modelo, Modulo = modulo, Funcao = funcao, Titulo = descricao }, arquivo);
			return arquivo;
		}
	}
}
