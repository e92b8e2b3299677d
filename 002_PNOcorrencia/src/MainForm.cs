/*
 * Edits point occurrences: records with a description, start and end dates, a set of employee ids,
 * a reason id and a list of time marks. The record editor raises MostraRegistros to copy a record
 * into the controls and RecuperaRegistros to copy the controls back before saving. Time marks are
 * kept in listMarcacoes, changed through item-editor events and copied into the record on
 * recovery. When a company is initialized, the form builds the employee and reason business
 * objects and hands them to the editor; the occurrence grid's cell rendering reads through them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;
using WK.Radar.Windows;
using WK.Radar;
using WK.Radar.Ponto;
using WK.Windows;
using WK;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Biz;

namespace PNOcorrencia
{
    internal sealed partial class MainForm : RadarDataForm
    {
        /// <summary>
        /// Order matters: the editor must exist before InitializeComponent and WKInitializeForm,
        /// which read it through the Editor property. TipoDadoEdicao is set last because
        /// InitializeComponent assigns it null.
        /// </summary>
        public MainForm()
        {
            base.Editor = new OcorrenciaPontoRegistroEditor();

            InitializeComponent();
            WKInitializeForm();
            marcacoesItensEditor.TipoDadoEdicao = typeof(MarcacaoOcorrencia);
        }

        #region Verificação de Inserção/Alteração de Códigos

        /// <summary>
        /// Grants access only if the current company has the point-module permission of type Ponto.
        /// </summary>
        public override bool PossuiPermissao()
        {
            return RadarPermissao.PossuiPermissao(RadarInstance.EmpresaAtual, new PermissaoAcesso(Modulo.Ponto, TipoPermissaoPonto.Ponto));
        }

        #endregion

        #region Inicialização/Controle

        /// <summary>
        /// Runs after InitializeComponent, so every control it wires already exists. It connects
        /// the status bar and grid to the editor and subscribes the show/recover handlers. It then
        /// replaces the null commands the designer gave each menu item with the command list's real
        /// commands and hides toolbar buttons this form does not use.
        /// </summary>
        private void WKInitializeForm()
        {
            radarToolBar.FiltroToolBarButton.Visible = false;
            this.Editor.StatusBar = radarStatusBar;
            this.ocorrenciasGrid.Editor = this.Editor;
            this.Editor.MostraRegistros += OnMostraRegistros;
            this.Editor.RecuperaRegistros += OnRecuperaRegistros;
            radarCommandList.Grid = ocorrenciasGrid;
            radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, radarCommandList.AbreEmpresaCommand);
            radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, radarCommandList.FechaEmpresaCommand);
            radarCommandList.SetCommand(this.exibirAtualizarMenuItem, radarCommandList.AtualizarCommand);
            radarCommandList.SetCommand(this.acaoLabel, radarCommandList.AlteracaoConsultaCommand);
            radarCommandList.SetCommand(this.editarIncluirMenuItem, radarCommandList.IncluirCommand);
            radarCommandList.SetCommand(this.editarExcluirMenuItem, radarCommandList.ExcluirCommand);
            radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, radarCommandList.ExibirBarraStatusCommand);
            radarCommandList.SetCommand(this.editarLimparMenuItem, radarCommandList.LimparCommand);
            radarCommandList.SetCommand(this.ajudaSobreMenuItem, radarCommandList.SobreCommand);
            radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, radarCommandList.AjudaDoRadarCommand);
            radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, radarCommandList.ConteudoEIndiceCommand);
            radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, radarCommandList.ExibirBarraFerramentasCommand);
            radarCommandList.SetCommand(this.arquivoSairMenuItem, radarCommandList.SairCommand);
            radarCommandList.SetCommand(this.editarCopiarMenuItem, radarCommandList.CopiarCommand);
            radarCommandList.SetCommand(this.editarColarMenuItem, radarCommandList.ColarCommand);
            radarCommandList.SetCommand(this.editarRecortarMenuItem, radarCommandList.RecortarCommand);

            this.ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;
            this.radarToolBar.SobreToolBarButton.Visible = false;
            this.radarToolBar.LocalizarToolBarButton.Visible = false;
            this.radarToolBar.ImprimirToolBarButton.Visible = false;
            this.radarToolBar.AcoesSeparatorToolBarButton.Visible = false;

            // The business objects are created only in this handler, so grid cell rendering
            // depends on this event having fired first.
            RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
            
            // Running Limpar also puts the editor back into inclusion mode.
            this.radarCommandList.LimparCommand.CommandExecute += OnLimpar;
        }

        void OnLimpar(object sender, EventArgs e)
        {
            this.Editor.OnInclusao();
        }

        private FuncionarioBiz FuncionarioBiz { get; set; }

        private HistoricoBiz HistoricoBiz { get; set; }

        /// <summary>
        /// Libera os Business e outros recursos utilizados {@link #Dispose()}.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Either business object may still be null if no company was ever initialized, hence
            // the checks.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (this.FuncionarioBiz != null)
                {
                    this.FuncionarioBiz.Dispose();
                }
                if (this.HistoricoBiz != null) 
                {
                    this.HistoricoBiz.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Sai do Programa ou Cancela.
        /// </summary>       
        private void OnSair(object sender, EventArgs e)
        {
            // Both the Sair menu item and the Cancelar button end the whole application, not just
            // this form; Cancelar skips validation because its CausesValidation is false.
            System.Windows.Forms.Application.Exit();
        }

        #region RecuperaRegistros e MostraRegistros Datasource
        /// <summary>
        /// Reads the record being edited from the first entry of e.Registros and overwrites each
        /// field from its control, including the mark list held in listMarcacoes.
        /// </summary>
        private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
        {
            OcorrenciaPonto ocorrencia = (OcorrenciaPonto)e.Registros[0].Editado;
            
            ocorrencia.Descricao = this.descricaoTextBox.Text;
            ocorrencia.DataInicio = this.dataInicioOcorrenciaTextBox.Data;
            ocorrencia.DataFim = this.dataFimOcorrenciaTextBox.Data;
            ocorrencia.IdHistorico = this.historicoTextBox.IdHistorico;
            ocorrencia.IdsFuncionarios = this.funcionarioSelecaoTextBox.Selecionados.CloneGenericList();
            ocorrencia.Marcacoes = this.listMarcacoes.CloneGenericList();
        }

        /// <summary>
        /// Fills the controls from the record, then rebuilds the mark grid from the new
        /// listMarcacoes. In inclusion mode it also clears the grid selection so no existing row
        /// looks selected, and focuses the first input.
        /// </summary>
        private void OnMostraRegistros(object sender, RegistroEventArgs e)
        {
            OcorrenciaPonto ocorrencia = (OcorrenciaPonto)e.Registros[0].Editado;

            this.descricaoTextBox.Text = ocorrencia.Descricao;
            this.dataInicioOcorrenciaTextBox.Data = ocorrencia.DataInicio;
            this.dataFimOcorrenciaTextBox.Data = ocorrencia.DataFim;
            this.historicoTextBox.IdHistorico = ocorrencia.IdHistorico;
            this.funcionarioSelecaoTextBox.Selecionados = ocorrencia.IdsFuncionarios.ToArray();
            this.listMarcacoes = ocorrencia.Marcacoes.CloneGenericList();
            OnListaMarcacoesAlterada();

            if (this.Editor.EmInclusao)
            {
                this.ocorrenciasGrid.Selections.Clear();
                SetFocusInPrimeiroControle();
            }
        }
        #endregion


        /// <summary>
        /// Limits the reason box to the default point reason group read from the current company's
        /// RH properties.
        /// </summary>
        private void SetGrupoHistoricoPadrao()
        {
            PropriedadesRH prop = BaseBiz.LePropriedadesRH(RadarInstance.EmpresaAtual);
            this.historicoTextBox.IdGrupo = prop.IdGrupoHistoricoPontoPadrao;
        }

        /// <summary>
        /// The steps run in order: reason group, release old business objects, build new ones for
        /// e.Empresa, give them to the editor, then start a fresh inclusion.
        /// </summary>
        private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
        {
            this.SetGrupoHistoricoPadrao();
            // The pair of the previous company, if any, is released before the new pair replaces it.
            this.FuncionarioBiz?.Dispose();
            this.HistoricoBiz?.Dispose();
            this.FuncionarioBiz = new FuncionarioBiz(e.Empresa);
            this.HistoricoBiz = new HistoricoBiz(e.Empresa);
            this.Editor.FuncionarioBiz = this.FuncionarioBiz;
            this.Editor.HistoricoBiz = this.HistoricoBiz;
            this.Editor.OnInclusao();
        }

        /// <summary>
        /// Proceeds only when all four required-field validators pass (employee, start, end,
        /// reason). Recupera fills the record through OnRecuperaRegistros, Grava saves it and
        /// OnInclusao starts a new one. The finally restores the cursor even if saving throws; the
        /// exception itself is not caught here.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (formValidator.IsValid)
            {
                this.Cursor = Cursors.WaitCursor;  //altera o Cursor
                try
                {
                    Editor.Recupera();
                    Editor.Grava();
                    Editor.OnInclusao();
                }
                finally
                {
                    this.Cursor = Cursors.Arrow;   //retorna o Cursor
                }
            }
        }

        /// <summary>
        /// Rebuilt every time the menu is selected: the old items (initially the empty placeholder)
        /// are cleared, the grid adds its configuration items and the command list binds commands
        /// to them.
        /// </summary>
        private void exibirConfigurarListaMenuItem_Select(object sender, EventArgs e)
        {
            exibirConfigurarListaMenuItem.MenuItems.Clear();
            ocorrenciasGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);
            radarCommandList.SetCommandsGrid(exibirConfigurarListaMenuItem.MenuItems);
        }

        /// <summary>
        /// For the employee column, a single id shows that employee's name. Any other count, zero
        /// included, shows the count and the plural label; three ids give "3 " followed by
        /// Funcionario.DescricaoTelaPlural. The reason column shows the description of the record's
        /// reason.
        /// </summary>
        private void ocorrenciasGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
        {
            OcorrenciaPonto ocorrenciaPonto = (OcorrenciaPonto)e.DataSource;

            if (e.Column.Equals(this.empregadosGridColumn))
            {
                if (ocorrenciaPonto.IdsFuncionarios.Count() == 1)
                {
                    Funcionario funcionario = this.FuncionarioBiz.Le(ocorrenciaPonto.IdsFuncionarios.First());
                    
                    e.Style.Text = funcionario.Nome;
                }
                else
                {
                    e.Style.Text = string.Format("{0} {1}", ocorrenciaPonto.IdsFuncionarios.Count(), Funcionario.DescricaoTelaPlural);
                }
            }

            if (e.Column.Equals(this.motivoGridColumn))
            {
                Historico historico = this.HistoricoBiz.Le(ocorrenciaPonto.IdHistorico);
                
                e.Style.Text = historico.Descricao;
            }
        }

        #region Marcações
        /// <summary>
        /// Working list of marks for the record on screen; replaced wholesale each time a record is
        /// shown.
        /// </summary>
        private List<MarcacaoOcorrencia> listMarcacoes = new List<MarcacaoOcorrencia>();

        /// <summary>
        /// Preparar copies the mark's hour into the text box and Ler copies it back. Confirmar adds
        /// a new mark, Editar replaces the one at e.ItemIndex. Both check the hour first, so an
        /// invalid mark leaves the list unchanged.
        /// </summary>
        private void marcacoesItensEditor_Acao(object source, ItensEditorEventArgs e)
        {
            MarcacaoOcorrencia marcacao = (MarcacaoOcorrencia)e.ObjetoEmEdicao;

            switch (e.Acao)
            {
                case TipoAcaoItensEditor.PrepararDadosParaEdicao:

                    this.marcacaoTextBox.HoraValue = marcacao.Hora;

                    break;
                case TipoAcaoItensEditor.LerDadosParaEdicao:

                    marcacao.Hora = this.marcacaoTextBox.HoraValue;

                    break;
                case TipoAcaoItensEditor.Confirmar:
                case TipoAcaoItensEditor.Editar:

                    // 23:59:59 passes; anything greater, such as 24:00:00, throws before the list
                    // is touched.
                    if (marcacao.Hora > new Hora(23, 59, 59))
                    {
                        throw new WKConsistenciaException("A hora da marcação deve ser menor ou igual a 23:59:59");
                    }

                    if (e.Acao == TipoAcaoItensEditor.Confirmar)
                    {
                        this.listMarcacoes.Add(marcacao);
                    }
                    else
                    {
                        this.listMarcacoes[e.ItemIndex] = marcacao;
                    }

                    this.OnListaMarcacoesAlterada();

                    if (e.Acao == TipoAcaoItensEditor.Confirmar)
                    {
                        // The new mark is appended at the end, so scrolling to the row at RowCount
                        // brings it into view.
                        this.marcacoesWkGrid.GridControl.ScrollCellInView(this.marcacoesWkGrid.RowCount, 1);
                    }

                    break;
                case TipoAcaoItensEditor.Excluir:

                    // A WKConsistenciaException raised while removing or refreshing is shown in a
                    // message box instead of propagating.
                    try
                    {
                        this.listMarcacoes.RemoveAt(e.ItemIndex);

                        this.OnListaMarcacoesAlterada();
                    }
                    catch (WKConsistenciaException ex)
                    {
                        ((BaseForm)this.FindForm()).MessageBox(ex.Message);
                    }

                    break;
            }
        }

        /// <summary>
        /// The grid is given a new array built from the list, not the list itself, so it only sees
        /// changes after this call; every change to listMarcacoes must be followed by it. It then
        /// resets the item editor to inclusion.
        /// </summary>
        private void OnListaMarcacoesAlterada()
        {
            this.marcacoesWkGrid.DataSource = this.listMarcacoes.ToArray();
            this.marcacoesWkGrid.Reload();
            this.marcacoesItensEditor.OnInclusao();
        }

        /// <summary>
        /// Only the mark column is filled, with the hour formatted by ToStringHorasMinutos.
        /// </summary>
        private void marcacoesWkGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
        {
            MarcacaoOcorrencia marcacao = (MarcacaoOcorrencia)e.DataSource;

            if (e.Column.Equals(marcacaoGridColumn))
            {
                e.Style.Text = marcacao.Hora.ToStringHorasMinutos();
            }
        }

        #endregion
    }
}
