/*
 * Tests drive the REP register form started from its Main and check the records and log in the
 * store. Preenche writes the common fields without switching threads, so callers run it inside
 * programa.Executa; Ok saves and gives back the texts of the windows the save opened. Editing goes
 * through Editor.EditaRegistros on records taken from the editor's data source, and new records
 * start with Editor.OnInclusao. Two tests point REP 1 or a new REP at a Simulador port to exercise
 * the communication buttons.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Ponto.Windows;
using WK.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>007 PNRep: the REP register, started by its Main on the sample data.</summary>
	public sealed class PNRepTests : TesteDePrograma
	{
		public PNRepTests() : base(PNRep.EntryPoint.Main) { }

		/// <summary>
		/// A fresh read of every REP of the open company.
		/// </summary>
		private Rep[] Reps { get { return new RepBiz(RadarInstance.EmpresaAtual).Busca(); } }

		/// <summary>
		/// Touches the controls directly, so it must run on the form's thread inside
		/// programa.Executa; ip and porta default to empty for types that need no address.
		/// </summary>
		private void Preenche(string descricao, string fabricacao, ushort filial, TipoIntegracaoRep tipo, string ip = "", string porta = "")
		{
			Controle<TextBox>("descricaoTextBox").Text = descricao;
			Controle<TextBox>("numeroFabricacaoTextBox").Text = fabricacao;
			Controle<F4TextBox>("filialTextBox").IdRegistroSelecionado = filial;
			Controle<TipoIntegracaoRepComboBox>("tipoIntegracaoRepComboBox").TipoIntegracaoSelecionado = tipo;
			Controle<TextBox>("ipTextBox").Text = ip;
			Controle<TextBox>("portaTextBox").Text = porta;
		}

		private System.Collections.Generic.List<string> Ok()
		{
			return programa.Executa(() => Controle<Button>("okButton").PerformClick());
		}

		[Fact]
		public void ListaIncluiEAlteraRepComLog()
		{
			// The sample company starts with two REPs.
			Assert.Equal(2, programa.Le(() => Controle<WKGrid>("wkGrid").RowCount));

			programa.Executa(() =>
			{
				// With two REPs stored, the form proposes 3 as the code of the next one.
				Assert.Equal("3", Controle<TextBox>("codigoTextBox").Text);
				Preenche("REP Recepção", "00000000000000777", 1, TipoIntegracaoRep.Trilobit, "127.0.0.1", "4000");
				// The password lives in the type-specific user control, which only this
				// integration type fills.
				programa.Campo<RepTrilobitUserControl>("repTrilobitUserControl").Senha = "segredo";
			});
			Assert.Empty(Ok());

			Rep incluido = Reps.Single(r => r.Codigo == 3);
			Assert.Equal("REP Recepção", incluido.Descricao);
			// The zero-padded manufacturing text is stored as the number 777.
			Assert.Equal(777UL, incluido.NumeroFabricacao);
			Assert.Equal("segredo", ((InfoAdicionalTrilobit)incluido.InfoAdicional).Senha);
			Assert.Equal(3, programa.Le(() => Controle<WKGrid>("wkGrid").RowCount));
			// After saving, the form is back in insert mode and proposes the next code, 4.
			Assert.Equal("4", programa.Le(() => Controle<TextBox>("codigoTextBox").Text));

			programa.Executa(() =>
			{
				Editor.EditaRegistros(((IList)Editor.DataSource).Cast<Rep>().Single(r => r.Codigo == 3));
				// The code is changed through the separate new-code field while the record is in
				// edit.
				Controle<TextBox>("novoCodigoTextBox").Text = "30";
				Controle<TextBox>("descricaoTextBox").Text = "REP Recepção Nova";
			});
			Assert.Empty(Ok());

			Rep alterado = Reps.Single(r => r.Id == incluido.Id);
			Assert.Equal(30, alterado.Codigo);
			Assert.Equal("REP Recepção Nova", alterado.Descricao);
			var log = Log;
			Assert.Contains(log, l => l.Acao == RadarLog.TipoAcaoLog.Inclusao && l.Mensagem.Contains("REP Recepção"));
			// The before and after log entries carry the code as "Codigo: n;", 3 before and 30
			// after.
			Assert.Contains(log, l => l.Acao == RadarLog.TipoAcaoLog.AlteracaoDe && l.Mensagem.Contains("Codigo: 3;"));
			Assert.Contains(log, l => l.Acao == RadarLog.TipoAcaoLog.AlteracaoPara && l.Mensagem.Contains("Codigo: 30;"));

			// Switched to Digicon, its Trilobit password does not stand for the readers.
			programa.Executa(() =>
			{
				Editor.EditaRegistros(((IList)Editor.DataSource).Cast<Rep>().Single(r => r.Codigo == 30));
				// Changing the integration type to one that needs its readers checked makes the
				// save fail until that check runs.
				Controle<TipoIntegracaoRepComboBox>("tipoIntegracaoRepComboBox").TipoIntegracaoSelecionado = TipoIntegracaoRep.Digicon;
			});
			Assert.Equal("É necessário verificar os leitores antes de gravar.", Ok().Single());
		}

		[Fact]
		public void AlteracaoSemMudancaTrocaORegistroSemLog()
		{
			Rep inicial = null;
			programa.Executa(() =>
			{
				// Keeps the very object shown in the grid so the test can check it was replaced.
				inicial = ((IList)Editor.DataSource).Cast<Rep>().Single(r => r.Codigo == 1);
				Editor.EditaRegistros(inicial);
			});
			Assert.Empty(Ok());

			// After an unchanged save the editor's list still has two REPs, holds a new object
			// with the same Id instead of inicial, and no log entry was written.
			var lista = ((IList)Editor.DataSource).Cast<Rep>().ToList();
			Assert.Equal(2, lista.Count);
			Assert.DoesNotContain(inicial, lista);
			Assert.Equal("REP Portaria", lista.Single(r => r.Id == inicial.Id).Descricao);
			Assert.Empty(Log);
		}

		[Fact]
		public void ValidadoresRecusamCadaCampo()
		{
			// Starts a new record on each call, lets the lambda fill it, and expects the save to
			// be refused with exactly one message.
			Func<Action, string> mensagem = preenche =>
			{
				programa.Executa(() => { Editor.OnInclusao(); preenche(); });
				return Ok().Single();
			};

			Assert.Equal("Campo \"Código\" deve ser informado.", mensagem(() => { Preenche("x", "1", 1, TipoIntegracaoRep.Nenhum); Controle<TextBox>("codigoTextBox").Text = ""; }));
			Assert.Equal("Campo \"Código\" não pode ser 0 (zero).", mensagem(() => { Preenche("x", "1", 1, TipoIntegracaoRep.Nenhum); Controle<TextBox>("codigoTextBox").Text = "0"; }));
			Assert.Equal("Campo \"Descrição\" deve ser informado.", mensagem(() => Preenche("", "1", 1, TipoIntegracaoRep.Nenhum)));
			// A manufacturing number of all zeros counts as not informed.
			Assert.Equal("Campo \"Número Fabricação\" deve ser informado.", mensagem(() => Preenche("x", "00000000000000000", 1, TipoIntegracaoRep.Nenhum)));
			Assert.Equal("A filial deve ser informada.", mensagem(() => Preenche("x", "1", 0, TipoIntegracaoRep.Nenhum)));
			// An address with three parts is refused, and a port of 70000, above the 65535 limit,
			// is refused next.
			Assert.Equal("IP deve ter um formato válido.", mensagem(() => Preenche("x", "1", 1, TipoIntegracaoRep.Trix, "127.0.0", "4000")));
			Assert.Equal("Porta não informada ou inválida.", mensagem(() => Preenche("x", "1", 1, TipoIntegracaoRep.Trix, "127.0.0.1", "70000")));
			Assert.Equal("É necessário verificar os leitores antes de gravar.", mensagem(() => Preenche("x", "1", 1, TipoIntegracaoRep.Digicon, "127.0.0.1", "4000")));

			// Edits REP 1 and types a new code; "2" collides with the other stored REP.
			Func<string, string> novoCodigo = codigo =>
			{
				programa.Executa(() =>
				{
					Editor.EditaRegistros(((IList)Editor.DataSource).Cast<Rep>().Single(r => r.Codigo == 1));
					Controle<TextBox>("novoCodigoTextBox").Text = codigo;
				});
				return Ok().Single();
			};
			Assert.Equal("Campo \"Novo Código\" deve ser informado.", novoCodigo(""));
			Assert.Equal("Campo \"Novo Código\" não pode ser 0 (zero).", novoCodigo("0"));
			Assert.Equal("Este código de REP já existe.", novoCodigo("2"));
			// None of the refused saves above stored a record.
			Assert.Equal(2, Reps.Length);
		}

		[Fact]
		public void CodigoExistenteNaInclusaoPassaAAlterarORep()
		{
			programa.Executa(() =>
			{
				Controle<TextBox>("codigoTextBox").Text = "2";
				// Calls the Validating handler directly; an existing code typed in insert mode
				// loads that REP and switches the editor to editing it.
				Privado.Chama(programa.Form, "codigoTextBox_Validating", null, new System.ComponentModel.CancelEventArgs());
			});
			Assert.False(Editor.EmInclusao);
			Assert.Equal("REP Produção", programa.Le(() => Controle<TextBox>("descricaoTextBox").Text));
		}

		[Fact]
		public void TestaComunicacaoComORep()
		{
			// Points REP 1 at the given port and clicks the communication test, expecting one
			// window text.
			Func<int, string> testa = porta => programa.Executa(() =>
			{
				Editor.EditaRegistros(((IList)Editor.DataSource).Cast<Rep>().Single(r => r.Codigo == 1));
				Controle<TextBox>("portaTextBox").Text = porta.ToString();
				Controle<Button>("testarComunicacaoButton").PerformClick();
			}).Single();

			using (var simulador = new Simulador())
			{
				Assert.Equal("Teste de comunicação realizado com sucesso.", testa(simulador.Porta));
				simulador.Dispose();
				// The simulator was closed just above, so the same port no longer answers and the
				// failure window titled "Ocorrências" is shown.
				Assert.Equal("Ocorrências", testa(simulador.Porta));
			}
		}

		[Fact]
		public void ColetaOsLeitoresDoRepDigicon()
		{
			// The simulator is given three readers, which the collect button should bring into the
			// new REP.
			using (var simulador = new Simulador("--leitores", "1:Entrada,2:Saída,3:Garagem"))
			{
				var mensagens = programa.Executa(() =>
				{
					Editor.OnInclusao();
					Preenche("REP Garagem", "123", 1, TipoIntegracaoRep.Digicon, "127.0.0.1", simulador.Porta.ToString());
					// The user control has a single button, the one that collects the readers.
					Controle<RepDigiconUserControl>("repDigiconUserControl").Controls.OfType<Button>().Single().PerformClick();
				});
				Assert.Equal("Leitores disponíveis coletados com sucesso.", mensagens.Single());
				// Saving now succeeds, since the readers were checked before it.
				Assert.Empty(Ok());
			}
			var leitores = ((InfoAdicionalDigicon)Reps.Single(r => r.Descricao == "REP Garagem").InfoAdicional).Leitores;
			// The saved readers keep the order and descriptions the simulator gave.
			Assert.Equal(new[] { "Entrada", "Saída", "Garagem" }, leitores.Select(l => l.Descricao));
		}
	}
}
