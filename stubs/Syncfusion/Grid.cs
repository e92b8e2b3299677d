// Stand-in for the names of the Syncfusion Windows Forms grid (a paid library that cannot be had)
// that the code uses. The grid itself is WK.Windows.Forms.WKGrid, on a plain Windows Forms grid;
// as in the library, grid rows count from 1, row 0 being the header.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridHorizontalAlignment
	{
		Left,
		Center,
		Right,
	}

	public class GridCellClickEventArgs : EventArgs
	{
		public GridCellClickEventArgs(int rowIndex, int colIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}

		public int RowIndex { get; }
		public int ColIndex { get; }
	}

	public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);

	/// <summary>A range of grid cells; here only whole rows.</summary>
	public class GridRangeInfo
	{
		private GridRangeInfo(int top) { Top = top; }

		public int Top { get; }

		public static GridRangeInfo Row(int rowIndex) { return new GridRangeInfo(rowIndex); }
	}
}
