/*
 * Shows a list of Calculo records in a WKGrid and opens the detailed apuração view for one of
 * them. Most columns are bound to a Calculo property by name, but the two period columns have no
 * binding and get their text only from OnLoadCellStyle, which also fills the date and enum columns
 * and paints simulated rows red. Double-click, Ctrl+H and the "Visualizar..." context item all
 * turn a grid row number into a list index and call MostraCalculo. MostraCalculo then puts a
 * freshly read Calculo back into the bound list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using WK.Radar.Ponto.Windows.Processos;

namespace PNCalc
{
	public class CalculoGrid : WKGrid
	{
		private WKGridColumn competenciaGridColumn;
		private WKGridColumn tipoFolhaGridColumn;
		private WKGridColumn periodoPontoGridColumn;
		private WKGridColumn periodoFolhaGridColumn;
		private WKGridColumn pagamentoGridColumn;
		private WKGridColumn situacaoGridColumn;
		private WKGridColumn codigoGridColumn;
		private WKGridColumn referenciaGridColumn;

		public CalculoGrid()
			: base()
		{
			// Create grid column's
			competenciaGridColumn = new WKGridColumn(
				"Competência", 100, GridHorizontalAlignment.Center, "CompetenciaCalculo");

			tipoFolhaGridColumn = new WKGridColumn(
				"Tipo Folha", 100, "TipoFolha");

			// No binding property is given, so this column stays blank unless OnLoadCellStyle
			// writes both period ends.
			periodoPontoGridColumn = new WKGridColumn("Período Ponto", 150);
			
			periodoFolhaGridColumn = new WKGridColumn("Período Folha", 150);

			pagamentoGridColumn = new WKGridColumn(
				"Pagamento", 100, GridHorizontalAlignment.Center, "Pagamento");

			situacaoGridColumn = new WKGridColumn(
				"Situação", 100, "TipoSituacaoCalculo");

			codigoGridColumn = new WKGridColumn(
				"Código", 80, GridHorizontalAlignment.Center, "Codigo");

			referenciaGridColumn = new WKGridColumn(
				"Referência", 100, GridHorizontalAlignment.Center, "Competencia");

			//Setup columns displayed in grid.
			Columns.AddRange(new WKGridColumn[]{
				this.competenciaGridColumn,
 				this.tipoFolhaGridColumn,
                this.periodoFolhaGridColumn,
				this.periodoPontoGridColumn,
				this.pagamentoGridColumn,
				this.situacaoGridColumn,
				this.codigoGridColumn,
				this.referenciaGridColumn});
			//Handle the event and load em override cell style.
			base.LoadCellStyle += OnLoadCellStyle;
			// These handlers are attached once, in the constructor. Each path ends in
			// MostraCalculo.
			GridControl.CellDoubleClick += OnCellDoubleClick;
			GridControl.KeyDown += gridControl_KeyDown;
			GridControl.ForcarLoadCellStyle = true;
		}
		/// <summary>
		/// The columns are built in the constructor, so the collection is hidden from the property
		/// grid and never written into designer code.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new WKGridColumnCollection Columns
		{
			get { return base.Columns; }
		}

		/// <summary>
		/// Formats each cell of a Calculo row. If the data source is not a Calculo, the style is
		/// left untouched.
		/// </summary>
		private void OnLoadCellStyle(
			object sender,
			LoadCellStyleEventArgs e)
		{
			Calculo calculo = e.DataSource as Calculo;

			if (calculo != null) {
				// A period is shown as "start até end" only when both dates are non-zero. With one
				// end zeroed, the cell keeps its default text.
				if (e.Column == this.periodoPontoGridColumn) {
					if (!DateTimeHelper.EhDataZerada(calculo.InicioPonto)
						&& !DateTimeHelper.EhDataZerada(calculo.FinalPonto))
						e.Style.Text = StringHelper.FormatDateTimeToString(calculo.InicioPonto)
							+ " até " + StringHelper.FormatDateTimeToString(calculo.FinalPonto);
				}
				else if (e.Column == this.periodoFolhaGridColumn) {
					if (!DateTimeHelper.EhDataZerada(calculo.InicioFolha)
						&& !DateTimeHelper.EhDataZerada(calculo.FinalFolha))
						e.Style.Text = StringHelper.FormatDateTimeToString(calculo.InicioFolha)
							+ " até " + StringHelper.FormatDateTimeToString(calculo.FinalFolha);
				}
				else if (e.Column == this.pagamentoGridColumn) {
					if (!DateTimeHelper.EhDataZerada(calculo.Pagamento))
						e.Style.Text = StringHelper.FormatDateTimeToString(calculo.Pagamento);
				}
				else if (e.Column == this.tipoFolhaGridColumn) {
					e.Style.Text = EnumHelper.GetDescricao(calculo.TipoFolha);
				}
				else if (e.Column == this.situacaoGridColumn) {
					e.Style.Text = EnumHelper.GetDescricao(calculo.TipoSituacaoCalculo);
				}
				
                // This check sits outside the column chain, so every cell of a simulated
                // calculation gets red text, including the bound columns.
                if (calculo.TipoFolhaGerada == TipoFolhaGerada.Simulada)
                    e.Style.TextColor = Color.Red;
			}
		}

		/// <summary>
		/// Grid row 0 is the header, so row 1 maps to list index 0. A click on the header row does
		/// nothing.
		/// </summary>
		private void OnCellDoubleClick(
			object sender,
			GridCellClickEventArgs e)
		{
			// Faz o -1 para desconsiderar a header
			if (e.RowIndex > 0)
				MostraCalculo(e.RowIndex - 1);
		}

		/// <summary>
		/// indexCalculo is a zero-based position in the editor's data source. The viewer runs
		/// first; afterwards the record is read again by Id so the row shows whatever the viewer
		/// changed.
		/// </summary>
		private void MostraCalculo(int indexCalculo)
		{
			IList calcs = Editor.DataSource as IList;
			if (calcs != null) {
				Calculo calc = calcs[indexCalculo] as Calculo;
				if (calc != null) {
                    this.FindForm().Cursor = Cursors.WaitCursor;
                    VisualizaResultadoApuracao.ExibeApuracaoEmpresaUnica(this.FindForm(), calc.Id);
                    this.FindForm().Cursor = Cursors.Default;
                    // The wait cursor covers only the viewer call. The reload is a separate read
                    // through CalculoBiz for the current company.
                    calc = new CalculoBiz(RadarInstance.EmpresaAtual).Le(calc.Id);
					
					// Atualiza o objeto da grid com o cálculo recarregado.
					calcs[indexCalculo] = calc;
					// Both the bound list and the editor's first selected item are updated, so
					// they keep pointing at the same reloaded object.
					Editor.Selecionados[0].Editado = calc;
				}
			}
		}

		/// <summary>
		/// The view item and a separator are added before the base class fills in its own items.
		/// DefaultItem makes "Visualizar..." the menu's default entry.
		/// </summary>
		protected override void OnContextMenu(ContextMenu menu)
		{
			MenuItem miVisualizarCalculo = new MenuItem("Visualizar...", OnMenuVisualizarCalculo);
			miVisualizarCalculo.DefaultItem = true;

			MenuItem miSeparador = new MenuItem("-");

			menu.MenuItems.AddRange(new MenuItem[]{
													  miVisualizarCalculo,
													  miSeparador});
			
			base.OnContextMenu(menu);
		}

		private void OnMenuVisualizarCalculo(object sender, EventArgs e)
		{
			// Selected rows come back as grid row numbers, header included, hence the -1. With
			// zero or several rows selected, nothing opens.
			int[] indexes = GridControl.GetSelectedRows();

			if (indexes.Length == 1)
				MostraCalculo(indexes[0] - 1);
		}

		private void gridControl_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+H behaves like the context item: it acts only when exactly one row is selected.
			if (e.KeyCode == Keys.H && e.Control) {
				int[] indexes = GridControl.GetSelectedRows();

				if (indexes.Length == 1)
					MostraCalculo(indexes[0] - 1);
			}
		}

	}
}
