/*
 * These tests build the bonus form themselves instead of using the shared base, because one of
 * them has to run the real Main on its own thread. AbreFormulario creates the application object,
 * sets the module, opens the sample company and returns the form for Programa to run. Relatorio
 * selects the first calculation and the situations, clicks the bonus button, confirms the dialog
 * that opens, and reads back the one report file that is new. Dispose closes the form before the
 * data, and programa may still be null if a test never opened the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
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
	/// <summary>001 PNPremio: the customer check, and behind it the bonus form on the sample company.</summary>
	public sealed class PNPremioTests : IDisposable
	{
		/// <summary>
		/// Holds the sample data folder for the whole test; dados.Abre opens the company stored in
		/// it.
		/// </summary>
		private readonly Dados dados = new Dados();
		/// <summary>
		/// Stays null until AbreFormulario runs, so Dispose uses the null-conditional call.
		/// </summary>
		private Programa programa;

		public void Dispose()
		{
			programa?.Dispose();
			dados.Dispose();
		}

		/// <summary>The bonus form with the company already open, as behind the customer check.</summary>
		private void AbreFormulario()
		{
			// The factory builds the application object, sets the module and opens the company
			// before it creates the form, so the form starts against an open company.
			programa = new Programa(() =>
			{
				new RadarWinApp { Titulo = "Calcula Premio Assiduidade", Nome = "Calcula Premio Assiduidade" };
				RadarInstance.Modulo = Modulo.Ponto;
				dados.Abre();
				return new PNPremio.MainForm();
			});
		}

		private T Controle<T>(string nome) { return programa.Campo<T>(nome); }

		[Fact]
		public void OutroClienteFechaOPrograma()
		{
			// Main is run on a thread set to STA, which Windows Forms needs; Join waits at most 30
			// s, and afterwards no company may remain open.
			var thread = new Thread(() => PNPremio.EntryPoint.Main());
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(30000));
			Assert.False(RadarInstance.TemEmpresaAberta);
		}

		[Fact]
		public void ListaOsCalculosDoPeriodo()
		{
			AbreFormulario();
			var grid = Controle<WKGrid>("periodosGrid");
			// The sample company has exactly one calculation; column 1 shows its period as a start
			// and end joined by "até".
			Assert.Equal(1, programa.Le(() => grid.RowCount));
			Assert.Equal("01/11/2026 até 30/11/2026", programa.Le(() => Convert.ToString(grid.GridControl.Rows[0].Cells[1].FormattedValue)));
		}

		/// <summary>Chooses the calculation of the first row and the situations, then asks for the bonus; the report's text.</summary>
		private string Relatorio(ushort situacao, uint[] funcionarios = null)
		{
			var periodos = Controle<WKGrid>("periodosGrid");
			// Waits up to 100 × 50 ms = 5 s for the period grid to fill, since the rows can appear
			// after the form is shown.
			for (int i = 0; i < 100 && programa.Le(() => periodos.GridControl.Rows.Count) == 0; i++)
				Thread.Sleep(50);
			programa.Executa(() =>
			{
				periodos.GridControl.CurrentCell = periodos.GridControl.Rows[0].Cells[0];
				periodos.GridControl.Rows[0].Selected = true;
				// Calls the grid's SelecionouLinhas handler by name so the form picks up the row
				// just selected, as a user click would.
				Privado.Chama(periodos, "SelecionouLinhas");
				Controle<SituacaoTextBox>("situacaoTextBox").ObjetosSelecionados = new ArrayList { new SituacaoBiz().Le(situacao) };
				if (funcionarios != null)
					Controle<FuncionarioSelecaoTextBox>("funcionarioSelecaoTextBox").Selecionados = funcionarios;
			});
			string pasta = Path.Combine(dados.Pasta, "0001", "Relatorios");
			// Lists the files already in the folder so that the new report is the single PA- file
			// not present before.
			var anteriores = Directory.Exists(pasta) ? Directory.GetFiles(pasta) : new string[0];
			// The preenche callback confirms the dialog the button opens, and the last window text
			// is the report's title.
			var textos = programa.Executa(() => Controle<Button>("premioButton").PerformClick(), preenche: form => ((Button)form.AcceptButton).PerformClick());
			Assert.Equal("Premio Assiduidade", textos.Last());
			return File.ReadAllText(Directory.GetFiles(pasta, "PA-*.txt").Except(anteriores).Single());
		}

		[Fact]
		public void RelatorioDoPremioEGuardaAsSituacoes()
		{
			AbreFormulario();
			string relatorio = Relatorio(6);
			Func<string, string> linha = nome => relatorio.Split('\n').Single(l => l.Contains(nome));
			// Each employee's line ends with their bonus value; two of them get 0.00.
			Assert.EndsWith("0.00", linha("Ana Souza").TrimEnd());
			Assert.EndsWith("60.00", linha("Bruno Lima").TrimEnd());
			Assert.EndsWith("15.00", linha("Carla Mendes").TrimEnd());
			Assert.EndsWith("0.00", linha("Diego Rocha").TrimEnd());
			Assert.EndsWith("30.00", linha("Eva Prado").TrimEnd());
			Assert.Contains("Período: 01/11/2026 a 30/11/2026", relatorio);
			Assert.Contains("Saldo negativo Horário Flexível (-88:00)", relatorio);
			Assert.Contains("Hor. Flex: 16/11/2026 08:15 17/11/2026 08:20 18/11/2026 08:25", relatorio);
			Assert.Contains("10/11/2026Hor. Obrg: 16:00", relatorio);
			Assert.Contains("Situação: Falta", relatorio);

			// At the next start the saved situation is read back, and a new choice replaces it.
			programa.Dispose();
			// The program is closed and started again to show the chosen situation was saved and
			// is read back at start.
			AbreFormulario();
			Assert.Equal(new ushort[] { 6 }, programa.Le(() => Controle<SituacaoTextBox>("situacaoTextBox").ObjetosSelecionados.Cast<Situacao>().Select(s => s.Id).ToArray()));
			// Choosing situation 3 and only employees 2 and 3 replaces both the saved situation
			// and the employee list.
			relatorio = Relatorio(3, new uint[] { 2, 3 });
			Assert.DoesNotContain("Situação: Falta", relatorio);
			Assert.Matches(@"Bruno Lima +01/07/21 21 0\.00", relatorio);
			Assert.DoesNotContain("Ana Souza", relatorio);
		}

		[Fact]
		public void SemCalculoOuSemResultadosAvisa()
		{
			AbreFormulario();
			Assert.Equal("Um cálculo deve ser selecionado.", programa.Executa(() => Controle<Button>("premioButton").PerformClick()).Single());
			// Sets the private calculo field through reflection on the form's thread, choosing
			// calculation 2, which has no results for the report to use.
			programa.Form.Invoke((Action)(() => typeof(PNPremio.MainForm).GetField("calculo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(programa.Form, new CalculoBiz().Le(2))));
			Assert.Equal("A competência não possui dados necessários para a geração do relatório.", programa.Executa(() => Controle<Button>("premioButton").PerformClick()).Single());
		}
	}
}
