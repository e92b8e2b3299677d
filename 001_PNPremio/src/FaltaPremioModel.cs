/*
 * Wraps a FaltaPremio so the report can bind its Descricao column by reflection. Instances come
 * only from FromFaltaPremio, and a null absence gives an empty description instead of throwing.
 */
using PNPremio.Domain;

namespace PNPremio
{
    internal class FaltaPremioModel
    {
        private readonly FaltaPremio faltaPremio;

        public string Descricao
        {
            get
            {
                if (faltaPremio == null)
                {
                    return string.Empty;
                }

                return faltaPremio.Descricao;
            }
        }

        public static FaltaPremioModel FromFaltaPremio(FaltaPremio faltaPremio)
        {
            return new FaltaPremioModel(faltaPremio);
        }

        private FaltaPremioModel(FaltaPremio faltaPremio)
        {
            this.faltaPremio = faltaPremio;
        }
    }
}
