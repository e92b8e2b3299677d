/*
 * Builds the attendance-premium report. GeraRelatorio creates a report generator for the Ponto
 * module under the PA function and registers the columns. It then adds one main line per
 * InformacaoPremio, with one subordinate line per absence, and renders the file. The caller must
 * set InicioPeriodo, FimPeriodo and InformacoesPremio before GeraRelatorio runs, because
 * AdicionaLinhas reads all three. Columns are bound to properties by name through
 * ReflectionGeradorRelatorios, so renaming a property of InformacaoPremio or FaltaPremioModel
 * breaks its column.
 */
using System;
using System.Collections.Generic;
using WK.Radar;
using WK.Radar.Objetos;
using WK.Radar.Relatorio;
using WK.Radar.Windows;

namespace PNPremio
{
    public sealed class DocumentoPremioAssiduidade : IGeradorWKRel
    {
        public const string FUNCAO = "PA";
        public const string TITULO = "Premio Assiduidade";

        /// <summary>
        /// Column ids 101 to 105 are bound to InformacaoPremio properties on main lines, and 201 to
        /// FaltaPremioModel.Descricao on subordinate lines.
        /// </summary>
        private enum Campos
        {
            Codigo = 101,
            Nome = 102,
            DataAdmissao = 103,
            QtdeFaltas = 104,
            ValorPremio = 105,
            DescricaoFalta = 201
        }

        public DateTime FimPeriodo { get; set; }

        internal IEnumerable<InformacaoPremio> InformacoesPremio { get; set; }

        public DateTime InicioPeriodo { get; set; }

        /// <summary>
        /// Returns the generated file name, or an empty string when no report is produced. The wait
        /// cursor is restored in the finally block even if generation throws.
        /// </summary>
        public string GeraRelatorio(AbreEmpresaResult empresa, string nomeRelatorio, string arquivoSaida)
        {
            string nomeArquivo = string.Empty;
            try
            {
                SetCursorForm.SetWaitCursor();

                var generator = new GeradorRelatorios(empresa, Modulo.Ponto, FUNCAO, nomeRelatorio, arquivoSaida);
                var reflectionGerador = new ReflectionGeradorRelatorios(generator);
                AdicionaInformacaoColunas(reflectionGerador);
                if (AdicionaLinhas(empresa, reflectionGerador))
                {
                    nomeArquivo = generator.GeraRelatorio();
                }
            }
            finally
            {
                SetCursorForm.SetDefaultCursor();
            }
            return nomeArquivo;
        }

        private static void AdicionaInformacaoColunas(ReflectionGeradorRelatorios gerador)
        {
            gerador.AdicionaColuna((ushort)Campos.Codigo, new InformacaoColunaRelatorio(typeof(InformacaoPremio), "CodigoEmpregado", 7, true));
            gerador.AdicionaColuna((ushort)Campos.Nome, new InformacaoColunaRelatorio(typeof(InformacaoPremio), "NomeEmpregado", 38, true));
            gerador.AdicionaColuna((ushort)Campos.DataAdmissao, new InformacaoColunaRelatorio(typeof(InformacaoPremio), "DataAdmissaoEmpregado", 8, true));
            gerador.AdicionaColuna((ushort)Campos.QtdeFaltas, new InformacaoColunaRelatorio(typeof(InformacaoPremio), "QtdeFaltas", 2, true));
            gerador.AdicionaColuna((ushort)Campos.ValorPremio, new InformacaoColunaRelatorio(typeof(InformacaoPremio), "ValorPremio", 5, true));
            // Typed as FaltaPremioModel to match the wrapper that AdicionaLinhas puts around each
            // absence on the subordinate lines.
            gerador.AdicionaColuna((ushort)Campos.DescricaoFalta, new InformacaoColunaRelatorio(typeof(FaltaPremioModel), "Descricao", 75, true));
        }

        private bool AdicionaLinhas(AbreEmpresaResult empresa, ReflectionGeradorRelatorios reflectionGerador)
        {
            // A null InformacoesPremio throws here, and an empty one adds no lines before the
            // period header is set.
            foreach (var informacao in InformacoesPremio)
            {
                var linhaRelatorio = new LinhaRelatorio(informacao);
                foreach (var faltaPremio in informacao.FaltasPremio)
                {
                    linhaRelatorio.AdicionaLinhaSubordinada(new LinhaRelatorio(FaltaPremioModel.FromFaltaPremio(faltaPremio)));
                }

                reflectionGerador.AdicionaLinha(linhaRelatorio);
            }

            reflectionGerador.SetCabecalhoPeriodo(InicioPeriodo, FimPeriodo, FormatoColunaRel.DDMMYYYY);
            return true;
        }
    }
}
