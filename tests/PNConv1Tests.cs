/*
 * Drives the time-tracking file converter on sample data through its form, then reads back what it
 * stored through the business classes. The helpers write old binary files under the company's
 * Folha folder, fill one event-mapping row, and set the period and options before pressing the
 * convert button. Each helper returns the messages the program showed. Tests build the old files
 * first, add a mapping, then convert and check the programs, punches, calculations and old files
 * left behind. Two tests edit the event XML files directly and use the event business class
 * without the form, and a second class covers start-up without a movement period.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Windows;
using WK.Windows.Forms;
using WK.Xml;
using Xunit;

namespace Tests
{
	/// <summary>003 PNConv1: the converter of the old time-tracking files.</summary>
	public sealed class PNConv1Tests : TesteDePrograma
	{
		/// <summary>
		/// The converter's Main starts the program for every test; dados, programa and Controle
		/// used below come from the base class.
		/// </summary>
		public PNConv1Tests() : base(PNConv1.EntryPoint.Main) { }

		private string PastaAntiga { get { return Path.Combine(dados.Pasta, "0001", "Folha"); } }

		/// <summary>
		/// Counts whole days after 31/12/1899, so 01/01/1900 gives 1. The result must fit 16 bits,
		/// which holds for dates up to about mid-2079.
		/// </summary>
		private static ushort DataEx(DateTime data) { return (ushort)(data - new DateTime(1899, 12, 31)).Days; }

		/// <summary>Writes an old file: a header record, then the records.</summary>
		private void Arquivo(string nome, int tamanho, params Action<BinaryWriter>[] registros)
		{
			// A name such as "Apuracao/Apu" plus a number carries a subfolder, so the folder is
			// created before the file.
			string caminho = Path.Combine(PastaAntiga, nome);
			Directory.CreateDirectory(Path.GetDirectoryName(caminho));
			// File.Create truncates an existing file, so calling Arquivo again for the same name
			// replaces it.
			using (var escritor = new BinaryWriter(File.Create(caminho)))
			{
				// The header record is all zeros and exactly as long as one record; with no record
				// actions the file is only this header.
				escritor.Write(new byte[tamanho]);
				foreach (var registro in registros)
				{
					long inicio = escritor.BaseStream.Position;
					registro(escritor);
					// Each record action must write exactly tamanho bytes, so a miscounted field
					// fails here instead of shifting later records. For example, 14 = an 8-byte
					// double + a 4-byte uint + a 2-byte ushort.
					Assert.Equal(tamanho, escritor.BaseStream.Position - inicio);
				}
			}
		}

		private List<string> Mapeia(string codigo, ushort situacao, TipoHoras horas)
		{
			return programa.Executa(() =>
			{
				// The apurações option is checked before the mapping fields are filled.
				Controle<CheckBox>("convApuracoesCheckBox").Checked = true;
				var evento = Controle<PNConv1.EventoPontoTextBox>("eventoPontoTextBox");
				evento.Text = codigo;
				// Setting Text does not validate the box, so OnValidating is called by reflection.
				// For code "999" this produces "Rubrica inválida!".
				Privado.Chama(evento, "OnValidating", new System.ComponentModel.CancelEventArgs());
				Controle<SituacaoTextBox>("situacaoTextBox").IdSituacao = situacao;
				Controle<TipoHorasComboBox>("tipoHorasComboBox").TipoHorasSelecionado = horas;
				Controle<Button>("adicionarButton").PerformClick();
			});
		}

		private List<string> Converte(string inicio, string fim, bool programacoes, bool marcacoes, bool apuracoes)
		{
			return programa.Executa(() =>
			{
				Controle<DataTextBox>("dataIniTextBox").Text = inicio;
				Controle<DataTextBox>("dataFimTextBox").Text = fim;
				Controle<CheckBox>("convProgramacoesCheckBox").Checked = programacoes;
				Controle<CheckBox>("convMarcacoesCheckBox").Checked = marcacoes;
				Controle<CheckBox>("convApuracoesCheckBox").Checked = apuracoes;
				Controle<Button>("converterButton").PerformClick();
			});
		}

		[Fact]
		public void MapeamentoExigeCadaCampoEUmaRubricaValida()
		{
			// An unknown code may show more than one message, so only the first is checked; each
			// other incomplete row shows exactly one.
			Assert.Equal("Rubrica inválida!", Mapeia("999", 3, TipoHoras.Horas).First());
			Assert.Equal("Rubrica ponto deve ser informada.", Mapeia("", 3, TipoHoras.Horas).Single());
			Assert.Equal("Situação deve ser informada.", Mapeia("150", 0, TipoHoras.Horas).Single());
			Assert.Equal("Tipo de horas deve ser informado.", Mapeia("150", 3, TipoHoras.Nenhum).Single());
			// A complete mapping shows no message and adds a grid row.
			Assert.Empty(Mapeia("150", 3, TipoHoras.Horas));
			var grid = Controle<WKGrid>("wkGrid1");
			Assert.Equal(1, programa.Le(() => grid.RowCount));
			// The row holds the event's code and description, then the code shown for situation id
			// 3 and its description.
			Assert.Equal(new[] { "150", "Horas extras 50%", "50", "Hora extra 50%" }, programa.Le(() => Enumerable.Range(0, 4).Select(c => Convert.ToString(grid.GridControl.Rows[0].Cells[c].FormattedValue)).ToArray()));
		}

		[Fact]
		public void PeriodoEOpcaoSaoConferidos()
		{
			// Dates are typed as dd/MM/yyyy. Each call fails exactly one check: empty period, end
			// before start, start before the allowed period, end after it, and finally no option
			// chosen.
			Assert.Equal("Período deve ser informado.", Converte("", "", true, false, false).Single());
			Assert.Equal("Data final do período deve ser maior que a data inicial.", Converte("10/12/2026", "01/12/2026", true, false, false).Single());
			Assert.StartsWith("Período inicial deve ser maior ou igual", Converte("01/10/2026", "01/12/2026", true, false, false).Single());
			Assert.StartsWith("Período final deve ser menor ou igual", Converte("01/12/2026", "01/01/2027", true, false, false).Single());
			Assert.Equal("Pelo menos uma opção de conversão deve ser selecionada.", Converte("01/12/2026", "31/12/2026", false, false, false).Single());
		}

		[Fact]
		public void ConverteProgramacoesMarcacoesEApuracoes()
		{
			DateTime dia = new DateTime(2026, 12, 7);
			ushort ex = DataEx(dia);
			// PNProp.dat is a 278-byte header with no records. The next line sets the byte at
			// offset 276 to 1 after the file is closed.
			Arquivo("PNProp.dat", 278);
			using (var prop = new FileStream(Path.Combine(PastaAntiga, "PNProp.dat"), FileMode.Open)) { prop.Position = 276; prop.WriteByte(1); }
			// One 14-byte selection record is written after the header.
			Arquivo("PNSelFu.dat", 14, w => { w.Write(1e6 + 1); w.Write(1u); w.Write((ushort)0); });
			// One 50-byte program record: a uint, 30 zero bytes, the day numbers of 01/12 and
			// 31/12/2026, and six ushorts.
			Arquivo("PNProg.dat", 50, w =>
			{
				w.Write(7u); w.Write(new byte[30]); w.Write(DataEx(new DateTime(2026, 12, 1))); w.Write(DataEx(new DateTime(2026, 12, 31)));
				w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0x100); w.Write((ushort)1); w.Write((ushort)0); w.Write((ushort)0);
			});
			// Daily file names embed DataEx of the converted day, so every file here belongs to
			// 07/12/2026.
			Arquivo("Apuracao/Apu" + ex + ".DAT", 14, w => { w.Write(0u); w.Write((ushort)0); w.Write(new byte[8]); });
			// Two 24-byte records, each starting with 55555 as an 8-byte number.
			Arquivo("Apuracao/ABT" + ex + ".dat", 24,
				w => { w.Write(55555UL); w.Write(1u); w.Write(0u); w.Write((ushort)800); w.Write((ushort)0x410); w.Write(0u); },
				w => { w.Write(55555UL); w.Write(1u); w.Write(0u); w.Write((ushort)1200); w.Write((ushort)0x410); w.Write(0u); });
			// The punch file repeats the same leading 55555 with times 800 and 1300.
			Arquivo("Batidas/C" + ex + ".dat", 24,
				w => { w.Write(55555UL); w.Write(0u); w.Write((ushort)0); w.Write((ushort)800); w.Write((ushort)0); w.Write(new byte[6]); },
				w => { w.Write(55555UL); w.Write(0u); w.Write((ushort)0); w.Write((ushort)1300); w.Write((ushort)0); w.Write(new byte[6]); });
			Arquivo("Apuracao/ASt" + ex + ".dat", 10, w => { w.Write(1u); w.Write((ushort)3); w.Write((ushort)130); w.Write((ushort)0); });
			// The punches already stored are counted so that Skip later keeps only the punches the
			// conversion adds.
			int marcacoesAntes = new MarcacaoBiz().Busca().Length;
			// Mapping event 150 to situation 3 lets the apurações read from ASt be stored with
			// that situation.
			Assert.Empty(Mapeia("150", 3, TipoHoras.Horas));

			Assert.Equal("Conversão concluída com sucesso", Converte("01/12/2026", "31/12/2026", true, true, true).Single());

			var programacao = new ProgramacaoBiz().Busca().Single();
			Assert.Equal(new uint[] { 2 }, programacao.IdsFuncionarios.ToArray());
			Assert.Equal(TipoProgramacao.Escala, programacao.Tipo);
			Assert.Equal(2, programacao.IdEscala);
			var novas = new MarcacaoBiz().Busca().Skip(marcacoesAntes).OrderBy(m => m.Data).ToList();
			// Four times go in (800 and 1200 from ABT, 800 and 1300 from C) and three punches come
			// out, because 08:00 appears in both files.
			Assert.Equal(new[] { "08:00", "12:00", "13:00" }, novas.Select(m => m.Data.ToString("HH:mm")));
			Assert.All(novas, m => Assert.Equal(1u, m.IdFuncionario));
			// The clock is found by the 55555 written at the start of every ABT and C record, and
			// every new punch points to it.
			var rep = new RepBiz().Busca(new RepFiltro { NumeroFabricacao = 55555 }).Single();
			Assert.All(novas, m => Assert.Equal(rep.Id, m.IdRep));
			// Only the non-simulated calculation for 01–31/12/2026 is taken; the conversion
			// creates it with code 3.
			var calculo = new CalculoBiz().Busca().Single(c => c.InicioPonto == new DateTime(2026, 12, 1) && c.TipoFolhaGerada != TipoFolhaGerada.Simulada);
			Assert.Equal(new DateTime(2026, 12, 31), calculo.FinalPonto);
			Assert.Equal(3, calculo.Codigo);
			var situacao = new ApuracaoBiz().Le(calculo.Id).GetFuncionarioApurado(1).DiasApurados.Single(d => d.Data == dia).SituacoesApuradas.Single();
			Assert.Equal(3, situacao.IdSituacao);
			Assert.Equal(1.5, situacao.Horas.HorasDiurnas, 4);
			// The converted program file and the Apuracao folder are deleted, while PNProp.dat
			// stays.
			Assert.False(File.Exists(Path.Combine(PastaAntiga, "PNProg.dat")));
			Assert.False(Directory.Exists(Path.Combine(PastaAntiga, "Apuracao")));
			Assert.True(File.Exists(Path.Combine(PastaAntiga, "PNProp.dat")));
		}

		[Fact]
		public void ArquivoDeTamanhoInvalidoParaAConversao()
		{
			Directory.CreateDirectory(PastaAntiga);
			// 51 bytes is not a whole number of 50-byte records, so the conversion throws and
			// leaves the file in place.
			File.WriteAllBytes(Path.Combine(PastaAntiga, "PNProg.dat"), new byte[51]);
			var erro = Assert.Throws<WKBizException>(() => Converte("01/12/2026", "31/12/2026", true, false, false));
			Assert.StartsWith("Arquivo de programações com tamanho inválido", erro.Message);
			Assert.True(File.Exists(Path.Combine(PastaAntiga, "PNProg.dat")));
		}

		[Fact]
		public void CalculosSobrepostosParamAConversao()
		{
			// The stored calculations cover 01–21/12 and 15/12–04/01, so the converted December
			// overlaps both.
			foreach (var inicio in new[] { new DateTime(2026, 12, 1), new DateTime(2026, 12, 15) })
			{
				var calculo = new Calculo { TipoFolhaGerada = TipoFolhaGerada.AutomaticoMatemagica, TipoFolha = TipoFolha.Efetiva, InicioPonto = inicio, FinalPonto = inicio.AddDays(20), Competencia = new Competencia(12, 2026) };
				new WK.Radar.Data.RadarXmlDataService<Calculo>(Modulo.Ponto, "calculos", "calculo").Grava(RadarInstance.EmpresaAtual, ref calculo);
			}
			Directory.CreateDirectory(PastaAntiga);
			// The program file is only a 50-byte header. The overlap is reported as occurrences
			// and the file is kept.
			File.WriteAllBytes(Path.Combine(PastaAntiga, "PNProg.dat"), new byte[50]);
			Assert.Equal("Ocorrências", Converte("01/12/2026", "31/12/2026", true, false, false).Single());
			Assert.True(File.Exists(Path.Combine(PastaAntiga, "PNProg.dat")));
		}

		[Fact]
		public void EventoDentroDeCalculoExistenteViraOcorrencia()
		{
			ushort ex = DataEx(new DateTime(2026, 11, 10));
			// The Apu record's leading uint is 1 here, while the successful conversion above wrote
			// 0.
			Arquivo("Apuracao/Apu" + ex + ".DAT", 14, w => { w.Write(1u); w.Write((ushort)0); w.Write(new byte[8]); });
			Arquivo("Apuracao/ASt" + ex + ".dat", 10, w => { w.Write(1u); w.Write((ushort)3); w.Write((ushort)130); w.Write((ushort)0); });
			Assert.Empty(Mapeia("150", 3, TipoHoras.Horas));

			// 10/11/2026 falls inside an existing calculation, so the apuração is reported as an
			// occurrence. Its ASt file stays and no calculation is added; the calculation count
			// stays at 2.
			Assert.Equal("Ocorrências", Converte("01/11/2026", "30/11/2026", false, false, true).Single());
			Assert.True(File.Exists(Path.Combine(PastaAntiga, "Apuracao", "ASt" + ex + ".dat")));
			Assert.Equal(2, new CalculoBiz().Busca().Length);
		}

		[Fact]
		public void RubricaPontoIdaEVoltaEmXmlComAtributoAntigo()
		{
			string arquivo = Path.Combine(dados.Pasta, "0001", "Ponto", "evPonto.xml");
			var doc = new XmlDocument();
			doc.Load(arquivo);
			var no = (XmlElement)doc.DocumentElement.SelectSingleNode("eventoPonto[@id='1']");
			// The single idEventoFolha attribute is the older form of the payroll event list.
			no.SetAttribute("idEventoFolha", "9");
			doc.Save(arquivo);

			var biz = new PNConv1.EventoPontoBiz(RadarInstance.EmpresaAtual);
			var evento = biz.Le(1);
			// Reading turns the single attribute into a one-item list.
			Assert.Equal(new ushort[] { 9 }, evento.BuscaIdsEventosFolha());
			biz.Grava(ref evento);

			doc.Load(arquivo);
			var gravado = (XmlElement)doc.DocumentElement.SelectSingleNode("eventoPonto[@id='1']");
			// Saving drops the attribute and writes the value as an eventoFolha child of
			// eventosFolha; reading again gives the same list.
			Assert.False(gravado.HasAttribute("idEventoFolha"));
			Assert.Equal("9", gravado["eventosFolha"]["eventoFolha"].GetAttribute("id"));
			Assert.Equal(new ushort[] { 9 }, biz.Le(1).BuscaIdsEventosFolha());
		}

		[Fact]
		public void RestauraRubricasPontoDoSistema()
		{
			// The system's event 1 has a table entry with no payroll event; the company's event 1 comes from it.
			string sistema = Path.Combine(dados.Pasta, "sistema", "Ponto", "evPonto.xml");
			var doc = new XmlDocument();
			doc.Load(sistema);
			// InnerXml replaces all children of the system event 1 with a single table entry.
			doc.DocumentElement.SelectSingleNode("eventoPonto[@id='1']").InnerXml = "<eventosFolhaTabela><eventoFolhaTabela id=\"1\" idTabela=\"2\" /></eventosFolhaTabela>";
			doc.Save(sistema);
			string arquivo = Path.Combine(dados.Pasta, "0001", "Ponto", "evPonto.xml");
			doc.Load(arquivo);
			var no = (XmlElement)doc.DocumentElement.SelectSingleNode("eventoPonto[@id='1']");
			// idPadrao 1 ties the company event to system event 1, and the changed description
			// shows whether Restaura overwrote it.
			no.SetAttribute("idPadrao", "1");
			no.SetAttribute("descricao", "Alterada");
			doc.Save(arquivo);

			var biz = new PNConv1.EventoPontoBiz(RadarInstance.EmpresaAtual);
			// After Restaura, the company event has the system description and the system's table
			// entry with IdTabela 2.
			biz.Restaura();
			Assert.Equal("Horas normais", biz.Le(1).Descricao);
			Assert.Equal((ushort)2, biz.Le(1).GetEventosFolhaTabela().Single().IdTabela);
		}
	}

	/// <summary>003 PNConv1 without a movement period: the message, and the window closes.</summary>
	public sealed class PNConv1SemPeriodoTests : IDisposable
	{
		/// <summary>
		/// Does not derive from TesteDePrograma, so the program is started here by hand on this
		/// test's own Dados.
		/// </summary>
		private readonly Dados dados = new Dados();

		[Fact]
		public void SemPeriodoDeMovimentacaoFecha()
		{
			// Only the end month is left unset.
			string periodo = Path.Combine(dados.Pasta, "0001", "Ponto", "periodo.xml");
			var doc = new XmlDocument();
			doc.Load(periodo);
			XmlNode termino = doc.SelectSingleNode("//TerminoMovimentacao");
			termino.ParentNode.RemoveChild(termino);
			doc.Save(periodo);
			var textos = new List<string>();
			// Windows Forms needs a single-threaded apartment, so Main runs on a new STA thread,
			// and Dialogos.Executa collects the texts it showed.
			var thread = new System.Threading.Thread(() => textos = Dialogos.Executa(PNConv1.EntryPoint.Main));
			thread.SetApartmentState(System.Threading.ApartmentState.STA);
			thread.Start();
			// Waits at most 30 seconds; a program that stays open fails the test instead of
			// hanging it.
			Assert.True(thread.Join(30000));
			Assert.Equal("Período de movimentação do Radar Empresarial deve ser informado.", textos.Single());
		}

		public void Dispose()
		{
			// Releases the sample data copied for this test.
			dados.Dispose();
		}
	}
}
