/*
 * Stores in and loads from the current user's registry the situations that count against the
 * award. Each situation is kept only by its Id, and the full Situacao objects are rebuilt through
 * SituacaoBiz when read. Save and Read share one key path and one value name.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using WK.Radar.Biz;
using WK.Radar.Objetos;

namespace PNPremio.Repository
{
    internal class SituacaoRepository
    {
        private const string regFolder = @"Software\WK Sistemas\PremioAssiduidade";
        private readonly SituacaoBiz situacaoBiz;

        public SituacaoRepository(SituacaoBiz situacaoBiz)
        {
            this.situacaoBiz = situacaoBiz;
        }


        public void Save(IEnumerable<Situacao> situacoes)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regFolder))
            {
                if (key != null)
                {
                    // Ids are joined with '|', so situations with Ids 3 and 7 are stored as "3|7".
                    // An empty list stores an empty string.
                    key.SetValue("Situacoes Premio", ConverteParaString(situacoes));
                }
            }
        }

        private static string ConverteParaString(IEnumerable<Situacao> situacoes)
        {
            return string.Join("|", situacoes.Select(situacao => situacao.Id));
        }


        public IEnumerable<Situacao> Read()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(regFolder))
            {
                if (key == null)
                {
                    // If the key has never been created, the result is an empty list rather than
                    // an error.
                    return new Situacao[0];
                }

                var inputSituacoes = (string)key.GetValue("Situacoes Premio");

                return Parse(inputSituacoes);
            }
        }

        private IEnumerable<Situacao> Parse(string inputSituacoes)
        {
            ICollection < Situacao > situacoes = new List<Situacao>();
            // Splitting "3|7" gives "3" and "7". An empty stored string gives one blank entry,
            // which the check below skips.
            string[] listaSituacoes = inputSituacoes.Split('|');

            foreach (string inputSituacao in listaSituacoes)
            {
                if (string.IsNullOrWhiteSpace(inputSituacao))
                {
                    continue;
                }
                // A non-blank entry that is not a number in the ushort range makes ushort.Parse
                // throw. Each valid Id is loaded separately through SituacaoBiz.Le.
                situacoes.Add(situacaoBiz.Le(ushort.Parse(inputSituacao)));
            }
            return situacoes;
        }
    }
}
