/*
 * Drives the payroll transfer program on sample data: its tree selects calculations, its editor
 * picks one and the employees, and OK transfers their results into programmed events and absences
 * for that calculation. Main answers Yes to a question the program asks before its window appears,
 * so each test starts after that step. Tests read results through the business classes and change
 * stored results or settings through the XML data services between steps. They then check exports,
 * undoing, and the locked month.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>006 PNInteg: the payroll transfer, started by its Main on the sample data.</summary>
	public sealed class PNIntegTests : TesteDePrograma
	{
		public PNIntegTests() : base(Main) { }

		/// <summary>The standard event table check asks before the main window shows; it is answered Yes.</summary>
		private static void Main()
		{
			// A background thread polls every 100 ms for up to 30 seconds, so the question can be
			// answered once it appears without blocking Main.
			new Thread(() =>
			{
				for (int i = 0; i < 300; i++)
				{
					Thread.Sleep(100);
					Form pergunta;
					try
					{
						// A message box form is recognised by its private msgbox_text field and a
						// created handle. OpenForms can change while being read from this thread,
						// which is why InvalidOperationException is caught and polling continues.
						pergunta = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null && f.IsHandleCreated);
					}
					catch (InvalidOperationException)
					{
						continue;
					}
					if (pergunta != null)
					{
						// The answer is posted to the form's own thread with BeginInvoke, and
						// polling stops after the first answer.
						pergunta.BeginInvoke((Action)(() => { pergunta.DialogResult = DialogResult.Yes; pergunta.Close(); }));
						return;
					}
				}
			}) { IsBackground = true }.Start();
			// Runs on the calling thread; the helper thread is a background thread, so it does not
			// keep the process alive.
			PNInteg.EntryPoint.Main();
		}

		/// <summary>
		/// Both properties read stored data for calculation 1 on every access.
		/// </summary>
		private EvtoProgramado[] Programados { get { return new EvtoProgramadoBiz(RadarInstance.EmpresaAtual).Busca(new EvtosProgramadosFiltro { IdCalculoIntegracao = 1 }); } }
		private Afastamento[] Afastamentos { get { return new AfastamentoBiz(RadarInstance.EmpresaAtual).Busca(new AfastamentoFiltro { IdCalculoIntegracao = 1 }); } }

		/// <summary>
		/// Selecting a node reloads the editor, and the result is the number of calculations it
		/// lists.
		/// </summary>
		private int Linhas(Func<TreeNode> no)
		{
			programa.Executa(() => Controle<TreeView>("treeView").SelectedNode = no());
			return programa.Le(() => ((IList)Editor.DataSource).Count);
		}

		private void Escolhe(params uint[] funcionarios)
		{
			EscolheCalculo(1, funcionarios);
		}

		private void EscolheCalculo(uint idCalculo, params uint[] funcionarios)
		{
			// Selecting the root first lists every calculation, so the requested one can be found
			// by id.
			Linhas(() => Controle<TreeView>("treeView").Nodes[0]);
			programa.Executa(() =>
			{
				Editor.EditaRegistros(((IList)Editor.DataSource).Cast<Calculo>().Single(c => c.Id == idCalculo));
				// The chosen employees are set after the calculation is opened for editing.
				Controle<SelecaoFuncionariosControl>("selecaoFuncionariosControl").Selecionados = funcionarios;
			});
		}

		private System.Collections.Generic.List<string> Integra(params uint[] funcionarios)
		{
			Escolhe(funcionarios);
			return programa.Executa(() => Controle<Button>("okButton").PerformClick());
		}

		[Fact]
		public void ArvoreListaCalculosEAberturaCompletaTabelaDeEventos()
		{
			Assert.Contains(new RadarXmlDataService<Evento>(Modulo.Default, "eventos", "evento").Busca(RadarInstance.EmpresaAtual), e => e.Codigo == 400);
			TreeNode raiz = programa.Le(() => Controle<TreeView>("treeView").Nodes[0]);
			Assert.Equal(2, Linhas(() => raiz));
			// Child 11 of the first year node, the twelfth month, lists one calculation.
			Assert.Equal(1, Linhas(() => raiz.Nodes[0].Nodes[11]));
			Assert.Equal(2, Linhas(() => raiz.Nodes[0]));

			// Viewing ends at 11/2026 while the movement runs into 2027: the year lists up to 11/2026.
			var periodo = new CalculoBiz(RadarInstance.EmpresaAtual).LePeriodoMovimentacaoBloqueio();
			periodo.TerminoVisualizacao = new MesAno(11, 2026);
			periodo.TerminoMovimentacao = new MesAno(1, 2027);
			new RadarXmlDataService<PeriodoMovimentacaoBloqueio>(Modulo.Ponto, "periodo", "periodo").Grava(RadarInstance.EmpresaAtual, ref periodo);
			// The previous selection was already the year node. Re-selecting the root makes
			// selecting the year node again a real change, so the list reloads.
			Linhas(() => raiz);
			Assert.Equal(1, Linhas(() => raiz.Nodes[0]));
		}

		[Fact]
		public void IntegraEmpregadosEscolhidosEListaProblemas()
		{
			Assert.Contains("Integração efetuada com sucesso.", Integra(2, 3, 5));
			Assert.Equal(new uint[] { 2, 3, 5 }, Programados.Select(p => p.IdFuncionario).Distinct().OrderBy(i => i));
			// 21 days of 8 hours gives 168 hours for employee 5 and event 1.
			Assert.Equal(21 * 8.0, Programados.Single(p => p.IdFuncionario == 5 && p.IdEvento == 1).Horas, 2);
			Assert.Empty(Afastamentos);

			// Diego's absences from 16 to 20/11 become a medical leave (situation 7).
			var apuracoes = new RadarXmlDataService<ApuracaoArmazenada>(Modulo.Ponto, "apuracoes", "apuracao");
			ApuracaoArmazenada apuracao = apuracoes.Le(RadarInstance.EmpresaAtual, 1u);
			// Days 16 to 20 of employee 4 are switched to situation 7 in the stored results.
			foreach (DiaApurado dia in apuracao.Funcionarios.Single(f => f.IdFuncionario == 4).DiasApurados.Where(d => d.Data.Day >= 16 && d.Data.Day <= 20))
				dia.SituacoesApuradas.ForEach(s => s.IdSituacao = 7);
			apuracoes.Grava(RadarInstance.EmpresaAtual, ref apuracao);
			var mensagens = Integra(1, 2, 3, 4, 5);
			Assert.DoesNotContain("Integração efetuada com sucesso.", mensagens);
			Afastamento afastamento = Afastamentos.Single();
			Assert.Equal(new object[] { 4u, (ushort)7, new DateTime(2026, 11, 16), new DateTime(2026, 11, 20) },
				new object[] { afastamento.IdFuncionario, afastamento.IdSituacao, afastamento.DataInicio, afastamento.DataFim });
			// Integrating again leaves employee 5 with a single programmed event, not a duplicate.
			Assert.Equal(1, Programados.Count(p => p.IdFuncionario == 5));

			string arquivo = Path.Combine(dados.Pasta, "afastamentos.txt");
			Escolhe(5);
			programa.Executa(() => Controle<Command>("exportarAfastamentosCommand").Execute(), preenche: form =>
			{
				Privado.Campo<TextBox>(form, "arquivoTextBox").Text = arquivo;
				Privado.Campo<Button>(form, "okButton").PerformClick();
			});
			// With only employee 5 chosen, the export still holds employee 4's absence from
			// calculation 1.
			Assert.Equal("4;7;16/11/2026;20/11/2026", File.ReadAllText(arquivo).Trim());

			// A calculation never calculated: the transfer's error reaches the user, nothing is marked.
			EscolheCalculo(2, 1);
			// The exception reaches the caller, and the calculation stays Simulada.
			var erro = Assert.Throws<WKConsistenciaException>(() => programa.Executa(() => Controle<Button>("okButton").PerformClick()));
			Assert.Equal("O cálculo ainda não foi apurado.", erro.Message);
			Assert.Equal(TipoFolhaGerada.Simulada, new CalculoBiz(RadarInstance.EmpresaAtual).Le(2).TipoFolhaGerada);
		}

		[Fact]
		public void ResultadoNaJanelaPrincipalDepoisDeFecharOProgresso()
		{
			// Situation 50 without an event: every transfer lists problems.
			var situacoes = new RadarXmlDataService<Situacao>(Modulo.Default, "situacoes", "situacao");
			Situacao situacao = situacoes.Le(RadarInstance.EmpresaAtual, 3u);
			situacao.IdEvento = 0;
			situacoes.Grava(RadarInstance.EmpresaAtual, ref situacao);
			int principal = programa.Le(() => Thread.CurrentThread.ManagedThreadId);
			for (int i = 0; i < 5; i++)
			{
				var threads = new System.Collections.Generic.List<int>();
				Escolhe(2, 3, 5);
				// Each dialog is answered OK while the thread showing it is recorded.
				programa.Executa(() => Controle<Button>("okButton").PerformClick(), respostaPara: t => { threads.Add(Thread.CurrentThread.ManagedThreadId); return DialogResult.OK; });
				// Every dialog ran on the program's main thread, and afterwards only the main form
				// is visible and enabled.
				Assert.Equal(new[] { principal }, threads);
				Assert.Equal(new[] { programa.Form }, programa.Le(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray()));
				Assert.True(programa.Le(() => programa.Form.Enabled));
			}
		}

		[Fact]
		public void ExportaSoDepoisDeIntegrarEDeEscolherCalculo()
		{
			string arquivo = Path.Combine(dados.Pasta, "programados.txt");
			Action<Form> usaArquivo = form =>
			{
				Privado.Campo<TextBox>(form, "arquivoTextBox").Text = arquivo;
				Privado.Campo<Button>(form, "okButton").PerformClick();
			};
			// Without a chosen calculation, export stops with a message.
			Assert.Contains("Para prosseguir com a integração, é necessário que um cálculo seja selecionado.", programa.Executa(() => Controle<Command>("exportarAfastamentosCommand").Execute()));
			Escolhe(5);
			// Before integrating, the programmed-event export refuses and writes no file.
			Assert.Contains(programa.Executa(() => Controle<Command>("exportarEventosProgramadosCommand").Execute(), preenche: usaArquivo), m => m.StartsWith("É necessário realizar a integração das rubricas programadas"));
			Assert.False(File.Exists(arquivo));

			Integra(5);
			Escolhe(5);
			Assert.Contains("1 registro(s) exportado(s).", programa.Executa(() => Controle<Command>("exportarEventosProgramadosCommand").Execute(), preenche: usaArquivo));
			// The line shows employee 5, event 1, month 11/2026 and 168 hours.
			Assert.Equal("5;1;11/2026;168", File.ReadAllText(arquivo).Trim());
		}

		[Fact]
		public void DesfazIntegracaoConfirmadaForaDoMesBloqueado()
		{
			Integra(2, 3, 5);
			Escolhe(2, 3, 5);
			// Answering No keeps the programmed events, and the calculation stays Integracao.
			programa.Executa(() => Editor.Exclui(), DialogResult.No);
			Assert.NotEmpty(Programados);
			Assert.Equal(TipoFolhaGerada.Integracao, new CalculoBiz(RadarInstance.EmpresaAtual).Le(1).TipoFolhaGerada);
			// Answering Yes removes them and sets the calculation back to Normal.
			programa.Executa(() => Editor.Exclui(), DialogResult.Yes);
			Assert.Empty(Programados);
			Assert.Equal(TipoFolhaGerada.Normal, new CalculoBiz(RadarInstance.EmpresaAtual).Le(1).TipoFolhaGerada);

			Integra(2, 3, 5);
			var periodo = new CalculoBiz(RadarInstance.EmpresaAtual).LePeriodoMovimentacaoBloqueio();
			// Locking up to 11/2026 covers this calculation's month, so undoing is refused and the
			// programmed events stay.
			periodo.BloquearAte = new WK.Competencia(11, 2026);
			new RadarXmlDataService<PeriodoMovimentacaoBloqueio>(Modulo.Ponto, "periodo", "periodo").Grava(RadarInstance.EmpresaAtual, ref periodo);
			Escolhe(2, 3, 5);
			Assert.Contains(programa.Executa(() => Editor.Exclui(), DialogResult.Yes), m => m.StartsWith("Não é permitido desfazer a integração"));
			Assert.NotEmpty(Programados);
		}
	}
}
