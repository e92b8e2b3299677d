/*
 * A fixture drives the REP synchronization form against two Simulador instances, each listening on
 * a port the REP records are pointed at. The constructor saves those ports and an employee list on
 * REPs 1 and 2, then refreshes the running program so it sees the change. Tests tick REP rows with
 * Marca, show a tab with NaAba before clicking its buttons, and seed or query the simulators with
 * Envia to check what the program sent or received. A second class restarts the program with a
 * command-line argument and restores the process arguments afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Windows;
using WK.Radar.Windows.Relatorio;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>008 PNRepSinc: REP synchronization against two running REP stand-ins.</summary>
	public sealed class PNRepSincTests : TesteDePrograma
	{
		/// <summary>
		/// The second simulator is started with its own manufacturing number and one reader, which
		/// the status test reads back.
		/// </summary>
		private readonly Simulador portaria = new Simulador();
		private readonly Simulador producao = new Simulador("--fabricacao", "98765432109876543", "--leitores", "1:Entrada");

		public PNRepSincTests() : base(PNRepSinc.EntryPoint.Main)
		{
			var biz = new RepBiz(RadarInstance.EmpresaAtual);
			// Each tuple pairs a REP id with the simulator it talks to and the employees it holds:
			// REP 1 gets employee 1, REP 2 gets employees 2 and 3.
			foreach (var par in new[] { Tuple.Create((ushort)1, portaria, new uint[] { 1 }), Tuple.Create((ushort)2, producao, new uint[] { 2, 3 }) })
			{
				var rep = biz.Le(par.Item1);
				rep.PortaIntegracao = par.Item2.Porta;
				rep.IdsFuncionarios = par.Item3;
				// Grava takes the REP by ref, so the saved object replaces the local one.
				biz.Grava(ref rep);
			}
			// Runs on the program's thread so the already open form reloads the REPs saved above.
			programa.Executa(() => RadarWinApp.Current.Atualiza());
		}

		/// <summary>
		/// The form is closed first, then both simulators.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			portaria.Dispose();
			producao.Dispose();
		}

		/// <summary>
		/// Reads the REP from the store each time, so it reflects what the form saved.
		/// </summary>
		private Rep Rep(ushort id) { return new RepBiz(RadarInstance.EmpresaAtual).Le(id); }
		private uint[] Selecionados { get { return programa.Le(() => Controle<SelecaoFuncionariosControl>("selecaoFuncionariosControl").Selecionados); } }

		/// <summary>Ticks (or unticks) the REP's row, as a click on its check box.</summary>
		private void Marca(int linha)
		{
			// Calls the grid's check box handler for column 1 of the given row; a second call on
			// the same row unticks it.
			programa.Executa(() => Privado.Chama(Controle<WKGrid>("wkGrid").GridControl, "OnCheckBoxClick", linha, 1));
		}

		/// <summary>Shows the control's tab, as the user does before using it.</summary>
		private T NaAba<T>(string nome) where T : Control
		{
			// Walks up the parents until a TabPage, so it needs the control to sit inside one,
			// then selects that tab so the button is visible before it is clicked.
			T controle = Controle<T>(nome);
			Control pai = controle;
			while (!(pai is TabPage))
				pai = pai.Parent;
			Controle<TabControl>("wkTabControl").SelectedTab = (TabPage)pai;
			return controle;
		}

		/// <summary>
		/// resposta answers the dialogs that the click opens.
		/// </summary>
		private List<string> Clica(string botao, DialogResult resposta = DialogResult.OK)
		{
			return programa.Executa(() => NaAba<Button>(botao).PerformClick(), resposta);
		}

		/// <summary>
		/// Ticks the chosen options, runs the synchronization and unticks them again, so every call
		/// starts with only the options it names.
		/// </summary>
		private List<string> Sincroniza(params string[] opcoes)
		{
			return programa.Executa(() =>
			{
				foreach (string opcao in opcoes)
					Controle<CheckBox>(opcao).Checked = true;
				NaAba<Button>("sincronizarButton").PerformClick();
				foreach (string opcao in opcoes)
					Controle<CheckBox>(opcao).Checked = false;
			});
		}

		[Fact]
		public void MarcaRepsUneEmpregadosEGravaALista()
		{
			Marca(1);
			Assert.Equal(new uint[] { 1 }, Selecionados);
			Marca(2);
			// Ticking both REPs unites their employees: {1} and {2, 3} give {1, 2, 3}; unticking
			// REP 2 removes its own again.
			Assert.Equal(new uint[] { 1, 2, 3 }, Selecionados);
			Marca(2);
			Assert.Equal(new uint[] { 1 }, Selecionados);
			// REP 2 is ticked again so that both REPs receive the list saved next.
			Marca(2);

			programa.Executa(() => Controle<SelecaoFuncionariosControl>("selecaoFuncionariosControl").Selecionados = new uint[] { 1, 4 });
			// Yes to the warning about unselected employees saves {1, 4} on every ticked REP and
			// empties the selection.
			Assert.StartsWith("Todos os empregados não selecionados", Clica("okButton", DialogResult.Yes).Single());
			Assert.Equal(new uint[] { 1, 4 }, Rep(1).IdsFuncionarios);
			Assert.Equal(new uint[] { 1, 4 }, Rep(2).IdsFuncionarios);
			Assert.Empty(Selecionados);
		}

		[Fact]
		public void SincronizaERecebeEmpregadosCartoesEBiometrias()
		{
			Marca(1);
			Assert.Equal("REPs sincronizados com sucesso.", Sincroniza("dadosEmpregadorCheckBox", "horaAtualCheckBox", "enviarFuncionariosCheckBox").Last());
			// Only employee 1, the employee of REP 1, is sent, with empty card and biometric
			// fields.
			Assert.Equal(new[] { "12011223344;Ana Souza;;;" }, portaria.Envia("FUNCIONARIOS"));
			Assert.Contains("empregador=0001;Empresa Exemplo Ltda", portaria.Envia("STATUS"));

			// Seeds a card, its type and two biometric entries on the REP so the next
			// synchronization brings them into employee 1.
			portaria.Envia("GRAVABIOMETRIAS", "12011223344;777;Proximidade;digital-1|digital-2");
			Sincroniza("receberBioCartoesCheckBox");
			var ponto = (FuncionarioPontoInformacaoAdicional)new FuncionarioBiz().Le(1).GetInformacaoAdicional(Modulo.Ponto);
			Assert.Equal("777", ponto.Cartao);
			Assert.Equal(TipoCartao.Proximidade, ponto.TipoCartao);
			Assert.Equal(new[] { "digital-1", "digital-2" }, ponto.InfoBiometrias);

			// The employee is first stored on the second REP with no card, so the send below has
			// to fill the card and biometric fields.
			producao.Envia("GRAVAFUNCIONARIOS", "12011223344;Ana Souza");
			Marca(2);
			Assert.Equal("REPs sincronizados com sucesso.", Sincroniza("enviarBioCartoesCheckBox").Last());
			Assert.Equal(new[] { "12011223344;Ana Souza;777;Proximidade;digital-1|digital-2" }, producao.Envia("FUNCIONARIOS"));
		}

		[Fact]
		public void RecebeOsEmpregadosDeUmRep()
		{
			// The last entry matches no employee, so only employees 3 and 4 end up selected.
			producao.Envia("GRAVAFUNCIONARIOS", "12033445566;Carla", "12044556677;Diego", "99999999999;Alguém de fora");
			Marca(2);
			Assert.Equal("Empregados importados com sucesso.", Clica("receberFuncsButton", DialogResult.Yes).Last());
			Assert.Equal(new uint[] { 3, 4 }, Selecionados);
		}

		[Fact]
		public void ColetaMarcacoesEGuardaOLog()
		{
			// Three punches of the same employee: two on one day and one on another.
			portaria.Envia("MARCA 12011223344 010120270800");
			portaria.Envia("MARCA 12011223344 010120271200");
			portaria.Envia("MARCA 12011223344 050120270800");
			Marca(1);
			Func<List<string>> coleta = () => programa.Executa(() =>
			{
				var periodo = Controle<SelecaoPeriodoUserControl>("selecaoPeriodoUserControl");
				periodo.Inicio = new DateTime(2027, 1, 1);
				periodo.Fim = new DateTime(2027, 1, 2);
				NaAba<Button>("coletaButton").PerformClick();
			});
			// A Trix REP gives all of its punches: the period is not asked.
			Assert.False(programa.Le(() => Controle<SelecaoPeriodoUserControl>("selecaoPeriodoUserControl").Enabled));
			Assert.Equal("Coleta concluída com sucesso.\nMarcações importadas: 3\nMarcações importadas anteriormente: 0", coleta().Last());
			Assert.Equal(3, new MarcacaoBiz().Busca().Count(m => m.Data.Year == 2027 && m.IdRep == 1));
			// A second collection imports nothing and counts the same three punches as already
			// imported.
			Assert.Equal("Coleta concluída com sucesso.\nMarcações importadas: 0\nMarcações importadas anteriormente: 3", coleta().Last());

			var log = new LogBiz(RadarInstance.EmpresaAtual).Busca(new[] { Rep(1) }).Single();
			// The REP log holds events of exactly two kinds, compared by their sorted identifiers.
			Assert.Equal(new[] { 'a', 'h' }, log.EventosRep.Select(e => e.Identificador).Distinct().OrderBy(c => c));
			var grid = Controle<WKGrid>("logGrid");
			Assert.True(programa.Le(() => grid.RowCount) >= 2);
			// Reads the grid's display style for row 0, column 3 through its Estilo method, since
			// that text is what the user sees.
			Assert.Equal("REP ligado", programa.Le(() => ((GridStyleInfo)Privado.Chama(grid, "Estilo", 0, 3)).Text));
		}

		[Fact]
		public void StatusDoRep()
		{
			Marca(2);
			var valores = new List<string>();
			// The status window holds one UserControl whose first child is a ListView; each item
			// is read as name=value.
			Assert.Equal("Status do REP", programa.Executa(() => NaAba<Button>("statusButton").PerformClick(), preenche: form =>
				valores.AddRange(((ListView)form.Controls.OfType<UserControl>().Single().Controls[0]).Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text))).Single());
			Assert.Contains("fabricacao=98765432109876543", valores);
			Assert.Contains("Leitor 1=Entrada", valores);
			// With its simulator closed, REP 2 cannot answer, and the only window shown is the one
			// titled "Ocorrências".
			producao.Dispose();
			Assert.Equal("Ocorrências", Clica("statusButton").Single());
		}

		[Fact]
		public void ExportaDimepETelematica()
		{
			Marca(1);
			string pasta = Path.Combine(dados.Pasta, "0001", "Ponto");
			// Both export commands open a dialog, which is confirmed; each one ends with the same
			// success message.
			foreach (string comando in new[] { "exportacaoDimepCommand", "exportacaoTelematicaCommand" })
				Assert.Equal("Exportação finalizada com sucesso.", programa.Executa(() => Controle<Command>(comando).Execute(),
					preenche: form => ((Button)form.AcceptButton).PerformClick()).Last());
			Assert.Equal(new[] { "12011223344;Ana Souza;" }, File.ReadAllLines(Path.Combine(pasta, "REP1_Dimep.txt")));
			// One fixed-width line: a leading "0", the 11-digit number, the name padded to 52 and
			// 20 blanks, 1 + 11 + 52 + 20 = 84 characters.
			Assert.Equal("012011223344" + "Ana Souza".PadRight(52) + "".PadRight(20), File.ReadAllLines(Path.Combine(pasta, "REP1_Telematica.txt")).Single());
		}
	}

	/// <summary>008 started with -COL on its command line.</summary>
	public sealed class PNRepSincColetaTests : IDisposable
	{
		/// <summary>
		/// Only the sample data are shared; this test starts its own Programa instead of using the
		/// base class.
		/// </summary>
		private readonly Dados dados = new Dados();

		/// <summary>Mono's own: the arguments that Environment.GetCommandLineArgs answers.</summary>
		[System.Runtime.InteropServices.DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int argc, string[] argv);

		[Fact]
		public void ComColAbreAAbaDeColeta()
		{
			string[] argumentos = Environment.GetCommandLineArgs();
			// The program sees just the executable path and "-col" for the duration of this test.
			mono_runtime_set_main_args(2, new[] { argumentos[0], "-col" });
			try
			{
				// The using block closes the program before the arguments are restored.
				using (var programa = new Programa(PNRepSinc.EntryPoint.Main))
					Assert.Equal("coletaTabPage", programa.Le(() => programa.Campo<TabControl>("wkTabControl").SelectedTab.Name));
			}
			finally
			{
				// Restores the real arguments even if the assertion fails, so later tests in the
				// process see them.
				mono_runtime_set_main_args(argumentos.Length, argumentos);
			}
		}

		public void Dispose()
		{
			dados.Dispose();
		}
	}
}
