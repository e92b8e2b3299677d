/*
 * Edits REP records (code, description, manufacturing number, branch, integration type, IP and
 * port) through a RepRegistroEditor, with a grid listing the records above a data panel. The
 * editor raises MostraRegistros to push a record into the controls and RecuperaRegistros to pull
 * the control values back into the Rep. Handlers that need current screen values call
 * Editor.Recupera first and then read Editor.Selecionados[0]. The integration type decides which
 * extra panel appears: a Trilobit control inside the integration group box, or a Digicon control
 * below it. The OK button saves only when every validator passes, then returns the editor to
 * inclusion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Ponto;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Biz.IntegRep;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Ponto.Windows;
using WK.Radar.Windows;
using WK.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;
using Syncfusion.Windows.Forms.Grid;


namespace PNRep
{
	internal sealed partial class MainForm : RadarDataForm {


		public MainForm() {
			// The editor must exist before WKInitializeForm, which reads it through the Editor
			// property to wire the status bar, the grid and the editor events.
			base.Editor = new RepRegistroEditor();

			InitializeComponent();
			WKInitializeForm();
		}

		/// <summary>
		/// The form is usable only if the current company grants ModuloPonto access with
		/// TipoPermissaoPonto.PontoCartaoRep.
		/// </summary>
		public override bool PossuiPermissao() {
			return RadarPermissao.PossuiPermissao(RadarInstance.EmpresaAtual, new PermissaoAcesso(Modulo.ModuloPonto, TipoPermissaoPonto.PontoCartaoRep));
		}


		# region Métodos Privados


		private void WKInitializeForm() {
			radarToolBar.FiltroToolBarButton.Visible = false;
			radarToolBar.ExcluirToolBarButton.Visible = false;

			// Propriedades dos Editores
			Editor.StatusBar = radarStatusBar;
			wkGrid.Editor = Editor;

			// Eventos do Editor
			Editor.MostraRegistros += OnMostraRegistros;
			Editor.RecuperaRegistros += OnRecuperaRegistros;
			Editor.RegistrosGravados += OnRegistrosGravados;
			// The Digicon control is created once in a readonly field, so this subscription
			// survives when MostraCamposIntegracao removes the control from dataPanel and adds it
			// back.
			repDigiconUserControl.OnVerificarLeitores += OnVerificaLeitores;
			
			// Comandos
			radarCommandList.Grid = wkGrid;
			radarCommandList.SetCommand(arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
			radarCommandList.SetCommand(arquivoFecharEmpresaMenuItem, radarCommandList.FechaEmpresaCommand);
			radarCommandList.SetCommand(exibirAtualizarMenuItem, radarCommandList.AtualizarCommand);
			radarCommandList.SetCommand(acaoLabel, radarCommandList.AlteracaoConsultaCommand);
			radarCommandList.SetCommand(editarIncluirMenuItem, radarCommandList.IncluirCommand);
			radarCommandList.SetCommand(exibirBarraStatusMenuItem, radarCommandList.ExibirBarraStatusCommand);
			radarCommandList.SetCommand(editarLimparMenuItem, radarCommandList.LimparCommand);
			radarCommandList.SetCommand(ajudaSobreMenuItem, radarCommandList.SobreCommand);
			radarCommandList.SetCommand(ajudaAjudaRadarMenuItem, radarCommandList.AjudaDoRadarCommand);
			radarCommandList.SetCommand(ajudaConteudoIndiceMenuItem, radarCommandList.ConteudoEIndiceCommand);
			radarCommandList.SetCommand(exibirBarraFerramentasMenuItem, radarCommandList.ExibirBarraFerramentasCommand);
			radarCommandList.SetCommand(arquivoSairMenuItem, radarCommandList.SairCommand);
			radarCommandList.SetCommand(editarCopiarMenuItem, radarCommandList.CopiarCommand);
			radarCommandList.SetCommand(editarColarMenuItem, radarCommandList.ColarCommand);
			radarCommandList.SetCommand(editarRecortarMenuItem, radarCommandList.RecortarCommand);
			ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;

			// Propriedades controles
			radarToolBar.SobreToolBarButton.Visible = false;
			radarToolBar.LocalizarToolBarButton.Visible = false;
			radarToolBar.ImprimirToolBarButton.Visible = false;
			radarToolBar.AcoesSeparatorToolBarButton.Visible = false;

			// Each time a company is initialized, the editor restarts in inclusion mode.
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		}

		/// <summary>
		/// Copies the screen into the Rep, asks GerenciadorReps for the available readers, and
		/// stores them as InfoAdicionalDigicon, which LeitoresCustomValidator requires before a
		/// Digicon REP can be saved.
		/// </summary>
		private void OnVerificaLeitores(object sender, EventArgs e) {
			Editor.Recupera();
			var ocorrencias = new OcorrenciaCollection();
			var rep = (Rep)Editor.Selecionados[0].Editado;
			
			try {
				Cursor = Cursors.WaitCursor;
				using (var gerenciador = new GerenciadorReps(RadarInstance.EmpresaAtual)) {
					rep.InfoAdicional = new InfoAdicionalDigicon(gerenciador.GetLeitoresDisponiveis(rep));
				}
				MessageBox("Leitores disponíveis coletados com sucesso.", MessageBoxIcon.Information);

			}
			catch (Exception ex) {
				ocorrencias.Add(new OcorrenciaException("Não foi possível coletar os leitores disponíveis.", ex.Message, ex));
			}
			finally {
				Cursor = Cursors.Default;
			}
			// Failures are shown only after the finally block, so the wait cursor is gone before
			// the dialog opens.
			if (ocorrencias.Count > 0) {
				ShowOcorrencias(ocorrencias);
			}

		}

		/// <summary>
		/// Used by both the Cancel button and Arquivo &gt; Sair; the Cancel button has
		/// CausesValidation off, so leaving does not run the validators.
		/// </summary>
		private void OnSair(object sender, EventArgs e) {
			System.Windows.Forms.Application.Exit();
		}

		private void OnRegistrosGravados(object sender, RegistroEventArgs e) {
			SugereNovoCodigo();
		}

		/// <summary>
		/// After the bound fields are copied, this fills in what has no binding. Because the
		/// Digicon branch leaves InfoAdicional untouched, readers collected earlier survive
		/// repeated Recupera calls.
		/// </summary>
		private void OnRecuperaRegistros(object sender, RegistroEventArgs e) {
			formDataBinder.Recupera(e.Registros);
			var rep = (Rep)e.Registros[0].Editado;

			if (rep.TipoIntegracao == TipoIntegracaoRep.Trilobit) {
				rep.InfoAdicional = new InfoAdicionalTrilobit(repTrilobitUserControl.Senha);
			}

			if (rep.TipoIntegracao == TipoIntegracaoRep.Digicon) {
				rep.TipoValidacao = repDigiconUserControl.TipoValidacaoRep;
			}

			// The manufacturing number text box has an empty bind property, so its value is stored
			// here.
			rep.NumeroFabricacao = numeroFabricacaoTextBox.Text.ParaUlong();
		}

		private void OnMostraRegistros(object sender, RegistroEventArgs e) {
			// Both bindings are restored here because okButton_Click blanks one of them before
			// saving.
			formDataBinder.SetBindProperty(codigoTextBox, "Codigo");
			formDataBinder.SetBindProperty(novoCodigoTextBox, "Codigo");
			formDataBinder.Mostra(e.Registros);
			var rep = (Rep)e.Registros[0].Editado;
			// Pads to 17 digits to match the 17-character mask, e.g. 12345 becomes
			// "00000000000012345".
			numeroFabricacaoTextBox.Text = string.Format("{0:00000000000000000}", rep.NumeroFabricacao);

			// Only one code box is editable at a time. When novoCodigoTextBox is disabled,
			// novoCodigoCustomValidator treats it as valid.
			codigoTextBox.Enabled = Editor.EmInclusao;
			novoCodigoTextBox.Enabled = !Editor.EmInclusao;

			// For Trilobit records, InfoAdicional is expected to hold an InfoAdicionalTrilobit.
			if (rep.TipoIntegracao == TipoIntegracaoRep.Trilobit) {
				repTrilobitUserControl.Senha = ((InfoAdicionalTrilobit)rep.InfoAdicional).Senha;
			}

			repDigiconUserControl.TipoValidacaoRep = rep.TipoValidacao;

			MostraCamposIntegracao(rep.TipoIntegracao);

			// Inclusão
			if (Editor.EmInclusao) {
				// Evita seleção do registro no grid
				wkGrid.Selections.Clear();

				// Suggests a code only when the field is empty or "0", so a code the user already
				// typed is kept.
				if (codigoTextBox.Text == "0" || codigoTextBox.Text == "") {
					SugereNovoCodigo();
				}

				SetFocusInPrimeiroControle();
			}
		}

		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e) {
			Editor.OnInclusao();
		}

		private void okButton_Click(object sender, EventArgs e) {
			if (formValidator.IsValid) {
				Cursor = Cursors.WaitCursor;
				try {
					// Se for inclusão, a gravação irá falhar se o código digitado for o mesmo que o atual
					if (Editor.EmInclusao) {
						// In inclusion the code comes from codigoTextBox; when editing it comes
						// from novoCodigoTextBox. Blanking the other binding lets only one box
						// feed Codigo.
						formDataBinder.SetBindProperty(novoCodigoTextBox, "");
					}
					else {
						formDataBinder.SetBindProperty(codigoTextBox, "");
					}

					// Screen values must reach the Rep before Grava. If Grava throws, OnInclusao
					// is skipped and the finally block still resets the cursor.
					Editor.Recupera();
					Editor.Grava();
					Editor.OnInclusao();
				}
				finally {
					Cursor = Cursors.Arrow;
				}
			}
		}

		/// <summary>
		/// The submenu is rebuilt each time it opens. Clearing it first drops the designer
		/// placeholder and keeps the grid items from piling up.
		/// </summary>
		private void exibirConfigurarListaMenuItem_Select(object sender, EventArgs e) {
			// Remove o itens do menu de configuração
			exibirConfigurarListaMenuItem.MenuItems.Clear();
			wkGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);
			radarCommandList.SetCommandsGrid(exibirConfigurarListaMenuItem.MenuItems);
		}

		/// <summary>
		/// Writes only to codigoTextBox; it is called after a save and on inclusion with an empty
		/// or zero code.
		/// </summary>
		private void SugereNovoCodigo() {
			// Sugere código
			codigoTextBox.Text = Editor.RepBiz.SugereNovoCodigo().ToString();
		}

		private void MostraCamposIntegracao(TipoIntegracaoRep tipoIntegracao) {
			// The group box is shown and enabled for every type except Nenhum.
			integracaoGroupBox.Enabled = integracaoGroupBox.Visible = (tipoIntegracao != TipoIntegracaoRep.Nenhum);

			switch (tipoIntegracao) {
				case TipoIntegracaoRep.Digicon:
					// If the Digicon control is already on the panel, nothing is repositioned.
					// Otherwise it goes just below the group box: Y = 163 + 135 = 298 with the
					// designer sizes, matching the group's width.
					if (dataPanel.Controls.Contains(repDigiconUserControl)) {
						return;
					}
					integracaoGroupBox.Controls.Remove(repTrilobitUserControl);
					repDigiconUserControl.Location = new System.Drawing.Point(12, integracaoGroupBox.Location.Y + integracaoGroupBox.Height);
					repDigiconUserControl.Width = integracaoGroupBox.Width;
					repDigiconUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					repDigiconUserControl.TabIndex = 15;
					dataPanel.Controls.Add(repDigiconUserControl);
					break;
				case TipoIntegracaoRep.Trilobit:
					// The Trilobit control sits under the Porta label at (6+3, 48+20) = (9, 68),
					// above the test button at Y 103. Tab index 4 falls between the port box (3)
					// and the button (6).
					if (integracaoGroupBox.Controls.Contains(repTrilobitUserControl)) {
						return;
					}
					dataPanel.Controls.Remove(repDigiconUserControl);
					repTrilobitUserControl.Location = new System.Drawing.Point(portaLabel.Location.X + 3, portaLabel.Location.Y + 20);
					repTrilobitUserControl.TabIndex = 4;
					integracaoGroupBox.Controls.Add(repTrilobitUserControl);
					break;
				// For Nenhum, both extra controls are taken off the form.
				default:
					integracaoGroupBox.Controls.Remove(repTrilobitUserControl);
					dataPanel.Controls.Remove(repDigiconUserControl);
					break;
			}
		}


		private void codigoTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Se for um código já cadastrado, perde o foco e deixa o usuário modificar os dados
			if (Editor.EmInclusao && codigoTextBox.Enabled) {
				// Only a parsed id above 0 is looked up. If the code exists, the editor switches
				// to editing that record instead of including a duplicate.
				uint id = codigoTextBox.Text.ParaUint();

				if (id > 0) {
					var rep = Editor.RepBiz.Existe(id);
					if (rep != null) {
						Editor.EditaRegistros(new object[] { rep }, true);
					}
				}
			}
		}

		private void novoCodigoCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e) {
			if (novoCodigoTextBox.Text == "") {
				e.ErrorMessage = "Campo \"Novo Código\" deve ser informado.";
				e.IsValid = false;
			}
			else {
				try {
					// Parse failures land in the catch, including text that is not a number or a
					// value above 65535.
					ushort novoCodigo = ushort.Parse(novoCodigoTextBox.Text);

					if (novoCodigo != 0) {
						e.ErrorMessage = "Este código de REP já existe.";
						// Keeping the record's current code is allowed, even though that code
						// already exists.
						e.IsValid = Editor.RepBiz.Existe(novoCodigo) == null || novoCodigoTextBox.Text == codigoTextBox.Text;
					}
					else {
						e.ErrorMessage = "Campo \"Novo Código\" não pode ser 0 (zero).";
						e.IsValid = false;
					}
				}
				catch {
					e.IsValid = false;
					e.ErrorMessage = "Campo \"Novo Código\" possui um valor que excede o tamanho permitido.";
				}
			}
			// When the box is disabled (in inclusion), the result is always valid, overriding
			// every branch above.
			e.IsValid |= !novoCodigoTextBox.Enabled;
		}

		private void numeroFabricacaoCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e) {
			// A manufacturing number that converts to 0 is rejected.
			e.IsValid = numeroFabricacaoTextBox.Text.ParaUlong() != 0;
		}

		private void wkGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e) {
			var rep = (Rep)e.DataSource;

			if (rep != null) {
				// This column has no MappingName, so its text is built here with the same 17-digit
				// padding as the text box.
				if (e.Column.Equals(numeroFabricacaoGridColumn)) {
					e.Style.Text = string.Format("{0:00000000000000000}", rep.NumeroFabricacao);
				}
			}
		}

		private void tipoIntegracaoRepComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			// Changing the type shows or hides the integration panels at once, before anything is
			// saved.
			MostraCamposIntegracao(tipoIntegracaoRepComboBox.TipoIntegracaoSelecionado);
		}

		private void testarComunicacaoButton_Click(object sender, EventArgs e) {
			// Recupera lets the test use the IP and port on screen, even if not yet saved. A null
			// result from TestarComunicacao means success.
			Editor.Recupera();
			var rep = (Rep)Editor.Selecionados[0].Editado;

			using (var gerenciador = new GerenciadorReps()) {
				OcorrenciaException ocorrenciaTeste;
				
				Cursor = Cursors.WaitCursor;
				try {
					ocorrenciaTeste = gerenciador.TestarComunicacao(rep);
				}
				finally {
					Cursor = Cursors.Default;
				}

				if (ocorrenciaTeste == null) {
					MessageBox("Teste de comunicação realizado com sucesso.", MessageBoxIcon.Information);
				}
				else {
					ShowOcorrencias(new OcorrenciaCollection(new OcorrenciaException[] { ocorrenciaTeste }));
				}

			}

		}

		private void ShowOcorrencias(OcorrenciaCollection ocorrencias) {
			// The two columns show each occurrence's Message and DetalheMessage properties.
			WKGridColumn[] colunas = new WKGridColumn[] { 
				new WKGridColumn("Descrição", 280, "Message"), 
				new WKGridColumn("Detalhe", 150, "DetalheMessage") 
			};

			OcorrenciaForm.MostraOcorrencias(ocorrencias, new WKGridColumnCollection(colunas), this);
		}

		/// <summary>
		/// Attached to okButton, so it runs with the other validators on save; every non-Digicon
		/// type passes.
		/// </summary>
		private void LeitoresCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e) {
			Editor.Recupera();
			var rep = (Rep)Editor.Selecionados[0].Editado;

			if (rep.TipoIntegracao != TipoIntegracaoRep.Digicon) {
				e.IsValid = true;
				return;
			}
			// Digicon devices need their readers in InfoAdicional, which are set only by collecting
			// them (OnVerificaLeitores); a Trilobit password kept there is not enough.
			e.IsValid = rep.InfoAdicional is InfoAdicionalDigicon;
		}

		private void IpCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e) {
			// Não valida se não tem integração com REP
			if (tipoIntegracaoRepComboBox.TipoIntegracaoSelecionado == TipoIntegracaoRep.Nenhum) {
				e.IsValid = true;
				return;
			}

			var ip = ipTextBox.Text;
			bool isValid = Regex.IsMatch(ip, @"^(\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})$");

			if (!isValid) {
				e.IsValid = false;
			}
		}

		private void PortaCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e) {
			// Starts valid so the early return for Nenhum passes. For example, 8080 stays valid
			// and 70000 fails.
			e.IsValid = true;
			// Não valida se não tem integração com REP
			if (tipoIntegracaoRepComboBox.TipoIntegracaoSelecionado == TipoIntegracaoRep.Nenhum)
				return;

			var porta = portaTextBox.Text.ParaInt();
			// A port that is empty or not a number parses to 0 and is rejected, the same as a
			// negative or out-of-range value.
			if (porta <= 0 || porta > 65535) {
				e.IsValid = false;
			}
		}

		#endregion

	}
}
