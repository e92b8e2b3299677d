/*
 * Two enumerations: one names kinds of hours (daytime, night, overtime, absences or lateness,
 * hours to compensate) and one names whether to add or subtract, each member tagged with a display
 * text.
 */
namespace PNConv1
{
    public enum TipoEventoPonto
    {
        /// <summary>
        /// Nenhum is zero, so an unassigned field of this type reads as no event.
        /// </summary>
        [WK.EnumDescricaoAttribute("(Nenhum)")] Nenhum = 0,
        [WK.EnumDescricaoAttribute("Horas diurnas")] HorasDiurnas = 1,
        [WK.EnumDescricaoAttribute("Horas noturnas")] HorasNoturnas = 2,
        [WK.EnumDescricaoAttribute("Horas extras diurnas")] HorasExtrasDiurnas = 3,
        [WK.EnumDescricaoAttribute("Horas extras noturnas")] HorasExtrasNoturnas = 4,
        [WK.EnumDescricaoAttribute("Horas faltas/atrasos")] HorasFaltasAtrasos = 5,
        [WK.EnumDescricaoAttribute("Horas para compensar")] HorasParaCompensar = 6
    }

    public enum TipoInfluenciaBancoHoras
    {
        /// <summary>
        /// Zero is again Nenhum, so an unset value means neither adding nor subtracting.
        /// </summary>
        [WK.EnumDescricaoAttribute("(Nenhum)")] Nenhum = 0,
        [WK.EnumDescricaoAttribute("Somar")] Somar = 1,
        [WK.EnumDescricaoAttribute("Subtrair")] Subtrair = 2
    }
}
