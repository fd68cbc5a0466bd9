// Stand-in for the Excel host program reached through Microsoft.Office.Interop.Excel, written from the
// programs' calls: the workbook is read with NPOI, and Range.Copy puts the range's cells on the clipboard
// as an RTF table and as a bitmap drawing of the cells.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
	public class Application
	{
		public Workbooks Workbooks { get; } = new Workbooks();
		public void Quit() { }
	}
	public class ApplicationClass : Application { }

	public class Workbooks
	{
		// Only the file name is used; the rest are the optional arguments the callers pass as Missing.
		public Workbook Open(string fileName, params object[] rest)
		{
			using (FileStream s = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				return new Workbook(WorkbookFactory.Create(s));
		}
	}

	public class Workbook
	{
		readonly IWorkbook book;
		internal Workbook(IWorkbook b) { book = b; }
		public Sheets Sheets { get { return new Sheets(book); } }
		public void Close(object saveChanges, object fileName, object routeWorkbook) { book.Close(); }
	}

	public class Sheets : IEnumerable
	{
		readonly IWorkbook book;
		internal Sheets(IWorkbook b) { book = b; }
		// 1-based.
		public object this[int index] { get { return new Worksheet(book.GetSheetAt(index - 1)); } }
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < book.NumberOfSheets; i++) yield return new Worksheet(book.GetSheetAt(i));
		}
	}

	public class _Worksheet
	{
		internal ISheet sheet;
		public string Name { get { return sheet.SheetName; } }
		// Lets `sheet.Range[a, b]` compile: Range returns the sheet, whose indexer gives the range.
		public _Worksheet Range { get { return this; } }
		public Range this[string cell1, string cell2] { get { return get_Range(cell1, cell2); } }
		public Range get_Range(string cell1, string cell2) { return new Range(sheet, new CellReference(cell1), new CellReference(cell2)); }
	}
	public class Worksheet : _Worksheet
	{
		internal Worksheet(ISheet s) { sheet = s; }
	}

	public class Range
	{
		readonly ISheet sheet;
		readonly int r1, c1, r2, c2;
		internal Range(ISheet s, CellReference a, CellReference b)
		{
			sheet = s;
			r1 = Math.Min(a.Row, b.Row); r2 = Math.Max(a.Row, b.Row);
			c1 = Math.Min(a.Col, b.Col); c2 = Math.Max(a.Col, b.Col);
		}

		public void Copy(object destination)
		{
			DataFormatter fmt = new DataFormatter();
			IFormulaEvaluator ev = sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator();
			int[] w = new int[c2 - c1 + 1], h = new int[r2 - r1 + 1];
			string[,] text = new string[h.Length, w.Length];
			for (int c = 0; c < w.Length; c++) w[c] = (int)sheet.GetColumnWidthInPixels(c1 + c);
			for (int r = 0; r < h.Length; r++)
			{
				IRow row = sheet.GetRow(r1 + r);
				h[r] = (int)((row == null ? sheet.DefaultRowHeightInPoints : row.HeightInPoints) * 96 / 72);
				for (int c = 0; c < w.Length; c++)
				{
					ICell cell = row?.GetCell(c1 + c);
					text[r, c] = cell == null ? "" : fmt.FormatCellValue(cell, ev);
				}
			}

			// RTF table, one \row per sheet row; widths in twips (15 per pixel at 96 dpi).
			StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs20 ");
			for (int r = 0; r < h.Length; r++)
			{
				rtf.Append(@"\trowd");
				for (int c = 0, x = 0; c < w.Length; c++) rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append(x += w[c] * 15);
				for (int c = 0; c < w.Length; c++)
				{
					// The \tab keeps cells apart for readers that drop the table words (Mono's RichTextBox).
					rtf.Append(c == 0 ? @"\pard\intbl " : @"\pard\intbl\tab ");
					foreach (char ch in text[r, c])
						if (ch == '\\' || ch == '{' || ch == '}') rtf.Append('\\').Append(ch);
						else if (ch == '\n') rtf.Append(@"\line ");
						else if (ch > 127) rtf.Append(@"\u").Append((short)ch).Append('?');
						else rtf.Append(ch);
					rtf.Append(@"\cell ");
				}
				rtf.Append(@"\row ");
			}
			rtf.Append('}');

			// Bitmap of the cells with their grid lines.
			Bitmap bmp = new Bitmap(w.Sum() + 1, h.Sum() + 1);
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font(System.Drawing.FontFamily.GenericSansSerif, 10f))
			{
				g.Clear(Color.White);
				for (int r = 0, y = 0; r < h.Length; y += h[r++])
					for (int c = 0, x = 0; c < w.Length; x += w[c++])
					{
						g.DrawRectangle(Pens.Silver, x, y, w[c], h[r]);
						g.DrawString(text[r, c], font, Brushes.Black, new RectangleF(x + 2, y + 1, w[c] - 3, h[r] - 1));
					}
			}

			DataObject d = new DataObject();
			d.SetData(DataFormats.Rtf, rtf.ToString());
			d.SetData(DataFormats.Bitmap, bmp);
			// Mono's X11 clipboard drops the Bitmap format; under its type name the image survives there.
			d.SetData(bmp);
			Clipboard.SetDataObject(d, true);
		}
	}
}
