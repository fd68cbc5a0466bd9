// Stand-in for the C1FlexGrid grid control (namespace C1.Win.C1FlexGrid), written from the programs' calls
// on a Windows Forms DataGridView. In flex coordinates row 0 is the caption row and column 0 the row-number
// column (the one fixed row and column the programs use); they are the DataGridView's column headers and
// row headers, so they stay in view when the grid scrolls.
using System;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public enum ClearFlags { Content }
	public enum DrawModeEnum { Normal, OwnerDraw }

	public class OwnerDrawCellEventArgs : EventArgs
	{
		internal OwnerDrawCellEventArgs(int row, int col, string text) { Row = row; Col = col; Text = text; }
		public int Row { get; }
		public int Col { get; }
		// What the cell shows.
		public string Text { get; set; }
	}
	public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);

	public class C1FlexGrid : DataGridView
	{
		public C1FlexGrid()
		{
			Rows = new RowCollection(this);
			Cols = new ColumnCollection(this);
			AllowUserToAddRows = false;
		}

		public new RowCollection Rows { get; }
		public ColumnCollection Cols { get; }
		public DrawModeEnum DrawMode { get; set; }
		public event EventHandler RowColChange;
		public event OwnerDrawCellEventHandler OwnerDrawCell;

		DataGridViewCell Cell(int row, int col)
		{
			if (row == 0) return col == 0 ? TopLeftHeaderCell : Columns[col - 1].HeaderCell;
			return col == 0 ? base.Rows[row - 1].HeaderCell : base[col - 1, row - 1];
		}

		public new object this[int row, int col]
		{
			get { return Cell(row, col).Value; }
			set
			{
				// A column with a DataType keeps its cells in that type, as typed cells are.
				Type t = row > 0 && col > 0 ? Columns[col - 1].ValueType : null;
				if (t != null && value is string) value = (string)value == "" ? null : Convert.ChangeType(value, t);
				Cell(row, col).Value = value;
			}
		}

		// The current cell; 0 while there is none.
		public int Row
		{
			get { return CurrentCellAddress.Y + 1; }
			set { CurrentCell = base[Math.Max(Col - 1, 0), value - 1]; }
		}

		public int Col
		{
			get { return CurrentCellAddress.X + 1; }
			set { CurrentCell = base[value - 1, Math.Max(Row - 1, 0)]; }
		}

		public void Clear(ClearFlags flags)
		{
			for (int r = 0; r < Rows.Count; r++)
				for (int c = 0; c < Cols.Count; c++) this[r, c] = null;
		}

		public void RemoveItem(int row) { base.Rows.RemoveAt(row - 1); }

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			RowColChange?.Invoke(this, e);
		}

		// The owner's text, when it differs, is drawn in place of the cell's own.
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (DrawMode != DrawModeEnum.OwnerDraw || OwnerDrawCell == null) return;
			string t = Convert.ToString(e.FormattedValue);
			OwnerDrawCellEventArgs a = new OwnerDrawCellEventArgs(e.RowIndex + 1, e.ColumnIndex + 1, t);
			OwnerDrawCell(this, a);
			if (a.Text == t) return;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
			TextRenderer.DrawText(e.Graphics, a.Text, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter);
			e.Handled = true;
		}
	}

	public class RowCollection
	{
		readonly DataGridView g;
		internal RowCollection(DataGridView grid) { g = grid; }
		public int Count { get { return g.RowCount + 1; } set { g.RowCount = value - 1; } }
		public int Fixed { get; set; } = 1;
		public void Insert(int row) { g.Rows.Insert(row - 1, 1); }
		public void Add() { g.Rows.Add(); }
	}

	public class ColumnCollection
	{
		readonly DataGridView g;
		internal ColumnCollection(DataGridView grid) { g = grid; }
		public int Count
		{
			get { return g.ColumnCount + 1; }
			set
			{
				g.ColumnCount = value - 1;
				foreach (DataGridViewColumn c in g.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}
		public int Fixed { get; set; } = 1;
		public Column this[int col] { get { return new Column(g, col); } }
	}

	public class Column
	{
		readonly DataGridView g;
		readonly int col;
		internal Column(DataGridView grid, int c) { g = grid; col = c; }
		public int Width
		{
			get { return col == 0 ? g.RowHeadersWidth : g.Columns[col - 1].Width; }
			set { if (col == 0) g.RowHeadersWidth = value; else g.Columns[col - 1].Width = value; }
		}
		public Type DataType
		{
			get { return g.Columns[col - 1].ValueType; }
			set { g.Columns[col - 1].ValueType = value; }
		}
	}
}
