/*
 * Converts the old binary time-clock files of the current company into shift programs, clock
 * punches and daily hour totals per situation, limited to a date range the user picks inside the
 * company's movement period. The convert button drives the run in a fixed order. It first reads
 * the start day of the period and loads existing calculations, checking them for overlapping
 * periods. It then runs each selected conversion, and saves punches and totals only after the
 * totals have been built. Each reader uses fixed-size records and skips the first record. Problems
 * go into a shared occurrence list; any entry stops the old files from being deleted and is shown
 * in a grid instead of a success message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using WK;
using WK.Radar;
using WK.Radar.Windows;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Biz;
using WK.Windows.Forms;

namespace PNConv1
{
	/// <summary>
	/// Dialog that holds the rubrica-to-situation mapping list used by the totals conversion, plus
	/// the conversion state of one run: calculations to save, employee selections and the period
	/// start day.
	/// </summary>
	public class MainForm : WK.Radar.Windows.RadarDataForm
	{
		/// <summary>
		/// One entry per calculation whose period may receive converted totals. It is rebuilt by
		/// CarregaCalculosExistentes and extended by GetApuracaoNaData when a date falls in no
		/// existing calculation.
		/// </summary>
		private List<ApuracaoParaGravacao> apuracoes = new List<ApuracaoParaGravacao>();
		/// <summary>
		/// Edited through the mapping grid; GetMapeamentoEvPonto returns the first entry with a
		/// matching rubrica, so a later duplicate never takes effect.
		/// </summary>
		private List<MapeamentoEvPonto> mapeamentos = new List<MapeamentoEvPonto>();
		/// <summary>
		/// Filled from PNSelFu.dat and matched against program record numbers in
		/// GetFuncionariosProg.
		/// </summary>
		private List<FuncionarioSelecao> selecoes = new List<FuncionarioSelecao>();
		/// <summary>What the running conversion reports to the user.</summary>
		private OcorrenciaCollection ocorrencias;

		/// <summary>
		/// Record sizes in bytes for each file type; every reader checks that the file length is a
		/// multiple of its size and skips the first record before reading.
		/// </summary>
		private const int MARCACAO_APU_REGISTRO_LENGTH = 24;
		private const int MARCACAO_ORIG_REGISTRO_LENGTH = 24;
		private const int APURACAO_REGISTRO_LENGTH = 14;
		private const int EVPONTO_REGISTRO_LENGTH = 10;
		private const int PROGRAMACAO_REGISTRO_LENGTH = 50;
		private const int FUNCSEL_REGISTRO_LENGTH = 14;
		
		private RepBiz repBiz;
		private MarcacaoBiz marcacaoBiz;
		private CalculoBiz calculoBiz;
		private ApuracaoBiz apuracaoBiz;
		private ProgramacaoBiz programacaoBiz;
		private FuncionarioBiz funcionarioBiz;
		
		/// <summary>
		/// Day of the month on which a period starts, read from PNProp.dat. It keeps its previous
		/// value (0 on a fresh form) when that file is absent, and is used only when
		/// GetApuracaoNaData builds a new calculation.
		/// </summary>
		int diaInicio;
		/// <summary>
		/// Loaded once on form load; its two movement dates bound the range accepted by the convert
		/// button.
		/// </summary>
		PeriodosEmpresarial periodosEmpresarial;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button converterButton;
		private WK.Windows.Forms.WKGrid wkGrid1;
		private WK.Windows.Forms.WKGridColumn codEvPontoGridColumn;
		private WK.Windows.Forms.WKGridColumn descEvPontoGridColumn;
		private WK.Windows.Forms.WKGridColumn codSituacaoGridColumn;
		private WK.Windows.Forms.WKGridColumn descSituacaoGridColumn;
		private System.Windows.Forms.Label label1;
		private EventoPontoTextBox eventoPontoTextBox;
		private System.Windows.Forms.Label eventoPontoDescricaoLabel;
		private System.Windows.Forms.Label label2;
		private WK.Radar.Windows.SituacaoTextBox situacaoTextBox;
		private System.Windows.Forms.Label situacaoDescricaoLabel;
		private System.Windows.Forms.GroupBox mapeamentoGroupBox;
		private System.Windows.Forms.Button removerButton;
		private System.Windows.Forms.Button alterarButton;
		private System.Windows.Forms.Button adicionarButton;
		private WK.Windows.Forms.ItensEditor mapeamentoItemEditor;
		private System.Windows.Forms.Label label3;
		private WK.Radar.Windows.TipoHorasComboBox tipoHorasComboBox;
		private System.Windows.Forms.Label label4;
		private WK.Windows.Forms.DataTextBox dataIniTextBox;
		private System.Windows.Forms.Label label5;
		private WK.Windows.Forms.DataTextBox dataFimTextBox;
		private System.Windows.Forms.CheckBox convProgramacoesCheckBox;
		private System.Windows.Forms.CheckBox convMarcacoesCheckBox;
		private System.Windows.Forms.CheckBox convApuracoesCheckBox;

		/// <summary>
		/// The designer sets TipoDadoEdicao to null, so the mapping type is set after
		/// InitializeComponent; OnInclusao starts the editor in add mode.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			
			mapeamentoItemEditor.TipoDadoEdicao = typeof(MapeamentoEvPonto);
			mapeamentoItemEditor.OnInclusao();
		}

		/// <summary>
		/// Without both movement dates there is no range to check the user's period against, so the
		/// form shows a message and closes.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			periodosEmpresarial = CalculoBiz.GetPeriodosEmpresarial();
			
			if (DateTimeHelper.EhDataZerada(periodosEmpresarial.DataInferiorMovimentacao) ||
				DateTimeHelper.EhDataZerada(periodosEmpresarial.DataSuperiorMovimentacao))
			{
				MessageBox("Período de movimentação do Radar Empresarial deve ser informado.");
				Close();
			}
		}
		
		/// <summary>
		/// This and the following business-object properties create their object on first access
		/// and reuse it for the life of the form.
		/// </summary>
		public RepBiz RepBiz
		{
			get
			{
				if (repBiz == null)
					repBiz = new RepBiz();

				return repBiz;
			}
		}

		public MarcacaoBiz MarcacaoBiz
		{
			get
			{
				if (marcacaoBiz == null)
					marcacaoBiz = new MarcacaoBiz();

				return marcacaoBiz;
			}
		}

		public CalculoBiz CalculoBiz
		{
			get
			{
				if (calculoBiz == null)
					calculoBiz = new CalculoBiz();

				return calculoBiz;
			}
		}

		public ApuracaoBiz ApuracaoBiz
		{
			get
			{
				if (apuracaoBiz == null)
					apuracaoBiz = new ApuracaoBiz();

				return apuracaoBiz;
			}
		}

		public ProgramacaoBiz ProgramacaoBiz
		{
			get
			{
				if (programacaoBiz == null)
					programacaoBiz = new ProgramacaoBiz();

				return programacaoBiz;
			}
		}

		public FuncionarioBiz FuncionarioBiz
		{
			get
			{
				if (funcionarioBiz == null)
					funcionarioBiz = new FuncionarioBiz();
				
				return funcionarioBiz;
			}
		}

		/// <summary>
		/// Swallows only IOException, so a file in use is left behind silently, while other
		/// exceptions from File.Delete, such as UnauthorizedAccessException, still propagate.
		/// </summary>
		private void TryDeleteFile(string filePath)
		{
			try
			{
				File.Delete(filePath);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// Recursive delete; like TryDeleteFile it ignores only IOException.
		/// </summary>
		private void TryDeleteDirectory(string dirPath)
		{
			try
			{
				Directory.Delete(dirPath, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// The checks run in order and stop at the first failure: both dates set, start not after
		/// end, both inside the movement period, and at least one conversion chosen. An exception
		/// from any reader, such as the size-check WKBizException, leaves this handler after the
		/// cursor is restored. Whatever was already saved stays saved.
		/// </summary>
		private void converterButton_Click(object sender, EventArgs e)
		{
			if (DateTimeHelper.EhDataZerada(dataIniTextBox.Data) ||
				DateTimeHelper.EhDataZerada(dataFimTextBox.Data))
			{
				MessageBox("Período deve ser informado.");
				return;
			}
			
			if (dataIniTextBox.Data > dataFimTextBox.Data)
			{
				MessageBox("Data final do período deve ser maior que a data inicial.");
				return;
			}

			if (dataIniTextBox.Data < periodosEmpresarial.DataInferiorMovimentacao)
			{
				MessageBox("Período inicial deve ser maior ou igual ao campo \"Mês Inicial\" do período de movimentação do Radar Empresarial.");
				return;
			}

			if (dataFimTextBox.Data > periodosEmpresarial.DataSuperiorMovimentacao)
			{
				MessageBox("Período final deve ser menor ou igual ao campo \"Mês Final\" do período de movimentação do Radar Empresarial.");
				return;
			}
			
			if (!(convProgramacoesCheckBox.Checked || convMarcacoesCheckBox.Checked || convApuracoesCheckBox.Checked))
			{
				MessageBox("Pelo menos uma opção de conversão deve ser selecionada.");
				return;
			}
			
			// Replaced on every click so that occurrences from an earlier attempt do not block
			// this one.
			ocorrencias = new OcorrenciaCollection();

			try
			{
				Cursor = Cursors.WaitCursor;

				string localPN = RadarInstalacao.GetDiretorioDados(Modulo.FolhaPagamento, RadarInstance.EmpresaAtual);

				// These two steps run whichever options are checked; an overlap reported by
				// CarregaCalculosExistentes makes the count nonzero and skips every conversion
				// below.
				GetDataInicioPeriodoPonto(localPN);
				CarregaCalculosExistentes();

				if (ocorrencias.Count == 0)
				{
					if (convProgramacoesCheckBox.Checked)
					{
						ConverteProgramacoes(localPN);
					}

					Marcacao[] marcacoes = null;

					if (convMarcacoesCheckBox.Checked)
					{
						// Importar as marcações antigas faz com que as programações e
						// apurações anteriores apontem para o ID de outros funcionários
						// Obs: As marcações antigas são deletadas mais tarde
						marcacoes = ConverteBatidas(localPN);
					}
					
					if (convApuracoesCheckBox.Checked)
					{
						ConverteEventosPonto(localPN);
					}

					if (convMarcacoesCheckBox.Checked)
					{
						MarcacaoBiz.Adiciona(marcacoes);
					}

					if (convApuracoesCheckBox.Checked)
					{
						// Runs after ConverteEventosPonto has added totals and any new
						// calculations to apuracoes.
						GravaApuracoesGeradas();
					}
					
					// Old files are deleted only after every selected conversion has completed
					// without throwing or reporting an occurrence; either skips this step.
					if (ocorrencias.Count == 0)
					{
						DeletaTudoPontoAntigo(localPN);
					}
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			// Also reached when the overlap check blocked the run, so the user sees why nothing
			// was converted.
			if (ocorrencias.Count > 0)
			{
				WKGridColumn[] columns = {
						new WKGridColumn("Descrição", 350, "Message"),
						new WKGridColumn("Detalhe", 80, "DetalheMessage")
				};
				OcorrenciaForm.MostraOcorrencias(ocorrencias, new WKGridColumnCollection(columns), this);
			}
			else
			{
				MessageBox("Conversão concluída com sucesso", MessageBoxIcon.Asterisk);
				Close();
			}
		}

		/// <summary>
		/// Skips calculations without an id and those whose FuncionariosApurados is null, which is
		/// how a calculation that failed to save in GetApuracaoNaData is left.
		/// </summary>
		private void GravaApuracoesGeradas()
		{
			foreach (ApuracaoParaGravacao apuracao in apuracoes)
			{
				if (apuracao.Calculo.Id != 0 && apuracao.FuncionariosApurados != null)
				{
					ApuracaoBiz.Grava(apuracao.Calculo, apuracao.FuncionariosApurados, null);
				}
			}
		}

		/// <summary>
		/// Only calculations whose two period dates are both set are kept. Each new one is compared
		/// with all earlier ones, so every overlapping pair is reported once: with three mutually
		/// overlapping calculations A, B and C, the pairs A-B, A-C and B-C give three occurrences.
		/// </summary>
		private void CarregaCalculosExistentes()
		{
			apuracoes = new List<ApuracaoParaGravacao>();
			
			CalculoFiltro calculoFiltro = new CalculoFiltro();
			calculoFiltro.TipoFolha = ApuracaoBiz.TiposFolhaRadarPonto;
			calculoFiltro.TipoFolhaGerada = TipoFolhaGerada.AutomaticoMatemagica;

			foreach (Calculo calculo in CalculoBiz.Busca(calculoFiltro))
			{
				if (calculo.InicioPonto == DateTime.MinValue ||
						calculo.FinalPonto == DateTime.MinValue)
				{
					// Calculo sem período ponto
					continue;
				}
				
				ApuracaoParaGravacao apuracaoParaGravacao = new ApuracaoParaGravacao();
				apuracaoParaGravacao.Calculo = calculo;
				// An existing calculation without saved totals gets an empty list tied to its id,
				// so GetApuracaoNaData can add employees to it and GravaApuracoesGeradas will save
				// it.
				apuracaoParaGravacao.FuncionariosApurados = ApuracaoBiz.Le(calculo.Id);
				
				if (apuracaoParaGravacao.FuncionariosApurados == null)
				{
					apuracaoParaGravacao.FuncionariosApurados = new FuncionariosApuradosList();
					apuracaoParaGravacao.FuncionariosApurados.IdCalculo = calculo.Id;
				}
				
				foreach (ApuracaoParaGravacao apuracaoAnterior in apuracoes)
				{
					if (apuracaoAnterior.Calculo != calculo &&
						DateTimeHelper.TemInterseccaoPeriodo(apuracaoAnterior.Calculo.InicioPonto, apuracaoAnterior.Calculo.FinalPonto,
						                                     calculo.InicioPonto, calculo.FinalPonto))
					{
						ocorrencias.Add(new OcorrenciaException(
							"Cálculos com períodos ponto em comum. Os períodos devem ser corrigidos para efetuar a conversão.",
							string.Format("{0} ({1}) - {2} ({3})",
							              apuracaoAnterior.Calculo.Competencia,
							              apuracaoAnterior.Calculo.TipoFolha,
							              calculo.Competencia,
							              calculo.TipoFolha)));
					}
				}
				
				apuracoes.Add(apuracaoParaGravacao);
			}
		}

		/// <summary>
		/// Skips 276 bytes and reads a 16-bit value into diaInicio; a missing file leaves diaInicio
		/// unchanged.
		/// </summary>
		private void GetDataInicioPeriodoPonto(string localPN)
		{
			string propFilePath = localPN + "PNProp.dat";
			
			if (File.Exists(propFilePath))
			{
				using (BinaryReader readerProp = new BinaryReader(File.Open(propFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
				{
					readerProp.ReadBytes(276);
					diaInicio = readerProp.ReadUInt16();
				}
			}
		}

		/// <summary>
		/// First pass reads the processed punch files (ABT*.dat in Apuracao) and sorts them by
		/// employee and time so BinarySearch can work. Second pass reads the raw files (C*.dat in
		/// Batidas) and keeps only raw punches with no processed punch for the same employee and
		/// exact time. The result is processed punches in sorted order followed by the kept raw
		/// punches.
		/// </summary>
		private Marcacao[] ConverteBatidas(string localPN)
		{
			IComparer<Marcacao> marcacaoComparer = new MarcacaoComparer();
			List<Marcacao> marcacoesConvertidas = new List<Marcacao>();
			
			foreach (string apuFilePath in Directory.GetFiles(localPN + "Apuracao\\", "ABT*.dat"))
			{
				// The part of the file name after the first three characters must parse as a
				// ushort, otherwise ushort.Parse throws FormatException and the run stops.
				ushort dataEx = ushort.Parse(Path.GetFileNameWithoutExtension(apuFilePath).Substring(3));
				DateTime date = Conversao.DataExParaDateTime(dataEx);

				if (DateTimeHelper.DataNoPeriodo(date, dataIniTextBox.Data, dataFimTextBox.Data))
				{					
					using (BinaryReader readerBat = new BinaryReader(File.Open(apuFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
					{
						if ((readerBat.BaseStream.Length % MARCACAO_APU_REGISTRO_LENGTH) != 0)
						{
							throw new WKBizException(string.Format("Arquivo de marcações apuradas com tamanho inválido: {0}", apuFilePath));
						}
						
						// One record is subtracted for the header skipped on the next line; a
						// 240-byte file gives 10 records, of which 9 are converted.
						int registros = (int)readerBat.BaseStream.Length / MARCACAO_APU_REGISTRO_LENGTH - 1;
						readerBat.ReadBytes(MARCACAO_APU_REGISTRO_LENGTH);

						marcacoesConvertidas.AddRange(
							ConverteArquivoBatidasApu(localPN, dataEx, date, registros, readerBat));
					}
				}
			}
			
			marcacoesConvertidas.Sort(marcacaoComparer);
			
			List<Marcacao> marcacoesAdicionais = new List<Marcacao>();

			foreach (string batFilePath in Directory.GetFiles(localPN + "Batidas\\", "C*.dat"))
			{
				ushort dataEx = ushort.Parse(Path.GetFileNameWithoutExtension(batFilePath).Substring(1));
				DateTime date = Conversao.DataExParaDateTime(dataEx);
				
				if (DateTimeHelper.DataNoPeriodo(date, dataIniTextBox.Data, dataFimTextBox.Data))
				{
					using (BinaryReader readerBat = new BinaryReader(File.Open(batFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
					{
						if ((readerBat.BaseStream.Length % MARCACAO_ORIG_REGISTRO_LENGTH) != 0)
						{
							throw new WKBizException(string.Format("Arquivo de marcações originais com tamanho inválido: {0}", batFilePath));
						}

						int registros = (int)readerBat.BaseStream.Length / MARCACAO_ORIG_REGISTRO_LENGTH - 1;
						readerBat.ReadBytes(MARCACAO_ORIG_REGISTRO_LENGTH);
						
						foreach (Marcacao marcacao in ConverteArquivoBatidasOrig(localPN, dataEx, date, registros, readerBat))
						{
							// A negative BinarySearch result means the comparer found no processed
							// punch with the same employee and the same time, so the raw punch is
							// added; new punches go to a separate list to keep the searched list
							// sorted.
							if (marcacoesConvertidas.BinarySearch(marcacao, marcacaoComparer) < 0)
							{
								marcacoesAdicionais.Add(marcacao);
							}
						}
					}
				}
			}
			
			marcacoesConvertidas.AddRange(marcacoesAdicionais);
			
			return marcacoesConvertidas.ToArray();
		}

		/// <summary>
		/// Selections are loaded first because each program record is expanded into one program per
		/// selected employee.
		/// </summary>
		private void ConverteProgramacoes(string localPN)
		{
			CarregaFuncionariosSelecao(localPN);

			string progFilePath = localPN + "PNProg.dat";
			
			if (File.Exists(progFilePath))
			{
				using (BinaryReader readerProgr = new BinaryReader(File.Open(progFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
				{
					if ((readerProgr.BaseStream.Length % PROGRAMACAO_REGISTRO_LENGTH) != 0)
					{
						throw new WKBizException(string.Format("Arquivo de programações com tamanho inválido: {0}", progFilePath));
					}

					int registros = (int)readerProgr.BaseStream.Length / PROGRAMACAO_REGISTRO_LENGTH - 1;
					readerProgr.ReadBytes(PROGRAMACAO_REGISTRO_LENGTH);

					ConverteArquivoProgramacao(localPN, registros, readerProgr);
				}
			}
		}

		/// <summary>
		/// Takes bits 8 to 10, shifts them down and adds 1. For example 0x0100 gives 1 + 1 = 2 and
		/// 0x0000 gives 1. Any result other than 1 or 2, such as 0x0300 giving 4, maps to Nenhum
		/// and the record is skipped.
		/// </summary>
		private TipoProgramacao GetTipo(ushort iCaract)
		{
			int result = iCaract & 0x700;
			result >>= 8;
			result++;

			if (result != 1 && result != 2)
			{
				return TipoProgramacao.Nenhum;
			}
			else
			{
				return (TipoProgramacao)result;
			}
		}

		/// <summary>
		/// Builds a 16-digit string: lCodRel left-padded with zeros to 10 digits, then
		/// iNrComponente padded to 6, and parses it. lCodRel 7 with component 1 gives
		/// "0000000007000001", that is 7000001. It must produce the same values as the Selecao
		/// field stored in PNSelFu.dat, because matching uses exact equality.
		/// </summary>
		private double GeraIndiceSelecao(ulong lCodRel, ushort iNrComponente)
		{
			char[] digitos = new char[17];
			string numeroTexto;

			numeroTexto = Conversao.ParaString(lCodRel);
			int tamanho = numeroTexto.Length;
			int k = 0;

			for (int j = 0; j <= 9; j++)
			{
				if (j > 9 - tamanho)
				{
					digitos[j] = numeroTexto[k];
					k++;
				}
				else
				{
					digitos[j] = '0';
				}
			}

			numeroTexto = Conversao.ParaString(iNrComponente);
			tamanho = numeroTexto.Length;
			k = 0;

			for (int j = 10; j <= 15; j++)
			{
				if (j > 15 - tamanho)
				{
					digitos[j] = numeroTexto[k];
					k++;
				}
				else
				{
					digitos[j] = '0';
				}
			}

			digitos[16] = '\0';
			
			return Conversao.ParaDouble(new string(digitos), 0.00);
		}

		/// <summary>
		/// Cleared first so repeated runs do not accumulate entries. Each 14-byte record holds a
		/// double key, a zero-based employee number made one-based here, and a flags word. Records
		/// with bit 0x4000 set are dropped.
		/// </summary>
		private void CarregaFuncionariosSelecao(string localPN)
		{
			string selFilePath = localPN + "PNSelFu.dat";
			selecoes.Clear();
			
			if (File.Exists(selFilePath))
			{
				using (BinaryReader readerSel = new BinaryReader(File.Open(selFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
				{
					if ((readerSel.BaseStream.Length % FUNCSEL_REGISTRO_LENGTH) != 0)
					{
						throw new WKBizException(string.Format("Arquivo de seleção de funcionários com tamanho inválido: {0}", selFilePath));
					}
					
					int registros = (int)readerSel.BaseStream.Length / FUNCSEL_REGISTRO_LENGTH - 1;
					readerSel.ReadBytes(FUNCSEL_REGISTRO_LENGTH);

					for (int i = 0; i < registros; i++)
					{
						FuncionarioSelecao selecao = new FuncionarioSelecao();
						selecao.Selecao = readerSel.ReadDouble();
						selecao.IdFunc = readerSel.ReadUInt32() + 1;
						
						// The flags word is read for every record, kept or not, which keeps the
						// reader on the record boundary.
						if ((readerSel.ReadUInt16() & 0x4000) != 0x4000)
						{
							selecoes.Add(selecao);
						}
					}
				}
			}
		}

		/// <summary>
		/// Program record number indice, counting from 1 after the header, is turned into a
		/// selection key with component 1. All selected employees with exactly that key are
		/// returned.
		/// </summary>
		private ulong[] GetFuncionariosProg(ulong indice) 
		{
			List<ulong> funcionarios = new List<ulong>();
			double indiceCalc = GeraIndiceSelecao(indice, 1);
			
			foreach (FuncionarioSelecao selecao in selecoes)
			{
				if (selecao.Selecao == indiceCalc)
				{
					funcionarios.Add(selecao.IdFunc);
				}
			}

			return funcionarios.ToArray();
		}

		/// <summary>
		/// Reads each 50-byte program record in full before deciding on it, so skipped records keep
		/// the stream aligned. Records with bit 0 of the characteristics set, or whose type is
		/// Nenhum, produce nothing. Otherwise each matching employee gets a separate saved program.
		/// </summary>
		private void ConverteArquivoProgramacao(string localPN, int registros, BinaryReader readerProgr)
		{
			for (int i = 0; i < registros; ++i)
			{
				readerProgr.ReadUInt32();				// Chave de registro (id)
				readerProgr.ReadBytes(30);			// Descrição
				ushort dataIni = readerProgr.ReadUInt16();	// 34  Data inicial
				ushort dataFim = readerProgr.ReadUInt16();	// 36  Data final
				readerProgr.ReadUInt16();				// 38  Hora inicial
				readerProgr.ReadUInt16();				// 40  Hora final
				ushort iCaract = readerProgr.ReadUInt16();	// 42  Características
				ushort iValor = readerProgr.ReadUInt16();		// 44  Valor
				readerProgr.ReadUInt16();				// 46  Valor do número de intervalos
				readerProgr.ReadUInt16();				// 48  Não utilizado

				if ((iCaract & 1) != 1)	// tratar se o registro deve ser considerado
				{
					TipoProgramacao tipo = GetTipo(iCaract);
					
					if (tipo != TipoProgramacao.Nenhum)
					{
						foreach (ulong idFuncionario in GetFuncionariosProg((ulong)(i + 1)))
						{
							uint id = (uint)idFuncionario;

							Programacao programacao = new Programacao();
							programacao.IdsFuncionarios.Add(id);
							programacao.DataInicial = Conversao.DataExParaDateTime(dataIni);
							programacao.DataFinal = Conversao.DataExParaDateTime(dataFim);
							programacao.Tipo = tipo;
							
							// Scale ids are stored zero-based and made one-based here, while the
							// schedule id is copied unchanged.
							if (programacao.Tipo == TipoProgramacao.Escala)
								programacao.IdEscala = (ushort)(iValor + 1);
							else
								programacao.IdHorario = iValor;
							
							ProgramacaoBiz.Grava(ref programacao);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each 24-byte processed punch is classified by its flags. Bit 0x800 means manual, and
		/// such a punch is dropped when the employee number is 0 or the time is 3600 or more.
		/// Otherwise bit 0x400 or 0x10 means a valid punch, and anything else an attempt. The
		/// employee comes from the Apu file through iOrigem, not from iFunc, and punches whose
		/// lookup returns 0 are dropped.
		/// </summary>
		private List<Marcacao> ConverteArquivoBatidasApu(string localPN, ushort dataEx, DateTime data, int registros, BinaryReader readerBat)
		{
			List<Marcacao> convertidas = new List<Marcacao>(registros);

			for (int i = 0; i < registros; i++)
			{
				ulong numeroFabricacao = readerBat.ReadUInt64();	// 00 Nr. fabricação do relógio
				uint iOrigem = readerBat.ReadUInt32();				// 08 Apontamento do arquivo Apuracao/APUxxx
				uint iFunc = readerBat.ReadUInt32();				// 12 Número do funcionário
				ushort iTempo = readerBat.ReadUInt16();				// 16 Minuto de referência
				ushort iCaracteres = readerBat.ReadUInt16();		// 18 Caracteres de processamento
				readerBat.ReadUInt32();								// 20 Estado da batida

				Marcacao conv = new Marcacao();

				if ( (iCaracteres & 0x800) == 0x800) {
					// The continue happens after all 24 bytes of the record were read, so the next
					// iteration starts on a record boundary.
					if (iFunc == 0 || iTempo >= 3600) { continue; }
					conv.Tipo = TipoMarcacao.Manual;	// marcação manual
				}
				else if ( (iCaracteres & 0x410) != 0 ) {
					conv.Tipo = TipoMarcacao.Ponto;		// marcação válida
				} else {
					conv.Tipo = TipoMarcacao.Tentativa;	// tentativa de marcação
				}

				uint idFunc = GetIdFuncFromIdApu(localPN, dataEx, iOrigem);
				if (idFunc != 0)
				{
					// The time is stored as hours times 100 plus minutes: 1345 becomes the file
					// date plus 13 hours and 45 minutes.
					conv.Data = data.AddHours(iTempo / 100).AddMinutes(iTempo % 100);
					conv.IdFuncionario = idFunc;
					conv.IdRep = GetIdRep(numeroFabricacao);
					
					convertidas.Add(conv);
				}
			}

			return convertidas;
		}

		/// <summary>
		/// Raw punches are all taken as manual. The stored employee number is zero-based and made
		/// one-based, and no Apu lookup or filtering is done.
		/// </summary>
		private List<Marcacao> ConverteArquivoBatidasOrig(string localPN, ushort dataEx, DateTime data, int registros, BinaryReader readerBat)
		{
			List<Marcacao> convertidas = new List<Marcacao>(registros);

			for (int i = 0; i < registros; i++)
			{
				ulong numeroFab = readerBat.ReadUInt64();			// 00 Nr. fabricação do relógio
				uint iFunc = readerBat.ReadUInt32() + 1;		// 08 Id do funcionário
				readerBat.ReadUInt16();								// 12 Nr. tentativas
				ushort iTempo = readerBat.ReadUInt16();				// 14 Minuto de referência
				readerBat.ReadUInt16();								// 16 Índice do código de marcação
				readerBat.ReadBytes(6);								// 18 Reservado

				Marcacao conv = new Marcacao();
				conv.Tipo = TipoMarcacao.Manual;
				conv.Data = data.AddHours(iTempo / 100).AddMinutes(iTempo % 100);
				conv.IdFuncionario = iFunc;
				conv.IdRep = GetIdRep(numeroFab);
				
				convertidas.Add(conv);
			}

			return convertidas;
		}

		/// <summary>
		/// Serial 0 means no device and yields id 0. An unknown serial registers a new device
		/// immediately, so it stays registered even if the run later fails or reports occurrences.
		/// </summary>
		private ushort GetIdRep(ulong numeroFabricacao)
		{
			if (numeroFabricacao == 0)
				return 0;

			RepFiltro filtro = new RepFiltro();
			filtro.NumeroFabricacao = numeroFabricacao;
			
			Rep[] reps = RepBiz.Busca(filtro);
			
			if (reps.Length > 0)
				return reps[0].Id;
			
			// Rep não está cadastrado, então cadastra novo rep
			Rep rep = new Rep();
			rep.Codigo = RepBiz.SugereNovoCodigo();
			rep.Descricao = "REP cadastrado automaticamente na conversão de marcações";
			rep.NumeroFabricacao = numeroFabricacao;
			
			RepBiz.Grava(ref rep);
			
			return rep.Id;
		}

		/// <summary>
		/// Reads ASt*.dat files in Apuracao whose date suffix lies in the chosen period; the totals
		/// go into the in-memory calculations and are saved later by GravaApuracoesGeradas.
		/// </summary>
		private void ConverteEventosPonto(string localPN) 
		{
			foreach (string fileEvPonto in Directory.GetFiles(localPN + "Apuracao\\", "ASt*.dat"))
			{
				ushort dataEx = ushort.Parse(Path.GetFileNameWithoutExtension(fileEvPonto).Substring(3));
				DateTime date = Conversao.DataExParaDateTime(dataEx);
				
				if (DateTimeHelper.DataNoPeriodo(date, dataIniTextBox.Data, dataFimTextBox.Data))
				{
					using (BinaryReader readerEvPN = new BinaryReader(File.Open(fileEvPonto, FileMode.Open, FileAccess.Read, FileShare.Read)))
					{
						if ((readerEvPN.BaseStream.Length % EVPONTO_REGISTRO_LENGTH) != 0)
						{
							throw new WKBizException(string.Format("Arquivo de rubricas ponto com tamanho inválido: {0}", fileEvPonto));
						}
						
						int registros = (int)readerEvPN.BaseStream.Length / EVPONTO_REGISTRO_LENGTH - 1;
						readerEvPN.ReadBytes(EVPONTO_REGISTRO_LENGTH);
						
						ConverteArquivoEventosPonto(localPN, dataEx, date, registros, readerEvPN);
					}
				}
			}
		}

		/// <summary>
		/// Each 10-byte record adds its time to the matching day of the employee, under the
		/// situation mapped to its rubrica. Records are skipped when flag 0x800 is set, when the
		/// rubrica has no mapping, when the employee cannot be resolved or read, or when no day is
		/// found. Time 130 means 1 hour 30 minutes.
		/// </summary>
		private void ConverteArquivoEventosPonto(string localPN, ushort dataEx, DateTime data, int registros, BinaryReader readerEvPN)
		{
			for (int i = 0; i < registros; ++i)
			{
				// Id da apuração
				uint idApu = readerEvPN.ReadUInt32();
				ushort idEv = readerEvPN.ReadUInt16();		// Código do evento ponto
				ushort tempo = readerEvPN.ReadUInt16();		// Minuto de referência

				// The flags word is read inside the condition, so it is consumed for every record
				// and the next record starts at the right offset.
				if ((readerEvPN.ReadUInt16() & 0x800) != 0x800)
				{
					MapeamentoEvPonto mapeamento = GetMapeamentoEvPonto(idEv);

					if (mapeamento != null)
					{
						uint idFunc = GetIdFuncFromIdApu(localPN, dataEx, idApu);
						
						if (idFunc != 0 &&
							FuncionarioBiz.LeSimplificado(idFunc) != null)
						{
							DiaApurado dia = GetApuracaoNaData(data, idFunc);
							
							if (dia != null)
							{
								bool achouSituacao = false;
								
								Hora horas = new Hora(tempo / 100, tempo % 100, 0);
								
								// Totals for the same situation on the same day add up across
								// records and files instead of creating a second entry.
								foreach (SituacaoApurada sitApurada in dia.SituacoesApuradas)
								{
									if (sitApurada.IdSituacao == mapeamento.IdSituacao)
									{
										if (mapeamento.TipoHoras == TipoHoras.Horas)
										{
											sitApurada.Horas.HorasDiurnas += horas;
										}
										else
										{
											sitApurada.Horas.HorasNoturnas += horas * 0.875;
										}
										
										achouSituacao = true;
										break;
									}
								}
								
								if (!achouSituacao)
								{
									SituacaoApurada sitApurada = new SituacaoApurada();
									sitApurada.IdSituacao = mapeamento.IdSituacao;
									if (mapeamento.TipoHoras == TipoHoras.Horas)
									{
										sitApurada.Horas.HorasDiurnas = horas;
									}
									else
									{
										sitApurada.Horas.HorasNoturnas = horas * 0.875;
									}
									dia.SituacoesApuradas.Add(sitApurada);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the one-based employee of record idApu in the Apu file for that date, or 0. It
		/// returns 0 when idApu is 0 (the header slot), when the record lies past the end of the
		/// file, or on an IOException such as a missing file. It also returns 0 when the record's
		/// flags have bit 0x800 set. The file is opened on every call.
		/// </summary>
		private uint GetIdFuncFromIdApu(string localPN, ushort dataEx, uint idApu)
		{
			if (idApu == 0) return 0;
			
			string fileName = string.Format("{0}Apuracao\\Apu{1}.DAT", localPN, dataEx);

			uint result;
			ushort bits;

			try
			{
				using (BinaryReader readerApu = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)))
				{
					// Record idApu ends at byte 14 × (idApu + 1); for idApu 3 the file must be at
					// least 56 bytes, and the read starts at byte 42.
					if (((ulong)APURACAO_REGISTRO_LENGTH * (idApu + 1)) > (ulong)readerApu.BaseStream.Length)
					{
						return 0;
					}
					
					readerApu.BaseStream.Seek(APURACAO_REGISTRO_LENGTH * idApu, SeekOrigin.Begin);
					
					result = readerApu.ReadUInt32() + 1;
					bits = readerApu.ReadUInt16();
				}
			}
			catch (IOException)
			{
				return 0;
			}

			if ((bits & 0x800) == 0x800)
			{
				return 0;
			}

			return result;
		}

		MapeamentoEvPonto GetMapeamentoEvPonto(ushort idEventoPonto)
		{
			return mapeamentos.Find(delegate(MapeamentoEvPonto map) { return map.IdEventoPonto == idEventoPonto; });
		}

		/// <summary>
		/// Returns the day entry for data and the employee, in the first calculation whose period
		/// contains data. If none does, it creates and saves a calculation for that period. The
		/// employee is added to the calculation on first use, with one empty day per date of the
		/// period.
		/// </summary>
		DiaApurado GetApuracaoNaData(DateTime data, uint idFunc)
		{
			ApuracaoParaGravacao apuracaoParaGravacao = null;

			foreach (ApuracaoParaGravacao apuracao in apuracoes)
			{
				if (DateTimeHelper.DataHoraNoPeriodo(data, apuracao.Calculo.InicioPonto, apuracao.Calculo.FinalPonto))
				{
					apuracaoParaGravacao = apuracao;
					break;
				}
			}
			
			if (apuracaoParaGravacao == null)
			{
				// Cria uma apuração para a data
				Calculo calculo = new Calculo();

				// Para converter o que veio da antiga inferência, para o último Radar passar
				// na função para montar o período Ponto
				MesAno mesAno = new MesAno(data);
				// With diaInicio 16 and a date of 10 March, if DataInicial is 1 March the start is
				// 16 March. That is after the date, so it moves back to 16 February and the period
				// ends on 15 March. With diaInicio 0 the start falls one day before DataInicial.
				calculo.InicioPonto = mesAno.DataInicial.AddDays(diaInicio - 1);

				if (calculo.InicioPonto > data)
				{
					calculo.InicioPonto = calculo.InicioPonto.AddMonths(-1);
				}

				calculo.FinalPonto = calculo.InicioPonto.AddMonths(1).AddDays(-1);

				calculo.Competencia = new Competencia(calculo.FinalPonto);
				calculo.CompetenciaCalculo = calculo.Competencia;
				calculo.InicioFolha = calculo.Competencia.DataInicial;
				calculo.FinalFolha = calculo.Competencia.DataFinal;
				calculo.Pagamento = calculo.FinalFolha;
				calculo.TipoFolha = TipoFolha.Efetiva;

				apuracaoParaGravacao = new ApuracaoParaGravacao();
				apuracaoParaGravacao.Calculo = calculo;
				apuracoes.Add(apuracaoParaGravacao);

				// Corre o risco de haverem 2 cálculos com o mesmo período ponto.
				// Por causa disso, a duplicidade foi capturada pelo código e emitida uma ocorrência ao usuário.
				// O usuário corrige dentro do Radar a duplicidade, e recomeça a conversão.
				try
				{
					CalculoBiz.GravaSimplificado(ref calculo);
					
					apuracaoParaGravacao.FuncionariosApurados = new FuncionariosApuradosList();
					apuracaoParaGravacao.FuncionariosApurados.IdCalculo = calculo.Id;
				}
				catch (WKConsistenciaException e)
				{
					ocorrencias.Add(new OcorrenciaException(e.Message, string.Format("{0} ({1})", calculo.Competencia, calculo.TipoFolha)));
				}
			}
			
			if (apuracaoParaGravacao.FuncionariosApurados == null)
			{
				// Está acontecendo a duplicidade anteriormente relatada.
				// Desconsidera este evento ponto.
				return null;
			}
			else
			{
				if (!apuracaoParaGravacao.Calculo.FuncionariosApuracao.Contains(idFunc))
				{
					apuracaoParaGravacao.Calculo.FuncionariosApuracao.Add(idFunc);
				}
				
				FuncionarioApurado funcApurado = apuracaoParaGravacao.FuncionariosApurados.GetFuncionarioApurado(idFunc);
				
				if (funcApurado == null)
				{
					funcApurado = new FuncionarioApurado();
					funcApurado.IdFuncionario = idFunc;
					
					for (DateTime dataPeriodo = apuracaoParaGravacao.Calculo.InicioPonto; dataPeriodo <= apuracaoParaGravacao.Calculo.FinalPonto; dataPeriodo = dataPeriodo.AddDays(1))
					{
						DiaApurado dia = new DiaApurado();
						dia.Data = dataPeriodo;
						funcApurado.DiasApurados.Add(dia);
					}
					
					apuracaoParaGravacao.FuncionariosApurados.Add(funcApurado);
				}
				
				// Matching is by exact DateTime equality, so a date with a time part finds no day
				// and the record is skipped.
				return funcApurado.DiasApurados.Find(delegate (DiaApurado dia) { return dia.Data == data; });
			}
		}
		
		/// <summary>
		/// Deletes every .dat file in the data folder except PNProp.dat and names starting with
		/// "marcacoes", plus two XML files and the Apuracao and Batidas folders. Deletion failures
		/// from IOException are ignored.
		/// </summary>
		private void DeletaTudoPontoAntigo(string localPN)
		{
			foreach (string filePath in Directory.GetFiles(localPN, "*.dat"))
			{
				string fileName = Path.GetFileName(filePath);
				
				if (!fileName.Equals("PNProp.dat", StringComparison.CurrentCultureIgnoreCase) &&
					!fileName.StartsWith("marcacoes", StringComparison.CurrentCultureIgnoreCase))
				{
					TryDeleteFile(filePath);
				}
			}

			TryDeleteFile(localPN + "EvFolha.xml");
			TryDeleteFile(localPN + "EvPonto.xml");
			TryDeleteDirectory(localPN + "Apuracao");
			TryDeleteDirectory(localPN + "Batidas");
		}

		/// <summary>
		/// Each cell looks up its rubrica or situation again by id to show its code or description.
		/// </summary>
		private void wkGrid1_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
		{
			MapeamentoEvPonto map = (MapeamentoEvPonto)e.DataSource;

			if (e.Column == codEvPontoGridColumn)
			{
				EventoPonto eventoPonto = eventoPontoTextBox.EventoPontoBiz.Le(map.IdEventoPonto);
				e.Style.Text = eventoPonto.Codigo.ToString();
			}
			else if (e.Column == descEvPontoGridColumn)
			{
				EventoPonto eventoPonto = eventoPontoTextBox.EventoPontoBiz.Le(map.IdEventoPonto);
				e.Style.Text = eventoPonto.Descricao;
			}
			else if (e.Column == codSituacaoGridColumn)
			{
				Situacao sit = situacaoTextBox.SituacaoBiz.Le(map.IdSituacao);
				e.Style.Text = sit.Codigo.ToString();
			}
			else if (e.Column == descSituacaoGridColumn)
			{
				Situacao sit = situacaoTextBox.SituacaoBiz.Le(map.IdSituacao);
				e.Style.Text = sit.Descricao;
			}
		}

		/// <summary>
		/// The editor fills the controls from the item, copies the controls back into it, and then
		/// raises Adicao or Edicao. Validation there requires a rubrica, a situation and an hour
		/// type. On success the item is appended or replaces the one at ItemIndex; on failure only
		/// a message is shown.
		/// </summary>
		private void mapeamentoItemEditor_Acao(object source, WK.Windows.Forms.ItensEditorEventArgs e)
		{
			MapeamentoEvPonto map = (MapeamentoEvPonto)e.ObjetoEmEdicao;

			switch (e.Acao)
			{
				case TipoAcaoItensEditor.PreenchimentoControles:
					eventoPontoTextBox.IdEvento = map.IdEventoPonto;
					situacaoTextBox.IdSituacao = map.IdSituacao;
					tipoHorasComboBox.TipoHorasSelecionado = map.TipoHoras;
					
					// Focus moves to the rubrica field only when the fill was started by a button.
					if (e.ControleOrigem is Button)
					{
						SetFocusIn(eventoPontoTextBox);
					}
					break;

				case TipoAcaoItensEditor.SalvaModificacoes:
					map.IdEventoPonto = eventoPontoTextBox.IdEvento;
					map.IdSituacao = situacaoTextBox.IdSituacao;
					map.TipoHoras = tipoHorasComboBox.TipoHorasSelecionado;
					break;

				case TipoAcaoItensEditor.Adicao:
				case TipoAcaoItensEditor.Edicao:
					try
					{
						if (map.IdEventoPonto == 0)
						{
							throw new WKConsistenciaException("Rubrica ponto deve ser informada.");
						}
						if (map.IdSituacao == 0)
						{
							throw new WKConsistenciaException("Situação deve ser informada.");
						}
						if (map.TipoHoras == TipoHoras.Nenhum)
						{
							throw new WKConsistenciaException("Tipo de horas deve ser informado.");
						}

						if (e.Acao == TipoAcaoItensEditor.Adicao)
						{
							mapeamentos.Add(map);
						}
						else
						{
							mapeamentos[e.ItemIndex] = map;
						}

						OnListaMapeamentosAlterada();
						wkGrid1.GridControl.ScrollCellInView(wkGrid1.RowCount, 1);
					}
					catch (WKConsistenciaException ex)
					{
						MessageBox(ex.Message);
					}
					break;

				case TipoAcaoItensEditor.Remocao:
					try
					{
						mapeamentos.RemoveAt(e.ItemIndex);
						OnListaMapeamentosAlterada();
					}
					catch (WKConsistenciaException ex)
					{
						MessageBox(ex.Message);
					}
					break;
			}
		}

		/// <summary>
		/// The grid receives a fresh array copy, so changes to mapeamentos show only after this
		/// call; the editor then returns to add mode.
		/// </summary>
		private void OnListaMapeamentosAlterada()
		{
			wkGrid1.DataSource = mapeamentos.ToArray();
			wkGrid1.Reload();
			mapeamentoItemEditor.OnInclusao();
		}

		/// <summary>
		/// Mappings matter only for the totals conversion, and the group starts disabled in the
		/// designer.
		/// </summary>
		private void convApuracoesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			mapeamentoGroupBox.Enabled = convApuracoesCheckBox.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Besides placing controls, it wires the convert click, the grid cell
		/// text, the mapping editor action, the totals checkbox and form load to the handlers
		/// above, and makes the convert button the form's accept button.
		/// </summary>
		private void InitializeComponent()
		{
			this.converterButton = new System.Windows.Forms.Button();
			this.wkGrid1 = new WK.Windows.Forms.WKGrid();
			this.codEvPontoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.descEvPontoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.codSituacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.descSituacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.eventoPontoDescricaoLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.situacaoTextBox = new WK.Radar.Windows.SituacaoTextBox();
			this.situacaoDescricaoLabel = new System.Windows.Forms.Label();
			this.mapeamentoGroupBox = new System.Windows.Forms.GroupBox();
			this.tipoHorasComboBox = new WK.Radar.Windows.TipoHorasComboBox();
			this.removerButton = new System.Windows.Forms.Button();
			this.alterarButton = new System.Windows.Forms.Button();
			this.adicionarButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.mapeamentoItemEditor = new WK.Windows.Forms.ItensEditor();
			this.label4 = new System.Windows.Forms.Label();
			this.dataIniTextBox = new WK.Windows.Forms.DataTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dataFimTextBox = new WK.Windows.Forms.DataTextBox();
			this.eventoPontoTextBox = new EventoPontoTextBox();
			this.convProgramacoesCheckBox = new System.Windows.Forms.CheckBox();
			this.convMarcacoesCheckBox = new System.Windows.Forms.CheckBox();
			this.convApuracoesCheckBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.wkGrid1)).BeginInit();
			this.mapeamentoGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// converterButton
			// 
			this.converterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.converterButton.Location = new System.Drawing.Point(451, 461);
			this.converterButton.Name = "converterButton";
			this.converterButton.Size = new System.Drawing.Size(80, 23);
			this.converterButton.TabIndex = 8;
			this.converterButton.Text = "Converter";
			this.converterButton.UseVisualStyleBackColor = true;
			this.converterButton.Click += new System.EventHandler(this.converterButton_Click);
			// 
			// wkGrid1
			// 
			this.wkGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.wkGrid1.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
						this.codEvPontoGridColumn,
						this.descEvPontoGridColumn,
						this.codSituacaoGridColumn,
						this.descSituacaoGridColumn});
			this.wkGrid1.Location = new System.Drawing.Point(6, 19);
			this.wkGrid1.Name = "wkGrid1";
			this.wkGrid1.Size = new System.Drawing.Size(507, 245);
			this.wkGrid1.TabIndex = 0;
			this.wkGrid1.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.wkGrid1_LoadCellStyle);
			// 
			// codEvPontoGridColumn
			// 
			this.codEvPontoGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.codEvPontoGridColumn.MappingName = null;
			this.codEvPontoGridColumn.Text = "Cód. Rubrica Ponto";
			// 
			// descEvPontoGridColumn
			// 
			this.descEvPontoGridColumn.MappingName = null;
			this.descEvPontoGridColumn.Text = "Rubrica Ponto";
			// 
			// codSituacaoGridColumn
			// 
			this.codSituacaoGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.codSituacaoGridColumn.MappingName = null;
			this.codSituacaoGridColumn.Text = "Cód. Situação";
			// 
			// descSituacaoGridColumn
			// 
			this.descSituacaoGridColumn.MappingName = null;
			this.descSituacaoGridColumn.Text = "Situação";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 273);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Rubrica Ponto:";
			// 
			// eventoPontoDescricaoLabel
			// 
			this.eventoPontoDescricaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.eventoPontoDescricaoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.eventoPontoDescricaoLabel.Location = new System.Drawing.Point(173, 273);
			this.eventoPontoDescricaoLabel.Name = "eventoPontoDescricaoLabel";
			this.eventoPontoDescricaoLabel.Size = new System.Drawing.Size(340, 13);
			this.eventoPontoDescricaoLabel.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 299);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Situação:";
			// 
			// situacaoTextBox
			// 
			this.situacaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.situacaoTextBox.DescricaoLabel = this.situacaoDescricaoLabel;
			this.situacaoTextBox.GeneroMasculino = true;
			this.situacaoTextBox.Location = new System.Drawing.Point(87, 296);
			this.situacaoTextBox.Name = "situacaoTextBox";
			this.situacaoTextBox.ObjetosSelecionados = null;
			this.situacaoTextBox.Size = new System.Drawing.Size(80, 20);
			this.situacaoTextBox.TabIndex = 5;
			// 
			// situacaoDescricaoLabel
			// 
			this.situacaoDescricaoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.situacaoDescricaoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.situacaoDescricaoLabel.Location = new System.Drawing.Point(173, 299);
			this.situacaoDescricaoLabel.Name = "situacaoDescricaoLabel";
			this.situacaoDescricaoLabel.Size = new System.Drawing.Size(340, 13);
			this.situacaoDescricaoLabel.TabIndex = 6;
			// 
			// mapeamentoGroupBox
			// 
			this.mapeamentoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mapeamentoGroupBox.Controls.Add(this.tipoHorasComboBox);
			this.mapeamentoGroupBox.Controls.Add(this.removerButton);
			this.mapeamentoGroupBox.Controls.Add(this.alterarButton);
			this.mapeamentoGroupBox.Controls.Add(this.adicionarButton);
			this.mapeamentoGroupBox.Controls.Add(this.wkGrid1);
			this.mapeamentoGroupBox.Controls.Add(this.situacaoTextBox);
			this.mapeamentoGroupBox.Controls.Add(this.label1);
			this.mapeamentoGroupBox.Controls.Add(this.eventoPontoTextBox);
			this.mapeamentoGroupBox.Controls.Add(this.label3);
			this.mapeamentoGroupBox.Controls.Add(this.label2);
			this.mapeamentoGroupBox.Controls.Add(this.situacaoDescricaoLabel);
			this.mapeamentoGroupBox.Controls.Add(this.eventoPontoDescricaoLabel);
			this.mapeamentoGroupBox.Enabled = false;
			this.mapeamentoGroupBox.Location = new System.Drawing.Point(12, 107);
			this.mapeamentoGroupBox.Name = "mapeamentoGroupBox";
			this.mapeamentoGroupBox.Size = new System.Drawing.Size(519, 348);
			this.mapeamentoGroupBox.TabIndex = 7;
			this.mapeamentoGroupBox.TabStop = false;
			this.mapeamentoGroupBox.Text = "Mapeamento";
			// 
			// tipoHorasComboBox
			// 
			this.tipoHorasComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tipoHorasComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.tipoHorasComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.tipoHorasComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipoHorasComboBox.Filtro = new string[0];
			this.tipoHorasComboBox.FormattingEnabled = true;
			this.tipoHorasComboBox.Location = new System.Drawing.Point(87, 321);
			this.tipoHorasComboBox.Name = "tipoHorasComboBox";
			this.tipoHorasComboBox.Size = new System.Drawing.Size(80, 21);
			this.tipoHorasComboBox.TabIndex = 8;
			// 
			// removerButton
			// 
			this.removerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.removerButton.Location = new System.Drawing.Point(438, 319);
			this.removerButton.Name = "removerButton";
			this.removerButton.Size = new System.Drawing.Size(75, 23);
			this.removerButton.TabIndex = 11;
			this.removerButton.Text = "&Remover";
			this.removerButton.UseVisualStyleBackColor = true;
			// 
			// alterarButton
			// 
			this.alterarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.alterarButton.Location = new System.Drawing.Point(357, 319);
			this.alterarButton.Name = "alterarButton";
			this.alterarButton.Size = new System.Drawing.Size(75, 23);
			this.alterarButton.TabIndex = 10;
			this.alterarButton.Text = "A&lterar";
			this.alterarButton.UseVisualStyleBackColor = true;
			// 
			// adicionarButton
			// 
			this.adicionarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.adicionarButton.Location = new System.Drawing.Point(276, 319);
			this.adicionarButton.Name = "adicionarButton";
			this.adicionarButton.Size = new System.Drawing.Size(75, 23);
			this.adicionarButton.TabIndex = 9;
			this.adicionarButton.Text = "&Adicionar";
			this.adicionarButton.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 324);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(38, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "Horas:";
			// 
			// mapeamentoItemEditor
			// 
			this.mapeamentoItemEditor.AdicionarButton = this.adicionarButton;
			this.mapeamentoItemEditor.AlterarButton = this.alterarButton;
			this.mapeamentoItemEditor.Grid = this.wkGrid1;
			this.mapeamentoItemEditor.RemoverButton = this.removerButton;
			this.mapeamentoItemEditor.TipoDadoEdicao = null;
			this.mapeamentoItemEditor.Acao += new WK.Windows.Forms.ItensEditorEventHandler(this.mapeamentoItemEditor_Acao);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 15);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Período:";
			// 
			// dataIniTextBox
			// 
			this.dataIniTextBox.Location = new System.Drawing.Point(66, 12);
			this.dataIniTextBox.Name = "dataIniTextBox";
			this.dataIniTextBox.Size = new System.Drawing.Size(80, 20);
			this.dataIniTextBox.TabIndex = 1;
			this.dataIniTextBox.Text = "00/00/0000";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(152, 15);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(13, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "a";
			// 
			// dataFimTextBox
			// 
			this.dataFimTextBox.Location = new System.Drawing.Point(171, 12);
			this.dataFimTextBox.Name = "dataFimTextBox";
			this.dataFimTextBox.Size = new System.Drawing.Size(80, 20);
			this.dataFimTextBox.TabIndex = 3;
			this.dataFimTextBox.Text = "00/00/0000";
			// 
			// eventoPontoTextBox
			// 
			this.eventoPontoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.eventoPontoTextBox.DescricaoLabel = this.eventoPontoDescricaoLabel;
			this.eventoPontoTextBox.GeneroMasculino = true;
			this.eventoPontoTextBox.Location = new System.Drawing.Point(87, 270);
			this.eventoPontoTextBox.Name = "eventoPontoTextBox";
			this.eventoPontoTextBox.ObjetosSelecionados = null;
			this.eventoPontoTextBox.Size = new System.Drawing.Size(80, 20);
			this.eventoPontoTextBox.TabIndex = 2;
			// 
			// convProgramacoesCheckBox
			// 
			this.convProgramacoesCheckBox.AutoSize = true;
			this.convProgramacoesCheckBox.Location = new System.Drawing.Point(12, 38);
			this.convProgramacoesCheckBox.Name = "convProgramacoesCheckBox";
			this.convProgramacoesCheckBox.Size = new System.Drawing.Size(142, 17);
			this.convProgramacoesCheckBox.TabIndex = 4;
			this.convProgramacoesCheckBox.Text = "Converter programações";
			this.convProgramacoesCheckBox.UseVisualStyleBackColor = true;
			// 
			// convMarcacoesCheckBox
			// 
			this.convMarcacoesCheckBox.AutoSize = true;
			this.convMarcacoesCheckBox.Location = new System.Drawing.Point(12, 61);
			this.convMarcacoesCheckBox.Name = "convMarcacoesCheckBox";
			this.convMarcacoesCheckBox.Size = new System.Drawing.Size(127, 17);
			this.convMarcacoesCheckBox.TabIndex = 5;
			this.convMarcacoesCheckBox.Text = "Converter marcações";
			this.convMarcacoesCheckBox.UseVisualStyleBackColor = true;
			// 
			// convApuracoesCheckBox
			// 
			this.convApuracoesCheckBox.AutoSize = true;
			this.convApuracoesCheckBox.Location = new System.Drawing.Point(12, 84);
			this.convApuracoesCheckBox.Name = "convApuracoesCheckBox";
			this.convApuracoesCheckBox.Size = new System.Drawing.Size(125, 17);
			this.convApuracoesCheckBox.TabIndex = 6;
			this.convApuracoesCheckBox.Text = "Converter apurações";
			this.convApuracoesCheckBox.UseVisualStyleBackColor = true;
			this.convApuracoesCheckBox.CheckedChanged += new System.EventHandler(this.convApuracoesCheckBox_CheckedChanged);
			// 
			// MainForm
			// 
			this.AcceptButton = this.converterButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(543, 496);
			this.Controls.Add(this.convApuracoesCheckBox);
			this.Controls.Add(this.convMarcacoesCheckBox);
			this.Controls.Add(this.convProgramacoesCheckBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.dataFimTextBox);
			this.Controls.Add(this.dataIniTextBox);
			this.Controls.Add(this.mapeamentoGroupBox);
			this.Controls.Add(this.converterButton);
			this.Controls.Add(this.label4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(363, 154);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.wkGrid1)).EndInit();
			this.mapeamentoGroupBox.ResumeLayout(false);
			this.mapeamentoGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// Pairs a calculation with its totals; a null FuncionariosApurados marks a calculation
		/// that could not be saved and must receive no totals.
		/// </summary>
		private class ApuracaoParaGravacao
		{
			public Calculo Calculo;
			public FuncionariosApuradosList FuncionariosApurados;
		}

		private class MapeamentoEvPonto : ICloneable
		{
			public ushort IdEventoPonto;
			public ushort IdSituacao;
			public TipoHoras TipoHoras;

			public MapeamentoEvPonto()
			{
			}

			/// <summary>
			/// Copies the three fields, which is all Clone needs since they are value types.
			/// </summary>
			public MapeamentoEvPonto(MapeamentoEvPonto src)
			{
				this.IdEventoPonto			= src.IdEventoPonto;
				this.IdSituacao				= src.IdSituacao;
				this.TipoHoras				= src.TipoHoras;
			}

			public object Clone()
			{
				return new MapeamentoEvPonto(this);
			}
		}

		private class FuncionarioSelecao
		{
			public double Selecao;
			public ulong IdFunc;
		}

		/// <summary>
		/// Orders by employee id, then by punch time; two punches compare equal only when both
		/// match, which is the duplicate rule used by ConverteBatidas.
		/// </summary>
		private class MarcacaoComparer : IComparer<Marcacao>
		{
			public int Compare(Marcacao x, Marcacao y)
			{
				if (x.IdFuncionario != y.IdFuncionario)
				{
					return x.IdFuncionario.CompareTo(y.IdFuncionario);
				}
				else
				{
					return x.Data.CompareTo(y.Data);
				}
			}
		}
	}
}
