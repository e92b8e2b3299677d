/*
 * Common base for award faults, each subtype supplying its own descriptive text.
 */
namespace PNPremio.Domain
{
    internal abstract class FaltaPremio
    {
        public abstract string Descricao { get; }
    }
}
