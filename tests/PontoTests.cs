/*
 * The first class runs reports from the example program and fills their filter dialogs, checking
 * the sequence of window texts and the lines of the text file each report writes. Relatorio passes
 * only the filter dialog to the callback, which clicks OK at several stages to collect each
 * validation message before the final valid run. The second class opens the company without any
 * form and calls the report classes directly, to test how the filters select rows. Both read
 * report files from the sample data folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ponto.Relatorios;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Biz.Relatorios;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Windows;
using WK.Radar.Relatorio;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>009 Ponto: the three reports and the time-card filter, run from the example program.</summary>
	public sealed class PontoTests : TesteDePrograma
	{
		public PontoTests() : base(PontoExemplo.EntryPoint.Main)
		{
		}

		private static IEnumerable<T> Todos<T>(Control raiz) where T : Control
		{
			// Depth first: each child is yielded if it is a T, followed by every T found beneath
			// it.
			return raiz.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Todos<T>(c)));
		}

		private static T Acha<T>(Control raiz, string nome) where T : Control
		{
			// Searches all descendants by name and throws unless exactly one control matches.
			return (T)raiz.Controls.Find(nome, true).Single();
		}

		private static void Ok(Form form)
		{
			((Button)form.AcceptButton).PerformClick();
		}

		/// <summary>Runs the report, filling its filter dialog; the texts of the windows opened.</summary>
		private List<string> Relatorio(Action relatorio, Action<SelecaoLeiauteForm> preenche)
		{
			// qual limits the callback to the filter dialog, so message boxes opened along the way
			// are only collected as texts.
			return programa.Executa(relatorio, preenche: form => preenche((SelecaoLeiauteForm)form), qual: form => form is SelecaoLeiauteForm);
		}

		private string[] Arquivo(string funcao)
		{
			// Null when the report wrote no file; Single throws if the folder holds more than one
			// file for this report.
			var arquivos = Directory.GetFiles(Path.Combine(dados.Pasta, "0001", "Relatorios"), funcao + "-*.txt");
			return arquivos.Length == 0 ? null : File.ReadAllLines(arquivos.Single());
		}

		[Fact]
		public void RelatorioDeRepsListaAsMarcacoesDoRepDosEmpregadosEscolhidos()
		{
			var textos = Relatorio(() => RelatorioRep.FazRelatorioRep("Relação de REPs"), form =>
			{
				// The first OK with no REP ticked gives the "Nenhum REP" message; the first text,
				// the window before it, is skipped in the check.
				Ok(form);
				Todos<CheckedListBox>(Todos<SelecaoRepUserControl>(form).Single()).Single().SetItemChecked(0, true);
				form.SelecaoFuncionariosControl.Selecionados = new uint[] { 2 };
				Ok(form);
			});
			Assert.Equal(new[] { "Relação de REPs", "Nenhum REP foi selecionado.", "Relação de REPs" }, textos.Skip(1));
			string[] linhas = Arquivo("REP");
			Assert.StartsWith("1      REP Portaria", linhas.Single(l => l.Contains("REP Portaria")));
			// Employee 2 alone was chosen on REP 1, so lines of the other employee and the other
			// REP are absent.
			Assert.DoesNotContain(linhas, l => l.Contains("Ana Souza") || l.Contains("REP Produção"));
			Assert.Contains(linhas, l => l.Trim().StartsWith("5         02/11/2026 08:00 12022334455  Bruno Lima"));
		}

		[Fact]
		public void EspelhoDoCalculoEscolhidoPorDepartamentoENome()
		{
			string funcionarios = Path.Combine(dados.Pasta, "0001", "Radar", "funcionarios.xml");
			// Renames one employee in the stored file so that name order puts code 3 before code
			// 2, which the order checks below rely on.
			File.WriteAllText(funcionarios, File.ReadAllText(funcionarios).Replace("Carla Mendes", "Alice Mendes"));
			var textos = Relatorio(() => RelatorioEspelhoPonto.FazRelatorioEspelhoPonto("Espelho de Ponto"), form =>
			{
				// Clearing the layout list gives the layout message, and picking its first entry
				// without a calculation gives the period message.
				Todos<ListBox>(form).Single(l => l.GetType() == typeof(ListBox)).ClearSelected();
				Ok(form);
				Todos<ListBox>(form).Single(l => l.GetType() == typeof(ListBox)).SelectedIndex = 0;
				Ok(form);
				Acha<CalculoTextBox>(form, "calculoTextBox").RegistroSelecionado = new CalculoBiz().Le(1);
				Ok(form);
				// The final OK asks for employees 1 to 3, sorted by name and grouped by
				// department.
				form.SelecaoFuncionariosControl.Selecionados = new uint[] { 1, 2, 3 };
				Acha<TipoOrdenacaoFuncionarioComboBox>(form, "tipoOrdenacaoFuncionarioComboBox").TipoOrdenacaoFuncionarioSelecionado = TipoOrdenacaoFuncionario.Nome;
				Acha<CheckBox>(form, "agruparPorDepartamentoCheckBox").Checked = true;
				Ok(form);
			});
			Assert.Equal(new[] { "Espelho de Ponto", "Nenhum leiaute foi selecionado.", "O início do Período de Apuração deve ser informado.", "Nenhum empregado foi selecionado", "Leiautes de Espelho de Ponto Eletrônico" }, textos);
			var linhas = Arquivo("ESP").ToList();
			Assert.Contains("Período: 01/11/2026 a 30/11/2026", linhas);
			Func<string, int> indice = texto => linhas.FindIndex(l => l.StartsWith(texto));
			Assert.True(indice("1      Administrativo") < indice("    1      Ana Souza"));
			Assert.True(indice("    1      Ana Souza") < indice("2      Produção"));
			Assert.True(indice("2      Produção") < indice("    3      Alice Mendes"));
			Assert.True(indice("    3      Alice Mendes") < indice("    2      Bruno Lima"));
			// Day lines start with eight spaces: 30 days for each of the three employees give 90.
			Assert.Equal(30 * 3, linhas.Count(l => l.StartsWith("        ")));
			// Every punch prints, however many the day has: the column is as wide as its longest value.
			Assert.Contains("        03/11/2026 ter 08:20 12:00 13:00 17:00             07:40  00:00  00:20", linhas);
			Assert.Contains("        05/11/2026 qui 08:00 12:00 13:00 19:00             08:00  02:00  00:00", linhas);
			Assert.Contains("        10/11/2026 ter 14:00 16:00 16:05 18:00 19:00 23:00 07:55  00:00  00:00", linhas);
		}

		[Fact]
		public void ApuracaoSoDasOcorrenciasComAsMarcacoesDasHoras()
		{
			// The dialog's fields are private, so they are reached by name through the form's
			// control field.
			Relatorio(() => RelatorioApuracao.FazRelatorioApuracao("Relação de Apurações"), form =>
			{
				var controle = Privado.Campo<Control>(form, "control");
				Privado.Campo<DataTextBox>(controle, "inicioApuracaoTextBox").Text = "02/11/2026";
				Privado.Campo<DataTextBox>(controle, "finalApuracaoTextBox").Text = "06/11/2026";
				Privado.Campo<HoraTextBox>(controle, "inicioMarcacoesTextBox").Text = "13:00";
				form.SelecaoFuncionariosControl.Selecionados = new uint[] { 1 };
				Privado.Campo<CheckBox>(controle, "somenteOcorrenciasCheckBox").Checked = true;
				Ok(form);
			});
			// Skip(5) drops the header lines; only days with an occurrence remain, each with its
			// punches from 13:00.
			Assert.Equal(new[] { "1      Ana Souza", "    03/11/2026 13:00 17:00", "        20   Falta                     00:20  00:00",
				"    05/11/2026 13:00 19:00", "        50   Hora extra 50%            02:00  00:00", "    06/11/2026", "        20   Falta                     08:00  00:00" },
				Arquivo("APU").Skip(5));
		}

		[Fact]
		public void FiltroDoCartaoPontoPedeOPeriodoQueOCalculoPreenche()
		{
			var textos = programa.Executa(() => Privado.Chama(programa.Form, "FiltraCartaoPonto"), preenche: form =>
			{
				Ok(form);
				var calculo = Acha<CalculoTextBox>(form, "calculoTextBox");
				calculo.RegistroSelecionado = new CalculoBiz().Le(1);
				// A chosen calculation fills the period and locks its dates; clearing it unlocks
				// them.
				Assert.False(Acha<DataTextBox>(form, "inicioApuracaoTextBox").Enabled);
				calculo.RegistroSelecionado = null;
				Assert.True(Acha<DataTextBox>(form, "finalApuracaoTextBox").Enabled);
				// Emptying the end date gives the second message, and the final OK runs with an
				// end date and situation 6.
				Acha<DataTextBox>(form, "finalApuracaoTextBox").Text = "";
				Ok(form);
				Acha<DataTextBox>(form, "finalApuracaoTextBox").Text = "15/11/2026";
				Acha<SituacaoTextBox>(form, "situacaoTextBox").ObjetosSelecionados = new ArrayList { new SituacaoBiz().Le(6) };
				Ok(form);
			});
			// The last text summarises the filter; the calculation shows as 0 because it was
			// cleared above.
			Assert.Equal(new[] { "Filtro do Cartão Ponto", "O início do Período de Apuração deve ser informado.", "O final do Período de Apuração deve ser informado.",
				"Cálculo 0, período 01/11/2026 a 15/11/2026, situações [6], justificativas [], ordenação Código." }, textos);
		}
	}

	/// <summary>The rows of the REP and calculation reports without the dialogs: the filters' branches.</summary>
	public sealed class PontoRegrasTests : IDisposable
	{
		private readonly Dados dados = new Dados();
		private readonly AbreEmpresaResult empresa;

		public PontoRegrasTests()
		{
			// Opens the company directly, with no program running.
			empresa = dados.Abre();
		}

		public void Dispose()
		{
			dados.Dispose();
		}

		[Fact]
		public void RepSemEmpregadosEscolhidosListaTodasAsMarcacoes()
		{
			// An empty employee list selects all employees of the REP.
			var filtro = new DocumentoRep.FiltroDocumentoRep { Reps = new[] { new RepBiz(empresa).Le(1) }, IdsFuncionarios = new uint[0] };
			string[] linhas = File.ReadAllLines(new DocumentoRep(filtro).GeraRelatorio(empresa, "Relação de REPs", null));
			// Each punch prints as a line starting with four spaces, so their count equals REP 1's
			// stored punches.
			Assert.Equal(new MarcacaoBiz(empresa).Busca().Count(m => m.IdRep == 1), linhas.Count(l => l.StartsWith("    ")));
		}

		/// <summary>The day lines of employee 1's calculation report in the period, with these situations (none: all).</summary>
		private string[] DiasDaApuracao(DateTime inicio, DateTime fim, ushort[] situacoes)
		{
			// HoraInicial at midnight and HoraFinal at 23:59 cover the whole day.
			var filtro = new FiltroApuracoes { DataInicial = inicio, DataFinal = fim, HoraInicial = new WK.Hora(),
				HoraFinal = new WK.Hora(23, 59, 0), Situacoes = situacoes, IdsFuncionarios = new uint[] { 1 } };
			var gerador = new GeradorRelatorios(empresa, Modulo.Ponto, DocumentoApuracoes.FUNCAO, "Relação de Apurações", null);
			new DocumentoApuracoes().Preenche(empresa, filtro, new ReflectionGeradorRelatorios(gerador));
			// Lines starting with four spaces are day lines and their situation lines, which start
			// with eight.
			return File.ReadAllLines(gerador.GeraRelatorio()).Where(l => l.StartsWith("    ")).ToArray();
		}

		[Fact]
		public void ApuracaoSemFiltroMostraOsDiasComMarcacoesEComSituacaoEscolhidaSoOsDela()
		{
			// With no situations, only the days with punches are listed, four days in this range.
			Assert.Equal(new[] { "    02/11/2026 08:00 12:00 13:00 17:00", "    03/11/2026 08:20 12:00 13:00 17:00", "    04/11/2026 08:05 12:00 13:00 17:00",
				"    05/11/2026 08:00 12:00 13:00 19:00" }, DiasDaApuracao(new DateTime(2026, 11, 1), new DateTime(2026, 11, 5), new ushort[0]).Where(l => !l.StartsWith("        ")));
			// With situation 3, only the day that has it is listed, followed by its situation
			// line.
			Assert.Equal(new[] { "    05/11/2026 08:00 12:00 13:00 19:00", "        50   Hora extra 50%            02:00  00:00" },
				DiasDaApuracao(new DateTime(2026, 11, 1), new DateTime(2026, 11, 5), new ushort[] { 3 }));
		}

		[Fact]
		public void ApuracaoDeixaForaOsResultadosDoCalculoSimulado()
		{
			var dia = new DiaApurado { Data = new DateTime(2026, 12, 2) };
			dia.SituacoesApuradas.Add(new SituacaoApurada { IdSituacao = 3, Horas = new HorasApuradas { HorasDiurnas = 2 } });
			var funcionario = new FuncionarioApurado { IdFuncionario = 1 };
			funcionario.DiasApurados.Add(dia);
			var simulado = new FuncionariosApuradosList { IdCalculo = 2 };
			simulado.Add(funcionario);
			// Saves a result with situation 3 under calculation 2, which the report leaves out, so
			// the period comes back empty.
			new ApuracaoBiz(empresa).Grava(new CalculoBiz(empresa).Le(2), simulado, null);
			Assert.Empty(DiasDaApuracao(new DateTime(2026, 12, 1), new DateTime(2026, 12, 5), new ushort[] { 3 }));
		}
	}
}
