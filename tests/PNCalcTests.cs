/*
 * Tests the calculation program in two ways. PNCalcTests starts PNCalc's Main on a fresh copy of
 * the sample data and drives its main form on the program's own thread. It asserts on the texts of
 * the modal windows the helper closes and on records read back through the Biz classes.
 * MotorApuracaoTests bypasses the UI: it opens the sample company and runs the calculation of
 * calculation 1 directly, comparing diurnal and nocturnal hours per situation and day. Each test
 * gets its own data folder, so imported punches and new rules never reach another test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>004 PNCalc: calculations, started by its Main on the sample data.</summary>
	public sealed class PNCalcTests : TesteDePrograma
	{
		/// <summary>
		/// Passing Main makes the base constructor wait until the company is open and the main form
		/// has finished loading.
		/// </summary>
		public PNCalcTests() : base(PNCalc.EntryPoint.Main) { }


		/// <summary>
		/// Selects the calculation with the given id from the editor's list, and optionally the
		/// employees, on the program's thread. Single throws if no calculation has that id.
		/// </summary>
		private void Escolhe(uint idCalculo, params uint[] funcionarios)
		{
			programa.Executa(() =>
			{
				Editor.EditaRegistros(((IList)Editor.DataSource).Cast<Calculo>().Single(c => c.Id == idCalculo));
				if (funcionarios.Length > 0)
					Controle<SelecaoFuncionariosControl>("selecaoFuncionariosControl").Selecionados = funcionarios;
			});
		}

		[Fact]
		public void ListaCalculosSimuladoEmVermelho()
		{
			var grid = Controle<WKGrid>("calculoGrid");
			// The sample data holds two calculations. The private Estilo helper is expected to
			// colour only row 1 red.
			Assert.Equal(2, programa.Le(() => grid.RowCount));
			Assert.Equal("01/11/2026 até 30/11/2026", programa.Le(() => grid.GridControl.Rows[0].Cells[3].FormattedValue));
			Assert.Equal(Color.Red, programa.Le(() => ((GridStyleInfo)Privado.Chama(grid, "Estilo", 1, 0)).TextColor));
			Assert.NotEqual(Color.Red, programa.Le(() => ((GridStyleInfo)Privado.Chama(grid, "Estilo", 0, 0)).TextColor));
		}

		[Fact]
		public void EfetuarCalculoParaNaLicenca()
		{
			Escolhe(1);
			// The exception is raised on the program's thread but reaches the test with its own
			// type, because Executa rethrows the inner exception of the TargetInvocationException.
			var erro = Assert.Throws<WKConsistenciaException>(() => programa.Executa(() => Controle<Button>("okButton").PerformClick()));
			Assert.Equal("Período da Apuração está fora do período de vigência do LUT.", erro.Message);
		}

		[Fact]
		public void VisualizaOResultadoGravado()
		{
			var linhas = new List<string>();
			// The protected OnCellDoubleClick is called through reflection. preenche receives the
			// result window before it is closed, and each grid row is copied as its cell values
			// joined by ";". An empty last cell leaves the trailing ";".
			var textos = programa.Executa(() => Privado.Chama(Controle<WKGrid>("calculoGrid").GridControl, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0)),
				preenche: form => linhas.AddRange(Privado.Campo<DataGridView>(form, "grid").Rows.Cast<DataGridViewRow>().Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));
			Assert.Equal("Resultado da apuração 1 - 01/11/2026 até 30/11/2026", textos.Single());
			// 07:40 is 7.6667 hours (0.6667 × 60 = 40 minutes), and 00:20 is 0.3333 hours.
			Assert.Contains("1 - Ana Souza;03/11/2026;1 - Horas normais;07:40;00:00;", linhas);
			Assert.Contains("1 - Ana Souza;03/11/2026;20 - Falta;00:20;00:00;", linhas);
		}

		[Fact]
		public void ExcluiApuracaoDoEmpregadoEscolhido()
		{
			Escolhe(1, 4);
			// DialogResult.Yes answers the confirmation. Employee 4 must disappear from both the
			// calculation result and the calculation's list, while employee 1 stays.
			programa.Executa(() => Privado.Chama(programa.Form, "ExcluiApuracao"), DialogResult.Yes);
			Assert.False(new ApuracaoBiz().Le(1).ExisteFuncionarioApurado(4));
			Assert.True(new ApuracaoBiz().Le(1).ExisteFuncionarioApurado(1));
			Assert.DoesNotContain(4u, new CalculoBiz().Le(1).FuncionariosApuracao);
		}

		[Fact]
		public void ImportaAfd()
		{
			// The lambda captures this variable, so reassigning it below changes the file that the
			// same informa fills in.
			string arquivo = "";
			Action<Form> informa = form =>
			{
				Privado.Campo<TextBox>(form, "localArquivoTextBox").Text = arquivo;
				Privado.Campo<Button>(form, "okButton").PerformClick();
			};
			// With an empty path, the form's validation message is expected among the texts the
			// helper closed.
			Assert.Contains("O arquivo AFD deve ser informado.", programa.Executa(() => Privado.Chama(programa.Form, "ImportaAfd"), preenche: informa));

			arquivo = Path.Combine(dados.Pasta, "afd-exemplo.txt");
			var textos = programa.Executa(() => Privado.Chama(programa.Form, "ImportaAfd"), preenche: informa);
			Assert.Contains("Ocorrências", textos);
			// The lines of the summary are joined with "\n".
			Assert.Contains("Importação concluída com sucesso.\nMarcações importadas: 20\nMarcações importadas anteriormente: 0", textos);
			Assert.Equal(20, new MarcacaoBiz().Busca().Count(m => m.IdFuncionario == 4));

			textos = programa.Executa(() => Privado.Chama(programa.Form, "ImportaAfd"), preenche: informa);
			// Importing the same file again imports nothing and counts all 20 punches as already
			// imported.
			Assert.Contains("Importação concluída com sucesso.\nMarcações importadas: 0\nMarcações importadas anteriormente: 20", textos);
		}

		[Fact]
		public void ImportaMarcacoesPorPis()
		{
			string arquivo = Path.Combine(dados.Pasta, "marcacoes.txt");
			// Of the six lines, only the first three have valid hours; 25:00, 08:75 and -01:00
			// must be rejected, giving 3 imported.
			File.WriteAllLines(arquivo, new[] { "12033445566;28/11/2026;14:00", "12033445566;28/11/2026;14:03", "12033445566;28/11/2026;18:00",
				"12033445566;28/11/2026;25:00", "12033445566;28/11/2026;08:75", "12033445566;28/11/2026;-01:00" });
			int antes = new MarcacaoBiz().Busca().Count(m => m.IdFuncionario == 3);
			Action<Form> informa = form =>
			{
				var campos = Privado.Campo<DataGridView>(form, "camposGrid");
				for (int i = 2; i <= 4; i++)
					campos.Rows[i].Cells[0].Value = false;
				Privado.Campo<TextBox>(form, "arquivoTextBox").Text = arquivo;
				Privado.Campo<Button>(form, "okButton").PerformClick();
			};
			var textos = programa.Executa(() => Privado.Chama(programa.Form, "ImportaMarcacoes"), preenche: informa);
			Assert.Contains("3 registro(s) importado(s).", textos);
			Assert.Contains("Ocorrências", textos);
			Assert.Equal(antes + 3, new MarcacaoBiz().Busca().Count(m => m.IdFuncionario == 3));
			var carla = new MarcacaoBiz().Busca().Where(m => m.IdFuncionario == 3 && m.Data.Date == new DateTime(2026, 11, 28)).OrderBy(m => m.Data).ToList();
			Assert.Equal(new[] { "14:00", "14:03", "18:00" }, carla.Select(m => m.Data.ToString("HH:mm")));
			// The second punch, three minutes after the first, is still stored but is expected as
			// Desconsiderada with IdHistorico 4.
			Assert.Equal(TipoMarcacao.Desconsiderada, carla[1].Tipo);
			Assert.Equal(4, carla[1].IdHistorico);

			// Re-importing the same file must add nothing.
			Assert.Contains("0 registro(s) importado(s).", programa.Executa(() => Privado.Chama(programa.Form, "ImportaMarcacoes"), preenche: informa));
		}
	}

	/// <summary>The rules of the calculation engine, run behind the licence check on the sample data.</summary>
	public sealed class MotorApuracaoTests : IDisposable
	{
		/// <summary>
		/// xUnit creates an instance per test, so each test gets its own data copy.
		/// </summary>
		private readonly Dados dados = new Dados();

		public MotorApuracaoTests()
		{
			// Apura reads RadarInstance.EmpresaAtual, so the company must be open before any test
			// runs.
			dados.Abre();
		}

		public void Dispose()
		{
			dados.Dispose();
		}

		private static FuncionariosApuradosList Apura()
		{
			var calculo = new CalculoBiz().Le(1);
			// GerarMarcacoesOcorrencias is on so that occurrence punches are calculated. Asserting
			// a null exception shows a calculation failure directly instead of as a missing day.
			var resultado = new ApuracaoBiz().FazApuracao(RadarInstance.EmpresaAtual, new ParametrosApuracao(calculo, null) { GerarMarcacoesOcorrencias = true });
			Assert.Null(resultado.ApuracaoException);
			return resultado.FuncionariosApurados;
		}

		private static Dictionary<string, double[]> Dia(FuncionariosApuradosList apuracao, uint funcionario, int dia)
		{
			// The key is the situation id followed by the range rule used. It reads "1" for a
			// plain situation and "3Semanal|<id>" under a rule. The value is [diurnal, nocturnal]
			// hours, and Single throws if the day was not calculated.
			return apuracao.GetFuncionarioApurado(funcionario).DiasApurados.Single(d => d.Data == new DateTime(2026, 11, dia)).SituacoesApuradas
				.ToDictionary(s => s.IdSituacao + s.IdCustomExcedenteUtilizado, s => new[] { s.Horas.HorasDiurnas, s.Horas.HorasNoturnas });
		}

		[Fact]
		public void ToleranciaFaltaEExtra()
		{
			var apuracao = Apura();
			// 7.6667 h plus 0.3333 h on situation 6 makes up the 8 hours of the day.
			Assert.Equal(new[] { 7.6667, 0 }, Dia(apuracao, 1, 3)["1"]);
			Assert.Equal(new[] { 0.3333, 0 }, Dia(apuracao, 1, 3)["6"]);
			Assert.Equal(new[] { "1" }, Dia(apuracao, 1, 4).Keys);
			Assert.Equal(new[] { 2.0, 0 }, Dia(apuracao, 1, 5)["3"]);
			Assert.Equal(new[] { 8.0, 0 }, Dia(apuracao, 1, 6)["6"]);
			Assert.Empty(Dia(apuracao, 1, 7));
		}

		[Fact]
		public void HorasNoturnas()
		{
			var apuracao = Apura();
			Assert.Equal(new[] { 7.0, 0 }, Dia(apuracao, 3, 2)["1"]);
			Assert.Equal(new[] { 0, 1.0 }, Dia(apuracao, 3, 2)["2"]);
			// 0.9833 h is 59 minutes, all of them nocturnal.
			Assert.Equal(new[] { 0, 0.9833 }, Dia(apuracao, 3, 5)["3"]);
		}

		[Fact]
		public void FaixasDeHoraExtraDiferenciada()
		{
			// This is a weekly rule for employee 2 on Mondays and Tuesdays: extra hours go to
			// situation 3 up to 1 hour, then to situation 4.
			var regra = new Excedente { Codigo = 1, Descricao = "Bruno", TipoExcedente = TipoExcedente.Semanal, Dias = { TipoDiaEscala.Segunda, TipoDiaEscala.Terca },
				InicioVigencia = new Competencia(11, 2026), IncidenciasExcedente = { Empregados = { 2 } } };
			regra.SetIntervalosRegra(new[] { new IntervaloRegra { IdSituacao = 3 }, new IntervaloRegra { HoraInicio = TimeSpan.FromHours(1), IdSituacao = 4 } });
			// Grava fills regra.Id through ref, and that id is part of the expected keys.
			new ExcedenteBiz().Grava(ref regra);
			var apuracao = Apura();
			string faixa = "Semanal|" + regra.Id;
			// On Monday 2/11, the 1.5 extra hours split at the 1-hour boundary. By Tuesday the
			// weekly first hour is used up, so all 0.2 h fall in situation 4. Wednesday is outside
			// the rule and stays as plain situation 3.
			Assert.Equal(new[] { 1.0, 0 }, Dia(apuracao, 2, 2)["3" + faixa]);
			Assert.Equal(new[] { 0.5, 0 }, Dia(apuracao, 2, 2)["4" + faixa]);
			Assert.Equal(new[] { 0.2, 0 }, Dia(apuracao, 2, 3)["4" + faixa]);
			Assert.Equal(new[] { 0.2, 0 }, Dia(apuracao, 2, 4)["3"]);
		}

		[Fact]
		public void MarcacoesDeOcorrenciaEAdmissao()
		{
			var ocorrencia = new OcorrenciaPonto { Descricao = "Treinamento", DataInicio = new DateTime(2026, 11, 17), DataFim = new DateTime(2026, 11, 17), IdsFuncionarios = { 4 },
				Marcacoes = { new MarcacaoOcorrencia { Hora = new Hora(8, 0, 0) }, new MarcacaoOcorrencia { Hora = new Hora(17, 0, 0) } } };
			new OcorrenciaPontoBiz(RadarInstance.EmpresaAtual).Grava(ref ocorrencia);
			var apuracao = Apura();
			// The occurrence punches 08:00–17:00 span 9 hours, expected as 8 normal and 1 extra.
			Assert.Equal(new[] { 8.0, 0 }, Dia(apuracao, 4, 17)["1"]);
			Assert.Equal(new[] { 1.0, 0 }, Dia(apuracao, 4, 17)["3"]);
			// The first calculated day for employee 4 is expected to be 16/11, not the start of
			// the period.
			Assert.Equal(new DateTime(2026, 11, 16), apuracao.GetFuncionarioApurado(4).DiasApurados.Min(d => d.Data));
		}
	}
}
