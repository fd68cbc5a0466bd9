// Stand-in for the C1Excel workbook library (namespace C1.C1Excel), written from the programs' calls on NPOI:
// a .xls (BIFF) or .xlsx (OpenXml) book is loaded, its cells read and written, and saved in the format it came in.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace C1.C1Excel
{
	public enum FileFormat { OpenXml }

	public class C1XLBook : IDisposable
	{
		IWorkbook book;
		public XLSheetCollection Sheets { get { return new XLSheetCollection(book); } }

		public void Load(string fileName, FileFormat format, bool fill) { Read(fileName, format == FileFormat.OpenXml); }
		// Without a format the file is read as .xls.
		public void Load(string fileName, bool fill) { Read(fileName, false); }

		void Read(string fileName, bool openXml)
		{
			MemoryStream s = new MemoryStream(File.ReadAllBytes(fileName));
			book = openXml ? (IWorkbook)new XSSFWorkbook(s) : new HSSFWorkbook(s);
		}

		public void Save(string fileName)
		{
			using (FileStream s = new FileStream(fileName, FileMode.Create)) book.Write(s, false);
		}

		public void Dispose()
		{
			if (book != null) book.Close();
			book = null;
		}
	}

	public class XLSheetCollection
	{
		readonly IWorkbook book;
		internal XLSheetCollection(IWorkbook b) { book = b; }
		public int Count { get { return book == null ? 0 : book.NumberOfSheets; } }
		public XLSheet this[int index] { get { return new XLSheet(book.GetSheetAt(index)); } }
		public int IndexOf(string name) { return book == null ? -1 : book.GetSheetIndex(name); }
	}

	public class XLSheet
	{
		readonly ISheet sheet;
		internal XLSheet(ISheet s) { sheet = s; }
		public string Name { get { return sheet.SheetName; } }
		public XLCell this[int row, int col] { get { return new XLCell(sheet, row, col); } }
		public XLBands<XLRow> Rows { get { return new XLBands<XLRow>(); } }
		public XLBands<XLColumn> Columns { get { return new XLBands<XLColumn>(); } }
	}

	public class XLBands<T> where T : new()
	{
		public T this[int index] { get { return new T(); } }
	}
	public class XLRow { }
	public class XLColumn { }

	public class XLCell
	{
		readonly ISheet sheet;
		readonly int row, col;
		internal XLCell(ISheet s, int r, int c) { sheet = s; row = r; col = c; }

		// Text and numbers as the sheet holds them; null for an empty cell.
		public object Value
		{
			get
			{
				ICell c = sheet.GetRow(row)?.GetCell(col);
				if (c == null) return null;
				CellType t = c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType;
				switch (t)
				{
					case CellType.Numeric: return c.NumericCellValue;
					case CellType.String: return c.StringCellValue;
					case CellType.Boolean: return c.BooleanCellValue;
					default: return null;
				}
			}
			set
			{
				IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
				ICell c = r.GetCell(col) ?? r.CreateCell(col);
				if (value == null) c.SetBlank();
				else if (value is string s) c.SetCellValue(s);
				else c.SetCellValue(Convert.ToDouble(value));
			}
		}
	}
}
