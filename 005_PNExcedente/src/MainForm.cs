/*
 * Edits the overtime rule records (Excedente) through an ExcedenteRegistroEditor. The editor
 * raises MostraRegistros to push a record into the controls and RecuperaRegistros to pull the
 * controls back into it. Nothing loads until the company-initialized event fires: it builds the
 * filter, feeds it the editor's records, reloads the grid and puts the editor in inclusion mode.
 * Each filter run replaces the editor's data source. The OK button runs the validators, checks
 * that the code is unique and that at least one interval exists, copies the controls into the
 * record, checks incidence overlap against every stored rule, and then saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar.Objetos;
using WK.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;
using WK.Radar;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Radar.Ponto.Biz;
using WK.Windows.Filtro;
using WK.Windows.Filtro.Campos;
using WK.Windows.Filtro.Enums;
using WK.Windows.Filtro.Objetos;
using WK.Windows.Filtro.Comboboxes;

namespace PNExcedente
{
	internal sealed partial class MainForm : RadarDataForm
	{
		/// <summary>
		/// Casts the base editor. The constructor assigns an ExcedenteRegistroEditor, so this is
		/// non-null from then on.
		/// </summary>
		internal ExcedenteRegistroEditor Editor { get { return base.Editor as ExcedenteRegistroEditor; } }

		/// <summary>
		/// Stays null until the first company initialization runs CriaFiltro. The deletion handler,
		/// OnRegistrosGravados and GetIdsFiltrados all use it, so they rely on a company having
		/// been opened.
		/// </summary>
		private FiltroHelper<Excedente> FiltroHelper { get; set; }

		public MainForm()
		{
			// Must be set before WKInitializeForm runs, because that method wires handlers onto
			// Editor.
			base.Editor = new ExcedenteRegistroEditor();
			InitializeComponent();
			WKInitializeForm();
		}

		private void WKInitializeForm()
		{
			// Printing is hidden here. The Ctrl+P shortcut set in the designer is cleared too, so
			// the hidden item keeps no keyboard shortcut.
			separator1MenuItem.Visible = false;
			arquivoImprimirMenuItem.Shortcut = Shortcut.None;
			arquivoImprimirMenuItem.Visible = false;
			Editor.StatusBar = radarStatusBar;
			excedentesGrid.Editor = Editor;
			Editor.MostraRegistros += OnMostraRegistros;
			Editor.RecuperaRegistros += OnRecuperaRegistros;
			// Saving updates the filter's copy of the record and suggests the next code for the
			// following inclusion.
			Editor.RegistrosGravados += OnRegistrosGravados;
			// The filter keeps its own list of the rules, so a deleted one leaves it too.
			Editor.RegistrosExcluidos += (sender, e) => FiltroHelper.SetDataSource(Editor.ExcedenteBiz.Busca());

			radarCommandList.Grid = excedentesGrid;

			// The designer leaves every menu item without a command. The shared Radar commands are
			// bound here at runtime, which is what makes these items act.
			radarCommandList.SetCommand(arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
			radarCommandList.SetCommand(arquivoFecharEmpresaMenuItem, radarCommandList.FechaEmpresaCommand);
			radarCommandList.SetCommand(exibirAtualizarMenuItem, radarCommandList.AtualizarCommand);
			radarCommandList.SetCommand(acaoLabel, radarCommandList.AlteracaoConsultaCommand);
			radarCommandList.SetCommand(editarIncluirMenuItem, radarCommandList.IncluirCommand);
			radarCommandList.SetCommand(editarExcluirMenuItem, radarCommandList.ExcluirCommand);
			radarCommandList.SetCommand(exibirBarraStatusMenuItem, radarCommandList.ExibirBarraStatusCommand);
			radarCommandList.SetCommand(arquivoImprimirMenuItem, radarCommandList.ImprimirCommand);
			radarCommandList.SetCommand(editarLimparMenuItem, radarCommandList.LimparCommand);
			radarCommandList.SetCommand(ajudaSobreMenuItem, radarCommandList.SobreCommand);
			radarCommandList.SetCommand(ajudaAjudaRadarMenuItem, radarCommandList.AjudaDoRadarCommand);
			radarCommandList.SetCommand(ajudaConteudoIndiceMenuItem, radarCommandList.ConteudoEIndiceCommand);
			radarCommandList.SetCommand(exibirBarraFerramentasMenuItem, radarCommandList.ExibirBarraFerramentasCommand);
			radarCommandList.SetCommand(arquivoSairMenuItem, radarCommandList.SairCommand);
			radarCommandList.SetCommand(exibirFiltroMenuItem, radarCommandList.FiltroCommand);
			radarCommandList.SetCommand(editarCopiarMenuItem, radarCommandList.CopiarCommand);
			radarCommandList.SetCommand(editarColarMenuItem, radarCommandList.ColarCommand);
			radarCommandList.SetCommand(editarRecortarMenuItem, radarCommandList.RecortarCommand);

		    ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;

			radarToolBar.SobreToolBarButton.Visible = false;
			radarToolBar.LocalizarToolBarButton.Visible = false;
            radarToolBar.ImprimirToolBarButton.Visible = false;

            formValidator.Modulo = Modulo.PontoEletronico;
            incidenciasExcedenteUserControl.SetFormValidator(formValidator);

			// This event drives all data loading; see OnInicializouEmpresa.
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		}

        /// <summary>
        /// Shared by the Cancel button and the Sair menu item. It ends the whole application, not
        /// just this form.
        /// </summary>
        private void OnSair(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Only the first record gets the interval list, the incidences and the code. The code
		/// comes from novoCodigoTextBox: during inclusion it mirrors codigoTextBox, and during
		/// alteration it holds the renumbered code.
		/// </summary>
		private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
		{
			formDataBinder.Recupera(e.Registros);

			var excedente = e.Registros[0].Editado as Excedente;
			if (excedente != null)
			{
				excedente.SetIntervalosRegra(intervalosUserControl.GetIntervalos());
				excedente.IncidenciasExcedente = incidenciasExcedenteUserControl.GetIncidencia();
				excedente.Codigo = ushort.Parse(novoCodigoTextBox.Text);
			}
		}

		private void OnMostraRegistros(object sender, RegistroEventArgs e)
		{
			formDataBinder.Mostra(e.Registros);
			
			// Reads Inicial, the record as loaded, rather than Editado.
			var excedente = e.Registros[0].Inicial as Excedente;
			if (excedente != null)
			{
				intervalosUserControl.SetIntervalos(excedente.IntervalosRegra);
				incidenciasExcedenteUserControl.SetIncidencias(excedente.IncidenciasExcedente);

				// In inclusion the new-code box is locked because it only mirrors codigoTextBox,
				// and the grid selection is cleared because no row is being edited. A blank code
				// or "0" gets a suggested one.
				if (Editor.EmInclusao)
				{
					novoCodigoTextBox.Enabled = false;
					excedentesGrid.Selections.Clear();

					if (codigoTextBox.Text == "0" || codigoTextBox.Text == "")
					{
						this.SugereNovoCodigo();
					}
				}
				else
				{
					// In alteration the new-code box is the only place the code can be changed.
					novoCodigoTextBox.Enabled = true;
				}
			}
		}

		private void OnRegistrosGravados(object sender, RegistroEventArgs e)
		{
			Excedente excedenteGravado = (Excedente) e.Registros[0].Editado;
			// Matches on Id, so a renumbered rule replaces its old entry in the filter list
			// instead of being added twice.
			FiltroHelper.AtualizaRegistros(x => x.Id, excedenteGravado);
			this.SugereNovoCodigo();
		}

		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			// The filter must exist before the next line uses FiltroHelper.
			this.CriaFiltro(e);
            FiltroHelper.SetDataSource((Editor.DataSource as IEnumerable).OfType<Excedente>());
            FiltroHelper.FiltrarCampos();
            excedentesGrid.Reload();
            Editor.OnInclusao();
		}

		private void SugereNovoCodigo()
		{
			// Fills both boxes. Setting codigoTextBox also fires codigoTextBox_TextChanged, which
			// copies the same text into novoCodigoTextBox again.
			codigoTextBox.Text = novoCodigoTextBox.Text = Editor.ExcedenteBiz.SugereNovoCodigo().ToString();		
            SetFocusInPrimeiroControle();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The checks short-circuit in this order. ValidaNovoCodigo throws on a duplicate code
			// rather than returning false.
			if (formValidator.IsValid && ValidaNovoCodigo() && ValidaIntervalos())
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					// Recupera must run before ValidaIncidencia, which reads the edited record
					// that this call fills in.
					Editor.Recupera();
                    // An alteration is saved only when ConsisteAlteracao(false) agrees. An
                    // inclusion skips that check.
                    if(this.ValidaIncidencia())
					    if(Editor.EmInclusao || Editor.ConsisteAlteracao(false))
					    {
                            Editor.Grava();
                            Editor.OnInclusao();
					    }
				}
				finally
				{
					// Restores the cursor even when saving throws.
					Cursor = Cursors.Arrow;
				}
			}
		}

		private void exibirConfigurarListaMenuItem_Select(object sender, EventArgs e)
		{
			// The submenu is rebuilt on each selection from the grid's current settings. The empty
			// placeholder from the designer only exists so that the item opens as a submenu and
			// Select fires.
			exibirConfigurarListaMenuItem.MenuItems.Clear();
			excedentesGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);

			radarCommandList.SetCommandsGrid(exibirConfigurarListaMenuItem.MenuItems);
		}
		
		private void codigoTextBox_Leave(object sender, EventArgs e)
		{
			// Typing the code of an existing rule switches the editor to that rule. An unknown
			// code, or text that is no code, stays as a new entry.
			ushort codigo;
			// TryParse fails on empty text, on non-digits and on values above 65535.
			if(!ushort.TryParse(codigoTextBox.Text, out codigo))
			{
				return;
			}

			var excedente = Editor.ExcedenteBiz.Existe(codigo);
			if (excedente == null)
			{
				return;
			}

			Editor.EditaRegistros(excedente);
		}

		private void CriaFiltro(EmpresaEventArgs e)
		{
            // Rebuilding happens only when the company changes. Reopening the same company keeps
            // the existing filter and its form.
            if (FiltroHelper != null && FiltroHelper.EmpresaAtual.Empresa == e.Empresa.Empresa) return;
                
            FiltroHelper = new FiltroHelper<Excedente>("FiltroExcedentes", e.Empresa);
            FiltroHelper.OnFiltrar += FiltroHelper_OnFiltrar;
            // Limits the situation picker to situations of the EhHoraExtra type.
            var filtroSituacao = new SituacaoFiltro();
            filtroSituacao.AdicionaTipoSituacao(TipoSituacao.EhHoraExtra);

            FiltroHelper.AdicionaCampo(x => x.Codigo).ComDescricao("Código: ").ParaFiltragem(TipoFiltro.Numerico).ComControl("vlr_cod").NumericTextBox<ushort>();
            FiltroHelper.AdicionaCampo(x => x.Descricao).ComDescricao("Descrição: ").ParaFiltragem(TipoFiltro.String).ComControl("vlr_desc").WKTextBox();
            FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ComDescricao("Excedente: ").ParaFiltragem(TipoFiltro.Lista).ComControl("vlr_tipo")
                        .BaseEnumComboBox<TipoExcedente>();
		    // Several of these fields name TipoExcedente only as a placeholder property. Their
		    // FiltroCustom handler decides which records match.
		    FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ComDescricao("Dias: ").ParaFiltragem(TipoFiltro.Lista).FiltroCustom(OnFiltrarTipoDias).ComControl("vlr_Dias")
                        .CheckableTextBox<TipoDiaEscala>();
		    FiltroHelper.AdicionaCampo(x => x.InicioVigencia).ParaFiltragem(TipoFiltro.Numerico).ComDescricao("Vigência: ").FiltroCustom(OnFiltrarVigencia).ComControl("excedente_vig").CompetenciaTextBox();
		    FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ComDescricao("Situação: ").FiltroCustom(OnFiltrarSituacoes).ComControl("excedente_intervalos").F4TextBoxSelecaoMultipla<Situacao, SituacaoTextBoxSelecaoMultipla>(x => x.Id)
                        .SetaPropriedadeControl<SituacaoTextBoxSelecaoMultipla, SituacaoFiltro>(x => x.Filtro, filtroSituacao);

            FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ParaFiltragem(TipoFiltro.Lista).ComDescricao("Filial: ").FiltroCustom(OnFiltrarFiliais)
                        .ComControl("excedente_fil").F4TextBoxSelecaoMultipla<Filial, FilialTextBoxSelecaoMultipla>(x => x.Id);

		    FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ParaFiltragem(TipoFiltro.Lista).ComDescricao("Sindicato: ").FiltroCustom(OnFiltrarSindicatos)
		                .ComControl("excedente_sind").F4TextBoxSelecaoMultipla<SindicatoBase, SindicatoTextBoxSelecaoMultipla>(x => x.Id);

		    FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ParaFiltragem(TipoFiltro.Lista).ComDescricao("Departamento: ").FiltroCustom(OnFiltrarDepartamentos)
		                .ComControl("excedente_dep").F4TextBoxSelecaoMultipla<Departamento, DepartamentoTextBoxSelecaoMultipla>(x => x.Id);

		    FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ParaFiltragem(TipoFiltro.Lista).ComDescricao("Centro de Custo: ").FiltroCustom(OnFiltrarCC)
		                .ComControl("excedente_cc").F4TextBoxSelecaoMultipla<CentroCusto, CentroCustoTextBoxSelecaoMultipla>(x => x.Id);

		    FiltroHelper.AdicionaCampo(x => x.TipoExcedente).ParaFiltragem(TipoFiltro.Lista).ComDescricao(String.Format("{0}: ", Funcionario.DescricaoTelaUpper))
                        .FiltroCustom(OnFiltrarEmpregados).ComControl("excedente_emp").F4TextBoxSelecaoMultipla<FuncionarioSimplificado, FuncionarioTextBoxSelecaoMultipla>(x => x.Id);

			// Built once per company and handed out by GetFiltroForm.
			filtroForm = FiltroHelper.MontarForm("Filtro de Horas Extras Diferenciadas", RadarInstalacao.DiretorioAjuda, String.Format("{0}.ContextHelp", RadarInstance.Modulo), TamanhoTelaFiltro.Grande);
		}

        IEnumerable<Excedente> OnFiltrarVigencia(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            // The range runs from the first chosen month's start to the last chosen month's end.
            // For months A and B, a rule is kept when its validity overlaps any part of A through
            // B. First and Last throw when no Competencia value is present.
            var dataIni = args.CampoFiltro.Valores.OfType<Competencia>().First().DataInicial;
            var dataFim = args.CampoFiltro.Valores.OfType<Competencia>().Last().DataFinal;
            return args.ListaFiltrada.Where(excedente => DateTimeHelper.TemInterseccaoPeriodo(excedente.InicioVigencia.DataInicial, excedente.GetDataTerminoVigencia(), dataIni, dataFim)).ToList();
        }

        /// <summary>
        /// A rule passes when at least one of its days is among the chosen days.
        /// </summary>
        private static IEnumerable<Excedente> OnFiltrarTipoDias(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var dias = args.CampoFiltro.Valores.OfType<TipoDiaEscala>();
            return args.ListaFiltrada.Where(excedente => excedente.Dias.Any(dias.Contains));
        }

        /// <summary>
        /// This handler and the sindicato, departamento, centro de custo and empregado handlers
        /// below share one shape. A rule passes when any employee in its Funcionarios keys has the
        /// chosen attribute.
        /// </summary>
        private static IEnumerable<Excedente> OnFiltrarFiliais(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var filiais = args.CampoFiltro.Valores.OfType<Filial>().Select(x => x.Id);
            return args.ListaFiltrada.Where(excedente => excedente.Funcionarios.Keys.Any(func => filiais.Contains(func.Filial)));
        }

        private static IEnumerable<Excedente> OnFiltrarSituacoes(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var situacoes = args.CampoFiltro.Valores.OfType<Situacao>().Select(x => x.Id);
            // Situations are matched on the rule's intervals, not on its employees.
            return args.ListaFiltrada.Where(excedente => excedente.Intervalos.Any(intervalo => situacoes.Contains(intervalo.IdSituacao)));
        }

        private static IEnumerable<Excedente> OnFiltrarSindicatos(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var sindicatos = args.CampoFiltro.Valores.OfType<SindicatoBase>().Select(x => x.Id);
            return args.ListaFiltrada.Where(excedente => excedente.Funcionarios.Keys.Any(func => sindicatos.Contains(func.Sindicato)));
        }

        private static IEnumerable<Excedente> OnFiltrarDepartamentos(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var departamentos = args.CampoFiltro.Valores.OfType<Departamento>().Select(x => x.Id);
            return args.ListaFiltrada.Where(excedente => excedente.Funcionarios.Keys.Any(func => departamentos.Contains(func.Departamento)));
        }

        private static IEnumerable<Excedente> OnFiltrarCC(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var centrosCusto = args.CampoFiltro.Valores.OfType<CentroCusto>().Select(x => x.Id);
            return args.ListaFiltrada.Where(excedente => excedente.Funcionarios.Keys.Any(func => centrosCusto.Contains(func.CentroCusto)));
        }

        private static IEnumerable<Excedente> OnFiltrarEmpregados(object sender, OnFiltrarCustomEventArgs<Excedente> args)
        {
            var empregados = args.CampoFiltro.Valores.OfType<FuncionarioSimplificado>().Select(x => x.Id);
            return args.ListaFiltrada.Where(excedente => excedente.Funcionarios.Keys.Any(func => empregados.Contains(func.Id)));
        }

	    private void FiltroHelper_OnFiltrar(object sender, OnFiltrarEventArgs<Excedente> args)
		{
			// BeginUpdate and EndUpdate bracket the swap so the grid repaints once. The editor
			// gets a new ArrayList of the filtered records.
			excedentesGrid.GridControl.BeginUpdate();
            Editor.SetDataSource(new ArrayList(args.ListaFiltrada.ToArray()));
            // The status bar's filter indicator is on only when at least one field holds a value.
            Editor.StatusBar.ExibirFiltro = args.CamposFiltrados.Any();
            excedentesGrid.Reload();
			excedentesGrid.GridControl.EndUpdate();            
            Editor.OnInclusao();
		}

        public override Form GetFiltroForm()
        {
            return filtroForm;
        }

        private Form filtroForm;

		private bool ValidaNovoCodigo()
		{
			// In inclusion the code is in codigoTextBox; in alteration it is in novoCodigoTextBox.
			// A match on the rule's own Id is accepted. For example, editing Id 5 with code 10
			// passes when 10 is kept, but throws when the code is changed to one held by Id 7.
			var excedente = (Excedente)Editor.Selecionados[0].Inicial;
			var textBox = Editor.EmInclusao ? codigoTextBox : novoCodigoTextBox;
			Excedente excedenteComCodigo = Editor.ExcedenteBiz.Existe(ushort.Parse(textBox.Text));
			if ((excedenteComCodigo != null) && excedenteComCodigo.Id != excedente.Id)
			{
				textBox.Focus();
				throw new WKConsistenciaException(string.Format("O código \"{0}\" já está sendo utilizado", textBox.Text));	
			}
			return true;
		}

		private void codigoTextBox_TextChanged(object sender, EventArgs e)
		{
			novoCodigoTextBox.Text = codigoTextBox.Text;
		}
		
		private void codigocustomValidator_CustomValidation(object sender, CustomValidationEventArgs e)
		{
			// Checks the same box that ValidaNovoCodigo checks.
			WKTextBox textBox = Editor.EmInclusao ? codigoTextBox : novoCodigoTextBox;
			
			ushort valor;
			// A failed parse leaves valor at 0, so empty, non-numeric, out-of-range and "0" text
			// are all rejected below.
			ushort.TryParse(textBox.Text, out valor);
			
			if(valor == 0)
			{
				e.ErrorMessage = "Código deve ser informado.";
				e.IsValid = false;
			}
		}

		private bool ValidaIntervalos()
		{
			// Only an empty interval list is rejected here. The content of each interval is not
			// checked.
			if(!intervalosUserControl.GetIntervalos().Any())
			{
				MessageBox("Ao menos um intervalo de apuração deve ser informado.");
				intervalosUserControl.FocusPrimeiroControle();
				return false;
			}
			return true;
		}

		private void terminoVigenciaCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e)
		{
			// MesAno.MinValue means no end month, which always passes. An end month equal to the
			// start month passes too, because the comparison is strict.
			if (terminoVigenciaTextBox.MesAno != MesAno.MinValue && terminoVigenciaTextBox.MesAno < inicioVigenciaTextBox.MesAno)
			{
				e.IsValid = false;
				e.ErrorMessage = string.Format("O término da vigência deve ser posterior a {0}.", inicioVigenciaTextBox.MesAno);
			}
		}

        /// <summary>
        /// Reads Editado, so it must run after Editor.Recupera has copied the controls into the
        /// record, as okButton_Click does.
        /// </summary>
        private bool ValidaIncidencia()
        {
            var excedenteEmEdicao = (Excedente)Editor.Selecionados[0].Editado;
            // Rejects the record when any other rule shares its validity, has a day in common and
            // has overlapping incidences. All three conditions must hold together. Its own Id is
            // excluded so that editing a rule doesn't compare it with itself. Every stored rule is
            // checked, also those the filter hides.
            if(
                Editor.ExcedenteBiz.Busca().Where(x => x.Id != excedenteEmEdicao.Id)
                    .Any(x => x.VigenciasSeIntersectam(excedenteEmEdicao) &&
                        x.TemDiasEmComum(excedenteEmEdicao) &&
                        x.IncidenciasExcedente.IncidenciasSeSobrepoem(excedenteEmEdicao.IncidenciasExcedente)))
            {
                MessageBox("Não podem existir mais de uma Hora Extra diferenciada incidindo para o mesmo empregado.");
                return false;
            }
            return true;
        }

		private void importarCommand_CommandExecute(object sender, EventArgs e)
		{
			var radarImportacaoForm = new RadarImportacaoForm { Funcao = "ExcedenteImp", Modulo = Modulo.PontoEletronico, Controle = this, Text = "Importação de Horas Extras Diferenciadas" };
			radarImportacaoForm.ShowDialog(FindForm());

			// Refreshes the whole application only when the import actually brought in records.
			if (radarImportacaoForm.ImportouRegistros)
			{
				RadarWinApp.Current.Atualiza();
			}
		}

		private void exportarCommand_CommandExecute(object sender, EventArgs e)
		{
			// Exports only the rules that currently pass the filter, identified by Id.
			var radarExportacaoForm = new RadarExportacaoForm
			                          	{
			                          		Modulo = Modulo.PontoEletronico,
			                          		Funcao = "ExcedenteExp",
			                          		Controle = this,
			                          		Text = "Exportação de Horas Extras Diferenciadas",
			                          		Filtro = new ExcedenteFiltro(GetIdsFiltrados())
			                          	};
			radarExportacaoForm.ShowDialog(FindForm());
		}

        private IEnumerable<ushort> GetIdsFiltrados()
        {
            // Runs the filter again and keeps only the Ids of the matching rules.
            return FiltroHelper.FiltrarCampos().Select(x => x.Id);
        }

		private void excedentesGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
		{
			var excedente = e.DataSource as Excedente;
			if(excedente == null)
			{
				return;
			}

			// The Dias column has no MappingName, so its text is always set here.
			if(e.Column == diasGridColumn)
			{
				e.Style.Text = GetDescricaoColunaEnum(excedente.Dias);
			}
		}

		private string GetDescricaoColunaEnum(IEnumerable<TipoDiaEscala> listaDias)
		{
			if (listaDias.Count() == 1)
            {
				return EnumHelper.GetDescricao(listaDias.First());    
            }
			else if (listaDias.Count() == 8)
            {
				return "Todos";
            }
			else if (listaDias.Count() <= 1)
			{
				return "Nenhum";
			}
			else
			{
				return "Vários";
			}
		}
	}

}
