/*
 * Each test drives the occurrence form from the UI thread through programa.Executa, which gives
 * back the texts of the windows the action opened, and then checks the saved occurrences and the
 * log against that store. The private helpers are the shared steps: Preenche fills the form,
 * Marcacao adds one punch, Ok saves, and Inclui chains all three into one complete insert.
 * Ocorrencias and Celula read the result afterwards, from the store and from the grid's displayed
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>002 PNOcorrencia: occurrences, started by its Main on the sample data.</summary>
	public sealed class PNOcorrenciaTests : TesteDePrograma
	{
		/// <summary>
		/// Hands the program's entry point to the base class; every helper below reaches the
		/// running form through its programa and Controle members.
		/// </summary>
		public PNOcorrenciaTests() : base(PNOcorrencia.EntryPoint.Main) { }

		/// <summary>
		/// Queries the store again on each read, so an assertion sees what the form saved rather
		/// than a cached list.
		/// </summary>
		private OcorrenciaPonto[] Ocorrencias { get { return new OcorrenciaPontoBiz(RadarInstance.EmpresaAtual).Busca(); } }

		/// <summary>
		/// An empty list means the punch was taken; a rejected hour comes back as the single text
		/// of the message shown.
		/// </summary>
		private List<string> Marcacao(string hora)
		{
			return programa.Executa(() =>
			{
				Controle<HoraTextBox>("marcacaoTextBox").Text = hora;
				Controle<Button>("adicionarButton").PerformClick();
			});
		}

		/// <summary>
		/// The period is fixed for every test, and historico 0 leaves the reason unset, which the
		/// first test uses to trigger the missing-reason message.
		/// </summary>
		private void Preenche(string descricao, uint[] funcionarios, ushort historico)
		{
			programa.Executa(() =>
			{
				Controle<TextBox>("descricaoTextBox").Text = descricao;
				Controle<FuncionarioSelecaoTextBox>("funcionarioSelecaoTextBox").Selecionados = funcionarios;
				Controle<DataTextBox>("dataInicioOcorrenciaTextBox").Text = "01/12/2026";
				Controle<DataTextBox>("dataFimOcorrenciaTextBox").Text = "05/12/2026";
				Controle<HistoricoTextBox>("historicoTextBox").IdHistorico = historico;
			});
		}

		private List<string> Ok()
		{
			return programa.Executa(() => Controle<Button>("okButton").PerformClick());
		}

		/// <summary>
		/// Always saves with reason 2 and one punch, then finds the record by description, so the
		/// descriptions used in one test must differ or Single throws.
		/// </summary>
		private OcorrenciaPonto Inclui(string descricao, params uint[] funcionarios)
		{
			Preenche(descricao, funcionarios, 2);
			Assert.Empty(Marcacao("08:00"));
			Assert.Empty(Ok());
			return Ocorrencias.Single(o => o.Descricao == descricao);
		}

		/// <summary>
		/// FormattedValue is the text the grid displays, so lookups and formatting done by the form
		/// are part of what is compared.
		/// </summary>
		private string Celula(int linha, int coluna)
		{
			return programa.Le(() => Convert.ToString(Controle<WKGrid>("ocorrenciasGrid").GridControl.Rows[linha].Cells[coluna].FormattedValue));
		}

		[Fact]
		public void IncluiOcorrenciaComMarcacoesELog()
		{
			Preenche("Trabalho externo", new uint[] { 1, 2 }, 0);
			Assert.Empty(Marcacao("08:00"));
			Assert.Empty(Marcacao("12:00"));
			// Without a reason the save is refused with exactly one message, and the two punches
			// stay in the form for the retry below.
			Assert.Equal("Motivo deve ser informado.", Ok().Single());

			programa.Executa(() => Controle<HistoricoTextBox>("historicoTextBox").IdHistorico = 2);
			Assert.Empty(Ok());

			// Single holds only while the sample data start with no occurrences and the refused
			// save above stored nothing.
			var ocorrencia = Ocorrencias.Single();
			Assert.Equal(new uint[] { 1, 2 }, ocorrencia.IdsFuncionarios);
			Assert.Equal(new DateTime(2026, 12, 1), ocorrencia.DataInicio);
			Assert.Equal(new[] { "08:00", "12:00" }, ocorrencia.Marcacoes.Select(m => m.ToString()));
			// Compared as a whole string, so any change to the wording, order or separators of the
			// insert log breaks this test.
			Assert.Equal("Descrição: Trabalho externo Inico: 01/12/2026 Fim: 05/12/2026 Motivo: Serviço externo Marcações: 08:00, 12:00 Empregados1,2",
				Log.Single(l => l.Acao == RadarLog.TipoAcaoLog.Inclusao).Mensagem);
		}

		[Fact]
		public void MarcacaoAcimaDe235959ERecusada()
		{
			Assert.Empty(Marcacao("23:59"));
			// The hour is checked at entry, and the refused punch never reaches the punch grid,
			// which keeps the single row counted next.
			Assert.Equal("A hora da marcação deve ser menor ou igual a 23:59:59", Marcacao("24:00").Single());
			Assert.Equal(1, programa.Le(() => Controle<WKGrid>("marcacoesWkGrid").RowCount));
		}

		[Fact]
		public void AlteraOcorrenciaComLogDePara()
		{
			var ocorrencia = Inclui("Atraso do ônibus", 1);
			programa.Executa(() =>
			{
				var grid = Controle<WKGrid>("ocorrenciasGrid").GridControl;
				// The current cell and the selection must point at row 0 before the edit command
				// runs, since that command edits the selected record.
				grid.CurrentCell = grid.Rows[0].Cells[0];
				grid.Rows[0].Selected = true;
				programa.Campo<RadarCommandList>("radarCommandList").AlterarCommand.Execute();
				Controle<TextBox>("descricaoTextBox").Text = "Atraso do trem";
			});
			Assert.Empty(Ok());

			Assert.Equal("Atraso do trem", Ocorrencias.Single(o => o.Id == ocorrencia.Id).Descricao);
			// The update writes two log entries: AlteracaoDe with the old values and AlteracaoPara
			// with the new ones.
			Assert.Contains("Descrição: Atraso do ônibus", Log.Single(l => l.Acao == RadarLog.TipoAcaoLog.AlteracaoDe).Mensagem);
			Assert.Contains("Descrição: Atraso do trem", Log.Single(l => l.Acao == RadarLog.TipoAcaoLog.AlteracaoPara).Mensagem);
		}

		[Fact]
		public void ExcluiSoComResposta()
		{
			Inclui("Feriado local", 3);
			Inclui("Ponte", 2);
			Action exclui = () =>
			{
				// Puts every record of the data source into edit before the delete command, so the
				// program asks about each record in turn.
				Editor.EditaRegistros(((IList)Editor.DataSource).Cast<object>().ToArray(), true);
				programa.Campo<RadarCommandList>("radarCommandList").ExcluirCommand.Execute();
			};
			Func<int> linhas = () => programa.Le(() => Controle<WKGrid>("ocorrenciasGrid").RowCount);

			// Answering No gives two texts, one question per record, and nothing is removed from
			// the store or the grid.
			Assert.Equal(2, programa.Executa(exclui, DialogResult.No).Count);
			Assert.Equal(2, Ocorrencias.Length);
			Assert.Equal(2, linhas());

			// Yes to the first, No to the last: only the first leaves the store and the grid.
			programa.Executa(exclui, respostaPara: texto => texto.Contains("Feriado local") ? DialogResult.Yes : DialogResult.No);
			Assert.Equal("Ponte", Ocorrencias.Single().Descricao);
			Assert.Equal(1, linhas());
			// The remaining record moves up to row 0 of the grid once the deleted one is gone.
			Assert.Equal("Ponte", Celula(0, 0));
			Assert.Contains("Feriado local", Log.Single(l => l.Acao == RadarLog.TipoAcaoLog.Exclusao).Mensagem);
		}

		[Fact]
		public void GradeMostraNomeOuQuantidadeEMotivo()
		{
			Inclui("Um empregado", 2);
			Inclui("Dois empregados", 1, 4);
			// Column 3 shows the employee's name for one employee and a count such as "2
			// empregados" for more; column 4 shows the reason chosen by Inclui.
			Assert.Equal("Bruno Lima", Celula(0, 3));
			Assert.Equal("2 empregados", Celula(1, 3));
			Assert.Equal("Serviço externo", Celula(0, 4));
		}
	}
}
