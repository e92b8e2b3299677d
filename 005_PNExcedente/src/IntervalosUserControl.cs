/*
 * A Windows Forms control that edits a list of IntervaloRegra bands. Each band has a start limit,
 * a situation id and a flag for applying the overtime percentage to the hour bank. The ItensEditor
 * ties the grid to the three buttons and raises Acao events. Those events copy values between the
 * input boxes and the item being edited. If the form validator passes, the item is stored, every
 * band's end is recomputed and the grid is rebound. Callers load bands with SetIntervalos and read
 * them back, sorted by start, with GetIntervalos.
 */
namespace PNExcedente
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using WK;
	using WK.Radar.Biz;
	using WK.Radar.Objetos;
	using WK.Radar.Ponto.Objetos;
	using WK.Windows.Forms;
	using WK.Windows.Forms.Validators;
	using WK.Radar.Windows;

	public class IntervalosUserControl : UserControl
	{
		private IContainer components;
		private WKGrid intervalosGrid;
		private HoraTextBox limiteTextBox;
		private Label label1;
		private SituacaoTextBox situacaoTextBox;
		private Label label2;
		private WKToolTipLabel situacaoToolTipLabel;
		private WKButton adicionarButton;
		private WKButton alterarButton;
		private WKButton removerButton;
		private ItensEditor itensEditor;
		private WKGridColumn intervaloGridColumn;
		private WKGridColumn situacaoGridColumn;
		private FormValidator formValidator;
		private RequiredFieldValidator situacaoRequiredFieldValidator;
		private CustomValidator limiteCustomValidator;
		private CheckBox converterCheckBox;
		private WKGridColumn hrBancoGridColumn;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.removerButton = new WK.Windows.Forms.WKButton();
			this.alterarButton = new WK.Windows.Forms.WKButton();
			this.adicionarButton = new WK.Windows.Forms.WKButton();
			this.situacaoToolTipLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
			this.situacaoTextBox = new WK.Radar.Windows.SituacaoTextBox();
			this.limiteTextBox = new WK.Windows.Forms.HoraTextBox();
			this.intervalosGrid = new WK.Windows.Forms.WKGrid();
			this.intervaloGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.situacaoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.hrBancoGridColumn = new WK.Windows.Forms.WKGridColumn();
			this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
			this.limiteCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.situacaoRequiredFieldValidator = new WK.Windows.Forms.Validators.RequiredFieldValidator();
			this.itensEditor = new WK.Windows.Forms.ItensEditor();
			this.converterCheckBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.intervalosGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 157);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Limite:";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 185);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Situação:";
			// 
			// removerButton
			// 
			this.removerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.removerButton.Location = new System.Drawing.Point(507, 223);
			this.removerButton.Name = "removerButton";
			this.removerButton.Size = new System.Drawing.Size(75, 23);
			this.removerButton.TabIndex = 9;
			this.removerButton.Text = "&Remover";
			this.removerButton.UseVisualStyleBackColor = true;
			// 
			// alterarButton
			// 
			this.alterarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.alterarButton.Location = new System.Drawing.Point(426, 223);
			this.alterarButton.Name = "alterarButton";
			this.alterarButton.Size = new System.Drawing.Size(75, 23);
			this.alterarButton.TabIndex = 8;
			this.alterarButton.Text = "A&lterar";
			this.alterarButton.UseVisualStyleBackColor = true;
			// 
			// adicionarButton
			// 
			this.adicionarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.adicionarButton.Location = new System.Drawing.Point(345, 223);
			this.adicionarButton.Name = "adicionarButton";
			this.adicionarButton.Size = new System.Drawing.Size(75, 23);
			this.adicionarButton.TabIndex = 7;
			this.adicionarButton.Text = "Adicionar";
			this.adicionarButton.UseVisualStyleBackColor = true;
			// 
			// situacaoToolTipLabel
			// 
			this.situacaoToolTipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.situacaoToolTipLabel.AutoSize = true;
			this.situacaoToolTipLabel.Location = new System.Drawing.Point(209, 184);
			this.situacaoToolTipLabel.Name = "situacaoToolTipLabel";
			this.situacaoToolTipLabel.Size = new System.Drawing.Size(0, 13);
			this.situacaoToolTipLabel.TabIndex = 5;
			// 
			// situacaoTextBox
			// 
			this.situacaoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.situacaoTextBox.DescricaoLabel = this.situacaoToolTipLabel;
			this.situacaoTextBox.GeneroMasculino = false;
			this.situacaoTextBox.Location = new System.Drawing.Point(148, 177);
			this.situacaoTextBox.Name = "situacaoTextBox";
			this.situacaoTextBox.Size = new System.Drawing.Size(45, 20);
			this.situacaoTextBox.TabIndex = 4;
			// 
			// limiteTextBox
			// 
			this.limiteTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.limiteTextBox.Location = new System.Drawing.Point(148, 151);
			this.limiteTextBox.Mask = "000:00";
			this.limiteTextBox.Name = "limiteTextBox";
			this.limiteTextBox.PromptChar = '0';
			this.limiteTextBox.Size = new System.Drawing.Size(45, 20);
			this.limiteTextBox.TabIndex = 2;
			this.limiteTextBox.TextAlign = HorizontalAlignment.Right;
			this.limiteTextBox.Tipo = WK.Windows.Forms.TipoHoraTextBox.CurtoHHMMNegativo;
			// 
			// intervalosGrid
			// 
			this.intervalosGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.intervalosGrid.Columns.AddRange(new WK.Windows.Forms.WKGridColumn[] {
            this.intervaloGridColumn,
            this.situacaoGridColumn,
            this.hrBancoGridColumn});
			this.intervalosGrid.Location = new System.Drawing.Point(4, 1);
			this.intervalosGrid.Name = "intervalosGrid";
			this.intervalosGrid.Size = new System.Drawing.Size(578, 144);
			this.intervalosGrid.TabIndex = 0;
			this.intervalosGrid.LoadCellStyle += new WK.Windows.Forms.LoadCellStyleEventHandler(this.intervalosGrid_LoadCellStyle);
			// 
			// intervaloGridColumn
			// 
			this.intervaloGridColumn.DefaultWidth = 300;
			this.intervaloGridColumn.MappingName = null;
			this.intervaloGridColumn.Text = "Intervalo";
			// 
			// situacaoGridColumn
			// 
			this.situacaoGridColumn.DefaultWidth = 200;
			this.situacaoGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.situacaoGridColumn.MappingName = null;
			this.situacaoGridColumn.Text = "Situação";
			// 
			// hrBancoGridColumn
			// 
			this.hrBancoGridColumn.DefaultWidth = 131;
			this.hrBancoGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.hrBancoGridColumn.MappingName = "EhHoraDiferenciada";
			this.hrBancoGridColumn.Text = "Percentual H.E. Banco";
			// 
			// formValidator
			// 
			this.formValidator.Validators.AddRange(new WK.Windows.Forms.Validators.BaseValidator[] {
            this.limiteCustomValidator,
            this.situacaoRequiredFieldValidator});
			// 
			// limiteCustomValidator
			// 
			this.limiteCustomValidator.ControlToValidate = this.limiteTextBox;
			this.limiteCustomValidator.CustomMessage = false;
			this.limiteCustomValidator.Enabled = true;
			this.limiteCustomValidator.ErrorMessage = "O limite informado não pode ser igual a hora início de um intervalo já existente" +
				".";
			this.limiteCustomValidator.CustomValidation += new WK.Windows.Forms.Validators.CustomValidationEventHandler(this.limiteCustomValidator_CustomValidation);
			// 
			// situacaoRequiredFieldValidator
			// 
			this.situacaoRequiredFieldValidator.ControlToValidate = this.situacaoTextBox;
			this.situacaoRequiredFieldValidator.CustomMessage = false;
			this.situacaoRequiredFieldValidator.Enabled = true;
			this.situacaoRequiredFieldValidator.ErrorMessage = "A situação deve ser informada.";
			// 
			// itensEditor
			// 
			this.itensEditor.AdicionarButton = this.adicionarButton;
			this.itensEditor.AlterarButton = this.alterarButton;
			this.itensEditor.Grid = this.intervalosGrid;
			this.itensEditor.RemoverButton = this.removerButton;
			this.itensEditor.TipoDadoEdicao = typeof(WK.Radar.Ponto.Objetos.IntervaloRegra);
			this.itensEditor.Acao += new WK.Windows.Forms.ItensEditorEventHandler(this.itensEditor_Acao);
			// 
			// converterCheckBox
			// 
			this.converterCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.converterCheckBox.AutoSize = true;
			this.converterCheckBox.Location = new System.Drawing.Point(8, 207);
			this.converterCheckBox.Name = "converterCheckBox";
			this.converterCheckBox.Size = new System.Drawing.Size(251, 17);
			this.converterCheckBox.TabIndex = 6;
			this.converterCheckBox.Text = "Aplicar percentual de H.E. para banco de horas";
			this.converterCheckBox.UseVisualStyleBackColor = true;
			// 
			// IntervalosUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.converterCheckBox);
			this.Controls.Add(this.removerButton);
			this.Controls.Add(this.alterarButton);
			this.Controls.Add(this.adicionarButton);
			this.Controls.Add(this.situacaoToolTipLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.situacaoTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.limiteTextBox);
			this.Controls.Add(this.intervalosGrid);
			this.Name = "IntervalosUserControl";
			this.Size = new System.Drawing.Size(585, 250);
			((System.ComponentModel.ISupportInitialize)(this.intervalosGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region PROPRIEDADES

		/// <summary>
		/// Created on first read, so it is never null; the grid's DataSource points at this same
		/// list after each AtualizaDataSource.
		/// </summary>
		private List<IntervaloRegra> Intervalos { get { return intervalos ?? (intervalos = new List<IntervaloRegra>()); } set { intervalos = value; } }
		/// <summary>
		/// Caches whatever SituacaoBiz.Le returns for each id, including a null result, so an id is
		/// read from SituacaoBiz at most once.
		/// </summary>
		private Dictionary<ushort, Situacao> Situacoes { get { return situacoes ?? (situacoes = new Dictionary<ushort, Situacao>()); } }
		private SituacaoBiz SituacaoBiz { get { return situacaoBiz ?? (situacaoBiz = new SituacaoBiz()); } }
		private DataForm DataForm { get { return (DataForm)this.FindForm(); } }

		#endregion

		#region VARIAVEIS

		private List<IntervaloRegra> intervalos;
		private Dictionary<ushort, Situacao> situacoes;
		private SituacaoBiz situacaoBiz;

		#endregion

		#region CONSTRUTOR

		/// <summary>
		/// The situation filter is applied right after the designer setup and before insert mode
		/// starts, so the first entry is already filtered.
		/// </summary>
		public IntervalosUserControl()
		{
			this.InitializeComponent();
			this.SetFiltroSituacao();
			this.itensEditor.TipoDadoEdicao = typeof(IntervaloRegra);
			this.itensEditor.OnInclusao();
		}

		#endregion

		#region METODOS PUBLICOS

		public void SetIntervalos(IEnumerable<IntervaloRegra> intervalos)
		{
			this.AtualizaDataSource(intervalos);
		}

		public IEnumerable<IntervaloRegra> GetIntervalos()
		{
			// Returns a new sorted list, so adding to or removing from it leaves the control's
			// list unchanged.
			return this.Intervalos.OrderBy(x => x.HoraInicio).ToList();
		}
		#endregion

		#region METODOS PRIVADOS

		private void AtualizaDataSource(IEnumerable<IntervaloRegra> intervalosRegras = null)
		{
			// A null argument keeps the current list; the edit handlers use this just to rebind
			// and reload after changing Intervalos.
			if (intervalosRegras != null) this.Intervalos = intervalosRegras.ToList();
			this.intervalosGrid.DataSource = this.Intervalos;
			this.intervalosGrid.Reload();
			this.itensEditor.OnInclusao();
		}

		private void itensEditor_Acao(object source, ItensEditorEventArgs e)
		{
			IntervaloRegra intervalo = (IntervaloRegra)e.ObjetoEmEdicao;
			switch (e.Acao)
			{
				case TipoAcaoItensEditor.AntesAlterar:
					this.limiteTextBox.HoraValue = new Hora(intervalo.HoraInicio);
					this.situacaoTextBox.IdSituacao = intervalo.IdSituacao;
					this.converterCheckBox.Checked = intervalo.EhHoraDiferenciada;
					// Focus moves to the limit box only when a button started the edit.
					if (e.ControleOrigem is Button) this.DataForm.SetFocusIn(this.limiteTextBox);
					break;
				case TipoAcaoItensEditor.DepoisEditarCampos:
					intervalo.HoraInicio = this.limiteTextBox.HoraValue.ToTimeSpan();
					intervalo.IdSituacao = this.situacaoTextBox.IdSituacao;
					intervalo.EhHoraDiferenciada = this.converterCheckBox.Checked;
					break;
				case TipoAcaoItensEditor.AposAlterar:
				case TipoAcaoItensEditor.AposIncluir:
					// When validation fails, the item is neither stored nor shown, and the editor
					// stays in its current mode.
					if (this.formValidator.IsValid)
					{
						// ItemIndex is used as a position in Intervalos, which holds because the
						// grid's DataSource is this same list.
						if (e.Acao == TipoAcaoItensEditor.AposAlterar) this.Intervalos[e.ItemIndex] = intervalo;
						else this.Intervalos.Add(intervalo);
						this.AtualizaTerminos();
						this.AtualizaDataSource();
					}
					break;
				case TipoAcaoItensEditor.AposRemover:
					this.Intervalos.Remove(intervalo);
					this.AtualizaTerminos();
					this.AtualizaDataSource();
					break;
			}
		}

		/// <summary>
		/// Sorts by start and gives each band the start of the next band; the last band is left
		/// open with TimeSpan.MaxValue. For starts 02:00 and 00:00, the sorted order is 00:00 then
		/// 02:00. The 00:00 band receives 02:00, and the 02:00 band ends at MaxValue. An empty list
		/// returns unchanged.
		/// </summary>
		private void AtualizaTerminos()
		{
			if (this.Intervalos.Count < 1) return;
			this.Intervalos = this.Intervalos.OrderBy(x => x.HoraInicio).ToList();
			IntervaloRegra intervaloAnterior = this.Intervalos.First();
			for (int i = 1; i < this.Intervalos.Count; i++)
			{
				intervaloAnterior.SetHoraInicioProximoIntervalo(this.Intervalos[i].HoraInicio);
				intervaloAnterior = this.Intervalos[i];
			}
			intervaloAnterior.HoraFim = TimeSpan.MaxValue;
		}

		private void intervalosGrid_LoadCellStyle(object sender, LoadCellStyleEventArgs e)
		{
			IntervaloRegra intervalo = (IntervaloRegra)e.DataSource;
			// Only the interval and situation columns are filled here; the bank-percentage column
			// takes its value through its MappingName.
			if (e.Column == this.intervaloGridColumn) e.Style.Text = intervalo.ToString();
			else if(e.Column == this.situacaoGridColumn) 
			{
				Situacao situacao = this.LeSituacao(intervalo.IdSituacao);
				if (situacao == null)
				{
					// An id with no situation is shown in red rather than failing the grid load.
					e.Style.Text = "Situação não encontrada";
					e.Style.TextColor = Color.Red;
				}
				else e.Style.Text = situacao.Descricao;
			}
		}

		private Situacao LeSituacao(ushort id)
		{
			Situacao situacao;
			if (!this.Situacoes.TryGetValue(id, out situacao)) // não encontrado no dictionary
			{
				situacao = this.SituacaoBiz.Le(id);
				this.Situacoes[id] = situacao;
			}
			return situacao;
		}

		private void limiteCustomValidator_CustomValidation(object sender, CustomValidationEventArgs e)
		{
			// Fails when another band already starts at the typed limit. For example, with a band
			// at 01:00, typing 01:00 for a new band gives IsValid false.
			IntervaloRegra intervaloEmEdicao = (IntervaloRegra)this.itensEditor.ObjetoEmEdicao;
			// The band being edited is excluded by Guid so it is not compared with its own start.
			e.IsValid = !this.Intervalos.Any(x => x.Guid != intervaloEmEdicao.Guid && x.HoraInicio == this.limiteTextBox.HoraValue.ToTimeSpan());
		}

		private void SetFiltroSituacao()
		{
			SituacaoFiltro filtroSituacao = new SituacaoFiltro();
			// Only overtime-type situations can be picked for a band.
			filtroSituacao.AdicionaTipoSituacao(TipoSituacao.EhHoraExtra);
			this.situacaoTextBox.Filtro = filtroSituacao;
		}

		public void FocusPrimeiroControle()
		{
			this.limiteTextBox.Focus();
		}

		#endregion
	}
}
