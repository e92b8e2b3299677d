using System;

namespace WK.Radar.Relatorio.Leiaute
{
	/// <summary>How a layout is edited and printed: a report (WKRel) or a document.</summary>
	public enum TipoModelador
	{
		WKRel,
		Documento,
	}

	/// <summary>Writes a document with a layout (modelo) of the generator's function.</summary>
	public interface IGeradorLeiaute
	{
		/// <summary>The document fills the columns and lines; shown when exibe; the path of the file written.</summary>
		string Gera(string modelo, Action<ReflectionGeradorRelatorios> preenche, bool exibe);
	}
}
