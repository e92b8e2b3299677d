/*
 * Drives the special-overtime rule editor through its form on sample data and reads stored rules
 * back through the rule business class. Helpers reach private controls inside user controls by
 * reflection, fill a daily Monday/Friday rule for one department, add intervals, and press OK,
 * returning the messages shown. Tests cover creating and editing, the form's checks, filtering,
 * export and import, and deleting a rule that stored results reference. The overlap checks depend
 * on rules saved earlier in the same test, so the order of calls within each test matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Filtro;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>005 PNExcedente: special overtime rules, started by its Main on the sample data.</summary>
	public sealed class PNExcedenteTests : TesteDePrograma
	{
		public PNExcedenteTests() : base(PNExcedente.EntryPoint.Main) { }

		/// <summary>
		/// Reads the stored rules again on every access, so it shows what OK actually saved, not
		/// what the grid holds.
		/// </summary>
		private Excedente[] Regras { get { return new ExcedenteBiz(RadarInstance.EmpresaAtual).Busca(); } }
		/// <summary>
		/// Fetches the private field nome from the named UserControl, for controls the form does
		/// not expose directly.
		/// </summary>
		private T DoControle<T>(string userControl, string nome) { return Privado.Campo<T>(Controle<UserControl>(userControl), nome); }

		/// <summary>
		/// Adds one interval starting at limite with the given situation, and returns the messages,
		/// such as a rejected duplicate limit.
		/// </summary>
		private List<string> Faixa(string limite, ushort situacao)
		{
			return programa.Executa(() =>
			{
				DoControle<HoraTextBox>("intervalosUserControl", "limiteTextBox").Text = limite;
				DoControle<SituacaoTextBox>("intervalosUserControl", "situacaoTextBox").IdSituacao = situacao;
				DoControle<Button>("intervalosUserControl", "adicionarButton").PerformClick();
			});
		}

		/// <summary>
		/// Fills every field except code and intervals. Validity is typed as MM/yyyy, and an empty
		/// end leaves the rule open-ended.
		/// </summary>
		private void Preenche(string descricao, string inicio, string termino, ushort departamento)
		{
			programa.Executa(() =>
			{
				Controle<TextBox>("descricaoTextBox").Text = descricao;
				Controle<WK.Windows.TipoExcedenteComboBox>("tipoExcedenteComboBox").Selecionado = TipoExcedente.Diario;
				Controle<WK.Windows.TipoDiaEscalaCheckableTextBox>("tipoDiaEscalaCheckableTextBox").Selecionados = new List<TipoDiaEscala> { TipoDiaEscala.Segunda, TipoDiaEscala.Sexta };
				Controle<DataTextBox>("inicioVigenciaTextBox").Text = inicio;
				Controle<DataTextBox>("terminoVigenciaTextBox").Text = termino;
				DoControle<DepartamentoTextBoxSelecaoMultipla>("incidenciasExcedenteUserControl", "departamentoTextBoxSelecaoMultipla").SetIdsSelecionados(new ushort[] { departamento });
			});
		}

		private List<string> Ok()
		{
			return programa.Executa(() => Controle<Button>("okButton").PerformClick());
		}

		/// <summary>
		/// Saves a rule with two intervals (00:00 with situation 3, 02:00 with situation 4) and
		/// returns it by description, so descriptions must be unique within a test.
		/// </summary>
		private Excedente Inclui(string descricao, ushort departamento, string termino = "12/2026")
		{
			Preenche(descricao, "01/2026", termino, departamento);
			Assert.Empty(Faixa("00:00", 3));
			Assert.Empty(Faixa("02:00", 4));
			Assert.Empty(Ok());
			return Regras.Single(r => r.Descricao == descricao);
		}

		/// <summary>Types the code of a stored rule, which the editor then edits (a copy read by code).</summary>
		private void DigitaCodigo(ushort codigo)
		{
			programa.Executa(() =>
			{
				Controle<TextBox>("codigoTextBox").Text = codigo.ToString();
				// Setting Text does not leave the box, so the Leave handler is called by
				// reflection to load the rule with that code.
				Privado.Chama(programa.Form, "codigoTextBox_Leave", null, EventArgs.Empty);
			});
		}

		private string Celula(int linha, int coluna)
		{
			// Returns the text the grid displays, after formatting.
			return programa.Le(() => Convert.ToString(Controle<WKGrid>("excedentesGrid").GridControl.Rows[linha].Cells[coluna].FormattedValue));
		}

		[Fact]
		public void IncluiEAlteraRegraComFaixasEIncidencias()
		{
			var regra = Inclui("Produção dias úteis", 2);
			Assert.Equal(1, regra.Codigo);
			Assert.Equal(new[] { TipoDiaEscala.Segunda, TipoDiaEscala.Sexta }, regra.Dias.ToArray());
			Assert.Equal(new Competencia(12, 2026), regra.TerminoVigencia);
			// Two limits become two intervals: up to the next limit, and above the last limit.
			Assert.Equal(new[] { "De 00:00 até 02:00", "Acima de 02:00" }, regra.IntervalosRegra.Select(i => i.ToString()));
			Assert.Equal(new ushort[] { 2 }, regra.IncidenciasExcedente.Departamentos.ToArray());
			// Department 2 brings in employees 2 and 3 from the sample data.
			Assert.Equal(new uint[] { 2, 3 }, regra.Funcionarios.Keys.Select(f => f.Id).OrderBy(i => i));
			// After saving, the code box offers the next free code.
			Assert.Equal("2", programa.Le(() => Controle<TextBox>("codigoTextBox").Text));

			DigitaCodigo(1);
			programa.Executa(() => Controle<TextBox>("descricaoTextBox").Text = "Produção semana");
			// Saving after DigitaCodigo(1) changes the existing rule instead of adding one, and
			// the grid shows the new description.
			Assert.Empty(Ok());
			Assert.Equal("Produção semana", Regras.Single().Descricao);
			Assert.Equal("Produção semana", Celula(0, 1));
		}

		[Fact]
		public void ChecagensRecusamEntradaInvalida()
		{
			Preenche("Sem faixa", "01/2026", "", 1);
			Assert.Equal("Ao menos um intervalo de apuração deve ser informado.", Ok().Single());

			Assert.Empty(Faixa("00:00", 3));
			// A limit equal to the start of an existing interval is refused, both for 00:00 and,
			// after it is added, for 02:00.
			Assert.Equal("O limite informado não pode ser igual a hora início de um intervalo já existente.", Faixa("00:00", 5).Single());
			Assert.Empty(Faixa("02:00", 4));
			Assert.Equal("O limite informado não pode ser igual a hora início de um intervalo já existente.", Faixa("02:00", 5).Single());

			programa.Executa(() => Controle<DataTextBox>("terminoVigenciaTextBox").Text = "12/2025");
			// The end must be after the start 01/2026, so 12/2025 is refused.
			Assert.Equal("O término da vigência deve ser posterior a 01/2026.", Ok().Single());

			programa.Executa(() => Controle<DataTextBox>("terminoVigenciaTextBox").Text = "");
			// An empty end is accepted, so this rule for department 1 stays open-ended from
			// 01/2026.
			Assert.Empty(Ok());

			Preenche("Sobreposta", "06/2026", "", 1);
			Assert.Empty(Faixa("01:00", 3));
			// The new rule from 06/2026 with no end hits the same department during the saved
			// rule's validity, so it is refused.
			Assert.Equal("Não podem existir mais de uma Hora Extra diferenciada incidindo para o mesmo empregado.", Ok().Single());

			programa.Executa(() => Controle<TextBox>("codigoTextBox").Text = "1");
			// A code already in use throws instead of returning a message, and nothing is added.
			var erro = Assert.Throws<WKConsistenciaException>(() => Ok());
			Assert.Equal("O código \"1\" já está sendo utilizado", erro.Message);
			Assert.Single(Regras);

			// Text that is no code leaves the box without a search; OK then asks for the code.
			programa.Executa(() =>
			{
				Controle<TextBox>("codigoTextBox").Text = "1a";
				Privado.Chama(programa.Form, "codigoTextBox_Leave", null, EventArgs.Empty);
			});
			Assert.Equal("Código deve ser informado.", Ok().Single());
		}

		[Fact]
		public void FiltraPorCodigoEPorSituacao()
		{
			Inclui("Produção", 2);
			Preenche("Administração", "01/2026", "12/2026", 1);
			Assert.Empty(Faixa("00:00", 5));
			Assert.Empty(Ok());

			// The filter helper lives in a compiler-generated backing field, read by reflection;
			// the filter form's controls are found by name.
			var filtro = Privado.Campo<FiltroHelper<Excedente>>(programa.Form, "<FiltroHelper>k__BackingField");
			Func<string, Control> control = nome => Privado.Campo<Form>(programa.Form, "filtroForm").Controls[nome];
			Func<int> linhas = () => programa.Le(() => Controle<WKGrid>("excedentesGrid").RowCount);

			// Filtering by code 2 leaves only "Administração", and the status bar shows that a
			// filter is active.
			programa.Executa(() => { control("vlr_cod").Text = "2"; filtro.FiltrarCampos(); });
			Assert.Equal(1, linhas());
			Assert.Equal("Administração", ((Excedente)((IList)Editor.DataSource)[0]).Descricao);
			Assert.True(((DataForm)programa.Form).Editor.StatusBar.ExibirFiltro);

			// A rule hidden by the filter still counts for the overlap check.
			Preenche("Produção sobreposta", "06/2026", "", 2);
			Assert.Empty(Faixa("00:00", 3));
			// The new rule overlaps "Produção" for department 2 from 06/2026, although the filter
			// hides it.
			Assert.Equal("Não podem existir mais de uma Hora Extra diferenciada incidindo para o mesmo empregado.", Ok().Single());

			programa.Executa(() =>
			{
				control("vlr_cod").Text = "";
				((SituacaoTextBoxSelecaoMultipla)control("excedente_intervalos")).SetIdsSelecionados(new ushort[] { 4 });
				filtro.FiltrarCampos();
			});
			Assert.Equal("Produção", ((Excedente)((IList)Editor.DataSource).Cast<object>().Single()).Descricao);
		}

		[Fact]
		public void ExportaEImportaRegras()
		{
			Inclui("Produção", 2);
			string arquivo = Path.Combine(dados.Pasta, "excedentes.txt");
			Action<Form> usaArquivo = form =>
			{
				Privado.Campo<TextBox>(form, "arquivoTextBox").Text = arquivo;
				Privado.Campo<Button>(form, "okButton").PerformClick();
			};

			var mensagens = programa.Executa(() => Controle<Command>("exportarCommand").Execute(), preenche: usaArquivo);
			Assert.Contains("1 registro(s) exportado(s).", mensagens);
			// One line per rule, with fields separated by ';' and intervals by '|', in the order
			// shown in the assertion.
			Assert.Equal("1;Produção;Diario;Segunda|Sexta;01/2026;12/2026;00:00/3/False|02:00/4/False;;;2;;", File.ReadAllText(arquivo).Trim());

			// Deleting the stored rules makes sure the import, not the old file, supplies the
			// rule.
			File.Delete(Path.Combine(dados.Pasta, "0001", "Ponto", "excedentes.xml"));
			mensagens = programa.Executa(() => Controle<Command>("importarCommand").Execute(), preenche: usaArquivo);
			Assert.Contains("1 registro(s) importado(s).", mensagens);
			var importada = Regras.Single();
			Assert.Equal("Produção", importada.Descricao);
			Assert.Equal(new[] { "De 00:00 até 02:00", "Acima de 02:00" }, importada.IntervalosRegra.Select(i => i.ToString()));
			Assert.Equal(1, programa.Le(() => Controle<WKGrid>("excedentesGrid").RowCount));
		}

		[Fact]
		public void ExcluiSalvoQuandoUmCalculoUsouARegra()
		{
			// No end of validity, so this rule still applies in 03/2026.
			var usada = Inclui("Produção", 2, "");
			var livre = Inclui("Comercial", 3);
			// Grid row 0, the rule without an end, shows an empty column 5.
			Assert.Equal("", Celula(0, 5));
			var calculo = new Calculo { Competencia = new Competencia(3, 2026), InicioPonto = new DateTime(2026, 3, 1), FinalPonto = new DateTime(2026, 3, 31) };
			new RadarXmlDataService<Calculo>(Modulo.Ponto, "calculos", "calculo").Grava(RadarInstance.EmpresaAtual, ref calculo);
			// The stored apuração names the rule as "Diario|" plus its id, which is how the rule
			// counts as used.
			var situacao = new SituacaoApurada { IdSituacao = 4, IdCustomExcedenteUtilizado = "Diario|" + usada.Id };
			var dia = new DiaApurado { Data = new DateTime(2026, 3, 2), SituacoesApuradas = { situacao } };
			var apuracao = new ApuracaoArmazenada { Id = calculo.Id, Funcionarios = { new FuncionarioApurado { IdFuncionario = 2, DiasApurados = { dia } } } };
			new RadarXmlDataService<ApuracaoArmazenada>(Modulo.Ponto, "apuracoes", "apuracao").Grava(RadarInstance.EmpresaAtual, ref apuracao);

			Func<Excedente, DialogResult, List<string>> exclui = (regra, resposta) =>
			{
				DigitaCodigo(regra.Codigo);
				// Runs delete on the typed rule and answers the confirmation with resposta.
				return programa.Executa(() => Controle<RadarCommandList>("radarCommandList").ExcluirCommand.Execute(), resposta);
			};

			// The rule has no end of validity: the calculation of 03/2026 used it.
			Assert.Equal(2, exclui(usada, DialogResult.Yes).Count);
			// Answering No shows only the question and deletes nothing.
			Assert.Single(exclui(livre, DialogResult.No));
			Assert.Equal(2, Regras.Length);

			exclui(livre, DialogResult.Yes);
			Assert.Equal(new[] { usada.Id }, Regras.Select(r => r.Id));
			Func<int> linhas = () => programa.Le(() => Controle<WKGrid>("excedentesGrid").RowCount);
			Assert.Equal(1, linhas());
			// Filtering again after the delete still shows one row, so the grid and the filter
			// agree.
			programa.Executa(() => Privado.Campo<FiltroHelper<Excedente>>(programa.Form, "<FiltroHelper>k__BackingField").FiltrarCampos());
			Assert.Equal(1, linhas());

			// A copy of the company without the calculation's results: there the same rule can go.
			Dados.Copia(Path.Combine(dados.Pasta, "0001"), Path.Combine(dados.Pasta, "0002"));
			// The copy keeps the rules and the calculation but loses apuracoes.xml, so no stored
			// result names the rule there.
			File.Delete(Path.Combine(dados.Pasta, "0002", "Ponto", "apuracoes.xml"));
			programa.Executa(() => RadarWinApp.Current.AbreEmpresa(Empresa.Lista().Single(x => x.Codigo == "0002")));
			exclui(usada, DialogResult.Yes);
			Assert.Empty(Regras);
		}
	}
}
