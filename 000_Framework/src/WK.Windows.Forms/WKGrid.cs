/*
 * Lists records in a virtual-mode DataGridView (WKGridControl) whose rows count from 1, with row 0
 * as the header. The records come from a DataSource set on the grid or, when none is set, from its
 * RegistroEditor. Each cell's text and colours are built on demand by Estilo from the matching
 * WKGridColumn, and LoadCellStyle handlers may change them. Clicks and arrow keys raise
 * RowSelectionChanged, then pass the selected records to the editor's EditaRegistros. Saves,
 * deletions and company open or close events call Reload, which resets the row count. The
 * WKGridColumn list must be filled before EndInit or Reload builds the DataGridView columns, and
 * both lists keep the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace WK.Windows.Forms
{
	/// <summary>A column of a WKGrid: the record's property MappingName shown under Text.</summary>
	public class WKGridColumn : Component
	{
		public WKGridColumn() { Visible = true; }

		public WKGridColumn(string text, int defaultWidth) : this(text, defaultWidth, null) { }

		public WKGridColumn(string text, int defaultWidth, string mappingName) : this()
		{
			Text = text;
			DefaultWidth = defaultWidth;
			MappingName = mappingName;
		}

		public WKGridColumn(string text, int defaultWidth, GridHorizontalAlignment alignment, string mappingName)
			: this(text, defaultWidth, mappingName)
		{
			HorizontalAlignment = alignment;
		}

		public string Text { get; set; }
		public string MappingName { get; set; }
		public int DefaultWidth { get; set; }
		public bool Visible { get; set; }
		public GridHorizontalAlignment HorizontalAlignment { get; set; }
		public bool FixedPosition { get; set; }
		public int MinimumWidth { get; set; }
		public int MaximumWidth { get; set; }
		/// <summary>How the column's values are ordered.</summary>
		public System.Collections.IComparer Comparer { get; set; }

		/// <summary>The text of the mapped property of the record.</summary>
		public string GetTexto(object registro)
		{
			// MappingName may be a dotted path: "Cliente.Nome" reads Cliente from the record, then
			// Nome from that value. A missing property or a null anywhere along the path gives "".
			object valor = registro;
			if (string.IsNullOrEmpty(MappingName) || valor == null)
				return "";
			foreach (string nome in MappingName.Split('.'))
			{
				// Looks the property up on the value's runtime type, so each step of the path can
				// reach properties of a subclass.
				PropertyInfo propriedade = valor.GetType().GetProperty(nome);
				valor = propriedade == null ? null : propriedade.GetValue(valor, null);
				if (valor == null)
					return "";
			}
			if (valor is Enum valorEnum)
				return EnumHelper.GetDescricao(valorEnum);
			// Dates show only the day, month and four-digit year, so any time part is left out.
			if (valor is DateTime data)
				return data.ToString("dd/MM/yyyy");
			return valor.ToString();
		}
	}

	public class WKGridColumnCollection : Collection<WKGridColumn>
	{
		public WKGridColumnCollection() { }
		public WKGridColumnCollection(params WKGridColumn[] colunas) { AddRange(colunas); }

		public void AddRange(WKGridColumn[] colunas)
		{
			foreach (WKGridColumn coluna in colunas)
				Add(coluna);
		}
	}

	/// <summary>How one cell is drawn; LoadCellStyle may change it.</summary>
	public class GridStyleInfo
	{
		public string Text { get; set; }
		public Color TextColor { get; set; }
		public Color BackColor { get; set; }
		/// <summary>"CheckBox" shows CellValue ("1" checked) as a check box.</summary>
		public string CellType { get; set; }
		public object CellValue { get; set; }
	}

	public class LoadCellStyleEventArgs : EventArgs
	{
		public LoadCellStyleEventArgs(object dataSource, WKGridColumn column, GridStyleInfo style)
		{
			DataSource = dataSource;
			Column = column;
			Style = style;
		}

		public object DataSource { get; }
		public WKGridColumn Column { get; }
		public GridStyleInfo Style { get; }
	}

	public delegate void LoadCellStyleEventHandler(object sender, LoadCellStyleEventArgs e);

	public class RowSelectionChangedEventArgs : EventArgs
	{
		public RowSelectionChangedEventArgs(int[] selectedRows) { SelectedRows = selectedRows; }

		/// <summary>The selected rows, counted from 1.</summary>
		public int[] SelectedRows { get; }
	}

	public delegate void RowSelectionChangedEventHandler(object sender, RowSelectionChangedEventArgs e);

	/// <summary>The grid inside a WKGrid; rows count from 1 as in the grid library, 0 being the header.</summary>
	public class WKGridControl : DataGridView
	{
		public new event GridCellClickEventHandler CellDoubleClick;
		/// <summary>A check-box cell was clicked.</summary>
		public event GridCellClickEventHandler CheckBoxClick;

		/// <summary>
		/// In virtual mode the rows store no values: each cell's text is requested through
		/// CellValueNeeded and CellFormatting, and RowCount sets how many rows exist.
		/// </summary>
		public WKGridControl()
		{
			VirtualMode = true;
			ReadOnly = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			BackgroundColor = SystemColors.Window;
		}

		public bool ForcarLoadCellStyle { get; set; }

		/// <summary>The rows shown (the owner grid's DataSource).</summary>
		public new object DataSource
		{
			// Reads and writes go through Dono, which the WKGrid constructor sets, so this returns
			// what the owner lists, including the editor's records.
			get { return Dono.DataSource; }
			set { Dono.DataSource = value; }
		}

		internal void OnCheckBoxClick(int linha, int coluna)
		{
			CheckBoxClick?.Invoke(this, new GridCellClickEventArgs(linha, coluna));
		}

		internal WKGrid Dono { get; set; }

		/// <summary>The record of a grid row (counted from 1).</summary>
		public object GetDataSourceFromRow(int rowIndex)
		{
			return Dono.GetDataSourceFromRow(rowIndex);
		}

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			// DataGridView counts from 0, so both indexes get 1 added to fit the 1-based rows; a
			// header cell (RowIndex -1) is reported as row 0.
			CellDoubleClick?.Invoke(this, new GridCellClickEventArgs(e.RowIndex + 1, e.ColumnIndex + 1));
		}

		/// <summary>The selected rows, counted from 1.</summary>
		public int[] GetSelectedRows()
		{
			// Converts to 1-based indexes in ascending order: with rows 2 and 0 selected, this
			// returns [1, 3].
			return SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index + 1).OrderBy(i => i).ToArray();
		}

		public void ScrollCellInView(int rowIndex, int colIndex)
		{
			// Indexes outside 1 to RowCount are ignored, and in-range rows scroll so the row is at
			// the top.
			if (rowIndex >= 1 && rowIndex <= RowCount)
				FirstDisplayedScrollingRowIndex = rowIndex - 1;
		}

		public void BeginUpdate() { SuspendLayout(); }

		public void EndUpdate()
		{
			ResumeLayout();
			Invalidate();
		}
	}

	/// <summary>The selected rows of a WKGrid.</summary>
	public class GridSelections
	{
		private readonly WKGridControl grid;

		internal GridSelections(WKGridControl grid) { this.grid = grid; }

		public void Clear() { grid.ClearSelection(); }

		public void Add(GridRangeInfo range)
		{
			// range.Top is 1-based, so Top 1 selects DataGridView row 0; out-of-range rows are
			// ignored.
			if (range.Top >= 1 && range.Top <= grid.RowCount)
				grid.Rows[range.Top - 1].Selected = true;
		}
	}

	/// <summary>
	/// Lists the records of its editor (Editor.DataSource), one column per WKGridColumn; clicking a
	/// row edits that record in the editor.
	/// </summary>
	public class WKGrid : UserControl, ISupportInitialize
	{
		private RegistroEditor editor;

		private object dataSource;

		public event LoadCellStyleEventHandler LoadCellStyle;
		/// <summary>The user chose other rows (click or arrow keys).</summary>
		public event RowSelectionChangedEventHandler RowSelectionChanged;

		public WKGrid()
		{
			Columns = new WKGridColumnCollection();
			// Dono links the inner grid back to this control, so its DataSource and
			// GetDataSourceFromRow read this grid's list.
			GridControl = new WKGridControl { Dock = DockStyle.Fill, Dono = this };
			Selections = new GridSelections(GridControl);
			GridControl.CellValueNeeded += (s, e) => e.Value = Estilo(e.RowIndex, e.ColumnIndex).Text;
			GridControl.CellFormatting += OnCellFormatting;
			GridControl.CellMouseClick += (s, e) =>
			{
				if (e.RowIndex < 0)
					return;
				// Header clicks (RowIndex below 0) are skipped. CheckBoxClick is raised before the
				// selection is handled.
				if (e.ColumnIndex >= 0 && Estilo(e.RowIndex, e.ColumnIndex).CellType == "CheckBox")
					GridControl.OnCheckBoxClick(e.RowIndex + 1, e.ColumnIndex + 1);
				SelecionouLinhas();
			};
			// Handled on KeyUp, after the key has already moved the selection.
			GridControl.KeyUp += (s, e) => { if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown) SelecionouLinhas(); };
			GridControl.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) MostraMenuContexto(e.Location); };
			Controls.Add(GridControl);
		}

		public WKGridColumnCollection Columns { get; }
		public WKGridControl GridControl { get; }
		public GridSelections Selections { get; }
		public int RowCount { get { return GridControl.RowCount; } }

		public RegistroEditor Editor
		{
			get { return editor; }
			set
			{
				editor = value;
				editor.RegistrosGravados += (s, e) => Reload();
				editor.RegistrosExcluidos += (s, e) => Reload();
				// The grid reloads when a company opens or closes, because DataSource depends on
				// TemEmpresaAberta.
				WK.Radar.RadarInstance.InicializouEmpresa += (s, e) => Reload();
				WK.Radar.RadarInstance.FechouEmpresa += (s, e) => Reload();
				Reload();
			}
		}

		/// <summary>The listed records: the editor's, unless set here.</summary>
		public object DataSource
		{
			// A DataSource set here takes priority. Otherwise the editor's records are listed only
			// while a company is open, and the grid is empty without one.
			get { return dataSource ?? (editor == null || !WK.Radar.RadarInstance.TemEmpresaAberta ? null : editor.DataSource); }
			set { dataSource = value; }
		}

		private IList Lista
		{
			get { return DataSource as IList; }
		}

		public void BeginInit() { }

		public void EndInit() { MontaColunas(); }

		private void MontaColunas()
		{
			GridControl.Columns.Clear();
			foreach (WKGridColumn coluna in Columns)
			{
				// A DefaultWidth of 0 or less falls back to 100. Sorting by header click is turned
				// off.
				var col = new DataGridViewTextBoxColumn { HeaderText = coluna.Text, Width = coluna.DefaultWidth > 0 ? coluna.DefaultWidth : 100, Visible = coluna.Visible, SortMode = DataGridViewColumnSortMode.NotSortable };
				col.DefaultCellStyle.Alignment = coluna.HorizontalAlignment == GridHorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight
					: coluna.HorizontalAlignment == GridHorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
				GridControl.Columns.Add(col);
			}
		}

		/// <summary>Reads the editor's records again.</summary>
		public void Reload()
		{
			if (IsDisposed)
				return;
			// Calls from another thread are queued to the UI thread. If the handle is not created
			// yet, the call is dropped.
			if (InvokeRequired)
			{
				if (IsHandleCreated)
					BeginInvoke((Action)Reload);
				return;
			}
			// Rebuilds the DataGridView columns when their count differs from Columns, for example
			// when columns were added after EndInit.
			if (GridControl.Columns.Count != Columns.Count)
				MontaColunas();
			IList lista = Lista;
			// Without a list, or without columns, the grid shows 0 rows. Setting RowCount makes
			// virtual mode request the cell values again.
			GridControl.RowCount = lista == null || Columns.Count == 0 ? 0 : lista.Count;
			GridControl.ClearSelection();
			GridControl.Invalidate();
		}

		public override void Refresh()
		{
			Reload();
			base.Refresh();
		}

		/// <summary>The record of a grid row (counted from 1).</summary>
		public object GetDataSourceFromRow(int rowIndex)
		{
			IList lista = Lista;
			// Row 1 maps to lista[0]. Row 0, negative rows or rows past the end return null.
			return lista == null || rowIndex < 1 || rowIndex > lista.Count ? null : lista[rowIndex - 1];
		}

		public int[] GetSelectedRows() { return GridControl.GetSelectedRows(); }

		private GridStyleInfo Estilo(int linha, int coluna)
		{
			// linha is the 0-based DataGridView index, so 1 is added to fit GetDataSourceFromRow.
			object registro = GetDataSourceFromRow(linha + 1);
			WKGridColumn col = Columns[coluna];
			var estilo = new GridStyleInfo { Text = col.GetTexto(registro), TextColor = SystemColors.WindowText, BackColor = SystemColors.Window };
			// Rows with no record keep the default style and are not passed to LoadCellStyle.
			if (registro != null)
				LoadCellStyle?.Invoke(this, new LoadCellStyleEventArgs(registro, col, estilo));
			if (estilo.CellType == "CheckBox")
				estilo.Text = Equals(estilo.CellValue, "1") ? "X" : "";
			return estilo;
		}

		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridStyleInfo estilo = Estilo(e.RowIndex, e.ColumnIndex);
			e.Value = estilo.Text;
			e.CellStyle.ForeColor = estilo.TextColor;
			e.CellStyle.BackColor = estilo.BackColor;
			// FormattingApplied tells DataGridView that the value is final and needs no further
			// formatting.
			e.FormattingApplied = true;
		}

		/// <summary>The user chose rows (or the Alterar command ran): the editor edits their records.</summary>
		internal void SelecionouLinhas()
		{
			int[] linhas = GetSelectedRows();
			if (linhas.Length > 0)
				RowSelectionChanged?.Invoke(this, new RowSelectionChangedEventArgs(linhas));
			if (editor == null)
				return;
			// Rows with no record are dropped, and the editor is called only when at least one
			// record is left.
			object[] registros = linhas.Select(GetDataSourceFromRow).Where(r => r != null).ToArray();
			if (registros.Length > 0)
				editor.EditaRegistros(registros, true);
		}

		/// <summary>Adds to the menu one item per column, checked when the column is shown.</summary>
		public void AdicionaMenuConfiguracao(MenuItem menu)
		{
			foreach (WKGridColumn coluna in Columns)
				menu.MenuItems.Add(new MenuItem(coluna.Text) { Checked = coluna.Visible, Tag = coluna });
		}

		/// <summary>Shows or hides a column.</summary>
		public void AlternaColuna(WKGridColumn coluna)
		{
			coluna.Visible = !coluna.Visible;
			// MontaColunas builds one DataGridView column per WKGridColumn in the same order, so
			// the index in Columns addresses the matching column.
			GridControl.Columns[Columns.IndexOf(coluna)].Visible = coluna.Visible;
		}

		private void MostraMenuContexto(Point local)
		{
			var menu = new ContextMenu();
			OnContextMenu(menu);
			// The menu opens only when an override of OnContextMenu added items.
			if (menu.MenuItems.Count > 0)
				menu.Show(GridControl, local);
		}

		/// <summary>Fills the grid's context menu.</summary>
		protected virtual void OnContextMenu(ContextMenu menu)
		{
		}
	}
}

namespace WK.Windows.Forms.Grid
{
	/// <summary>Orders the texts of a column as dates (dd/MM/yy or dd/MM/yyyy).</summary>
	public class DateTimeComparer : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			// A text that matches neither format leaves data at DateTime.MinValue, so it sorts
			// before every valid date.
			return Data(x).CompareTo(Data(y));
		}

		private static DateTime Data(object valor)
		{
			// "05/03/24" matches dd/MM/yy and "05/03/2024" matches dd/MM/yyyy. Both are read as 5
			// March, with the day first.
			DateTime.TryParseExact(Convert.ToString(valor), new[] { "dd/MM/yy", "dd/MM/yyyy" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime data);
			return data;
		}
	}
}
