/*
 * Lists the kinds of file that can be exported, each labelled with descriptive text.
 */
namespace Ponto
{
	using WK;

	/// <summary>
	/// Numbers are set explicitly, so reordering members keeps each value unchanged.
	/// </summary>
	public enum TipoArquivoExportar
	{
		[EnumDescricaoAttribute("Arquivo-Fonte de Dados Tratado")]
		AFDT = 0,
		[EnumDescricaoAttribute("Arquivo de Controle de Jornada para Efeitos Fiscais")]
		ACJEF = 1
	}
}
