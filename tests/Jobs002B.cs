/*
 * Tests that drive the main window of the program under the p2 alias and check what each job
 * leaves behind. xUnit makes a new instance for every test, so each test gets its own shown form
 * and temp directory, and Dispose closes the form. A test fills the working-box spinners or the
 * macro grid, then clicks controls by name through UI.Click, whose answers handle each window the
 * click opens, in order. The results are read through the form's private fields (print document
 * body, listRender rows, grid) and from the files it writes. Printed output is measured as the
 * dark box of a PDF rasterised by pdftoppm.
 */
extern alias p2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using C1.C1Preview;
using C1.Win.C1FlexGrid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace OverLayPrintMacro.Tests
{
	using Form1 = p2::OverLayPrintMacro1440.Form1;

	// Program 002, part B: layout files, printing, the macro grid, .C1M, the grid editors, the macros and quit.
	public class Jobs002B : IDisposable
	{
		const string Font = "IPAMincho_14_0,0,255_BL_  _  _  ", Char = "100_0mm_100";
		/// <summary>
		/// The .C1L and .C1M files are read back in this code page and compared line for line.
		/// </summary>
		static readonly Encoding Sjis = Encoding.GetEncoding(932);
		/// <summary>
		/// UI.Start shows the form and pumps messages before any test step runs.
		/// </summary>
		readonly Form1 f = UI.Start(() => new Form1());
		readonly string dir = UI.TempDir();

		public void Dispose() { f.Dispose(); }

		/// <summary>
		/// These read private fields by reflection on each use; Body is the live list, so tests
		/// take a ToArray snapshot before changing the page.
		/// </summary>
		C1PrintDocument Doc { get { return (C1PrintDocument)UI.Field(f, "c1PrintDocument1"); } }
		List<RenderObject> Body { get { return Doc.Body.Children; } }
		List<string> Rows { get { return (List<string>)UI.Field(f, "listRender"); } }
		C1FlexGrid Flex { get { return UI.Get<C1FlexGrid>(f, "flex"); } }


		// Grid row r, columns 1.. from the given cells.
		void Row(int r, params object[] cells)
		{
			// Column 0 is left alone, and each value is stored as given, either string or decimal.
			for (int c = 0; c < cells.Length; c++) Flex[r, c + 1] = cells[c];
		}

		static string Mm(RenderObject o)
		{
			// Type name plus position and size in one string, e.g. "RenderText 20,30 60x10", so
			// one comparison checks the kind and the geometry.
			return o.GetType().Name + " " + o.X.Value + "," + o.Y.Value + " " + o.Width.Value + "x" + o.Height.Value;
		}

		static Action<Form> Set(string name, object value, Action<Form> then = null)
		{
			// Sets one control by its kind: a RadioButton is checked whatever the value, and a
			// ComboBox takes an index only for an int, otherwise text. It then runs `then`, which
			// defaults to pressing btnOK. Nesting, as in Set("numericUpDownX", 10,
			// Set("numericUpDownY", 5)), fills several controls of one dialog, and only the
			// innermost call presses OK.
			return d =>
			{
				Control c = UI.Get<Control>(d, name);
				if (c is NumericUpDown) ((NumericUpDown)c).Value = Convert.ToDecimal(value);
				else if (c is RadioButton) ((RadioButton)c).Checked = true;
				else if (c is ComboBox && value is int) ((ComboBox)c).SelectedIndex = (int)value;
				else c.Text = (string)value;
				(then ?? UI.Press("btnOK"))(d);
			};
		}

		// A page-sized background with a black 20 mm block at (20 mm, 20 mm), loaded as the watermark.
		void Background()
		{
			string png = Path.Combine(dir, "bg.png");
			// 210 by 297 pixels, the page size in mm; the print tests expect the block's corner at
			// 20,20 mm.
			using (Bitmap b = new Bitmap(210, 297))
			{
				using (Graphics g = Graphics.FromImage(b)) { g.Clear(Color.White); g.FillRectangle(Brushes.Black, 20, 20, 20, 20); }
				b.Save(png);
			}
			// The answers are the file dialog, then a Yes on the message that follows.
			UI.Click(f, "buttonLoadImageFilter", false, UI.File(png), UI.Press("Yes"));
		}

		// The box (mm) around the dark pixels of page 1 of a PDF, from pdftoppm at one pixel per mm.
		static int[] Dark(string pdf)
		{
			string o = Path.Combine(UI.TempDir(), "p");
			// 25.4 dpi gives one pixel per mm; -singlefile writes page 1 to o.pgm. The wait
			// ensures the file exists before it is read.
			Process.Start("pdftoppm", "-r 25.4 -gray -singlefile \"" + pdf + "\" " + o).WaitForExit();
			byte[] b = File.ReadAllBytes(o + ".pgm");
			// The PGM header is "P5", width, height and maxval separated by newlines or spaces, so
			// h[1] is the width and h[2] the height.
			string[] h = Encoding.ASCII.GetString(b, 0, 20).Split('\n', ' ');
			// The pixel data is the last n bytes, and s skips the header.
			int w = int.Parse(h[1]), n = w * int.Parse(h[2]), s = b.Length - n;
			// The minima start above any reachable value and the maxima at 0, so the first dark
			// pixel replaces them; a page with no dark pixel returns {w, n, 0, 0}.
			int[] r = { w, n, 0, 0 };
			for (int i = 0; i < n; i++)
				if (b[s + i] < 128) r = new[] { Math.Min(r[0], i % w), Math.Min(r[1], i / w), Math.Max(r[2], i % w), Math.Max(r[3], i / w) };
			return r;
		}

		static void Near(int[] mm, int[] box)
		{
			// Each of the four edges may be off by at most 1 mm; on failure the message shows the
			// measured box.
			Assert.True(mm.Zip(box, (a, b) => Math.Abs(a - b)).Max() <= 1, string.Join(",", box));
		}


		// Sheet1 with the given rows from B2 on.
		static string Xls(string path, params string[][] rows)
		{
			HSSFWorkbook wb = new HSSFWorkbook();
			ISheet sh = wb.CreateSheet("Sheet1");
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < rows[r].Length; c++) (sh.GetRow(r + 1) ?? sh.CreateRow(r + 1)).CreateCell(c + 1).SetCellValue(rows[r][c]);
			using (FileStream s = File.Create(path)) wb.Write(s);
			return path;
		}

		[Fact]
		public void Layout_saves_C1D_and_C1L_then_loads_the_same_page()
		{
			UI.Box(f, 20, 30, 80, 50);
			UI.Click(f, "buttonRectangle", false);
			UI.Box(f, 10, 100, 60, 120);
			UI.Click(f, "buttonRenderLine", false);
			string c1d = Path.Combine(dir, "lay.C1D");
			// Snapshots taken before saving are compared after the reload.
			string[] page = Body.Select(Mm).ToArray(), rows = Rows.ToArray();
			// Mono cannot serialize PrinterSettings: .C1D and .C1L are written, then the .C1O error shows and is rethrown.
			Assert.Throws<SerializationException>(() => UI.Click(f, "buttonRenderSave", false, UI.File(c1d), UI.Says("セーブしました", "OK"), UI.Says("prtSetWO", "OK")));
			// The .C1L file holds the listRender rows, one per line.
			Assert.Equal(rows, File.ReadAllLines(Path.Combine(dir, "lay.C1L"), Sjis));
			// Coordinates are listed zero-padded to one decimal, in the order X1, Y1, X2, Y2.
			Assert.StartsWith("矩形　　　　　　 ｜ 020.0mm ｜ 030.0mm ｜ 080.0mm ｜ 050.0mm", rows[0]);
			File.Delete(Path.Combine(dir, "lay.C1O"));  // left truncated by the failed serialization; loading it would throw
			UI.Click(f, "buttonClearAll", false, UI.Press("Yes"));
			Assert.Empty(Body);
			UI.Click(f, "buttonRenderLoad", false, UI.File(c1d), UI.Says("ロードしました", "OK"));
			// The reload rebuilds the same objects at the same places and the same rows.
			Assert.Equal(page, Body.Select(Mm));
			Assert.Equal(rows, Rows);
			// a .C1O that holds anything but printer settings is refused by the binder (it was made, then cast)
			using (FileStream s = File.Create(Path.Combine(dir, "lay.C1O"))) new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(s, new System.Collections.ArrayList());
			// The refused file shows the prtSetWO message, and the exception then reaches the
			// test.
			Assert.Throws<SerializationException>(() => UI.Click(f, "buttonRenderLoad", false, UI.File(c1d), UI.Says("prtSetWO", "OK")));
		}

		[Fact]
		public void Print_with_the_background_to_the_PDF_queue()
		{
			Background();
			UI.Box(f, 100, 100, 120, 120);
			UI.Click(f, "button52", false);
			string[] before = UI.Pdfs();
			UI.Click(f, "buttonPrint", false, UI.Pdf);
			// The expected box runs from the background block's corner (20,20) to the item's far
			// corner (120,120), so the watermark was printed along with the item.
			Near(new[] { 20, 20, 120, 120 }, Dark(UI.NewPdfs(before, 1).Single()));
		}

		[Fact]
		public void Print_without_the_background_shifts_by_the_offsets_and_restores_every_item()
		{
			Background();
			UI.Box(f, 100, 100, 120, 120);
			UI.Click(f, "button52", false);
			UI.Box(f, 30, 150, 60, 160);
			UI.Click(f, "buttonRenderLine", false);
			RenderObject wm = Doc.PageLayout.Watermark;
			string[] page = Body.Select(Mm).ToArray(), before = UI.Pdfs();
			// Shift opens the offset dialog, where X is set to 10 and Y to 5. The plain click that
			// follows prints with those offsets.
			UI.Click(f, "buttonPrintWObase", true, UI.Pdf, Set("numericUpDownX", 10, Set("numericUpDownY", 5)));
			UI.Click(f, "buttonPrintWObase", false, UI.Pdf);
			// The 100..120 item moved 10 mm right and 5 mm down; the block at 20,20 lies outside
			// the box, so the watermark was left out.
			Near(new[] { 110, 105, 130, 125 }, Dark(UI.NewPdfs(before, 1).Single()));
			// After printing, the same watermark object is back and every body item has its old
			// place and size.
			Assert.Same(wm, Doc.PageLayout.Watermark);
			Assert.Equal(page, Body.Select(Mm));
		}

		[Fact]
		public void Grid_gets_the_box_and_styles_rows_are_added_inserted_removed_and_cleared()
		{
			C1FlexGrid g = Flex;
			g.Row = 1;
			g[1, 1] = "チェックＭｋ";
			UI.Box(f, 10, 20, 30, 25);
			// The working box goes into the current row, and the message names that row.
			UI.Click(f, "buttonCopyToGrid", false, UI.Says("1 行目", "OK"));
			// Columns 2 to 10 get the default mark, the box as decimals, an empty question and the
			// default font, line and character specs.
			Assert.Equal(new object[] { "x,14", 10m, 20m, 30m, 25m, null, "IPAMincho_12_0,0,0_  _  _  _  ", "0.1mm_0,0,0_実線_0mm", "100_0mm_100" },
				Enumerable.Range(2, 9).Select(c => g[1, c]));
			// The cursor moves on to the next row.
			Assert.Equal(2, g.Row);
			g[2, 8] = Font;
			UI.Box(f, 40, 50, 60, 70);
			UI.Click(f, "button51", false, UI.Press("OK"));
			// With a font already in column 8, only the box is written; the mark and the font cell
			// are kept.
			Assert.Equal(new object[] { null, 40m, 50m, 60m, 70m, null, Font }, Enumerable.Range(2, 7).Select(c => g[2, c]));
			g.Col = 8;
			// Selecting the font column shows the spec decoded, and textBox4 shows the row.
			Assert.Equal("IPAMincho 14Pt 色:0,0,255 太字:Yes 斜体:No 下線:No 取消:No", UI.Get<TextBox>(f, "textBox3").Text);
			Assert.Equal("2 行", UI.Get<TextBox>(f, "textBox4").Text);
			int n = g.Rows.Count;
			g.Row = 1;
			UI.Click(f, "buttonInsertRow", false);
			UI.Click(f, "buttonAddRow", false);
			// Inserting at row 1 pushes the mark row down to 2, and adding appends a row, so there
			// are two more rows.
			Assert.Equal(new object[] { n + 2, null, "チェックＭｋ" }, new object[] { g.Rows.Count, g[1, 1], g[2, 1] });
			// Removal takes the current row, the empty inserted one, so the mark row returns to 1.
			UI.Click(f, "buttonRemoveRow", false, UI.Says("1 行目を削除", "OK"));
			Assert.Equal(new object[] { n + 1, "チェックＭｋ" }, new object[] { g.Rows.Count, g[1, 1] });
			UI.Click(f, "buttonGridClear", false, UI.Press("Yes"));
			// Clearing empties the cells but keeps the header titles in row 0.
			Assert.Equal(new object[] { null, null, "タイプ", "内容" }, new object[] { g[1, 1], g[2, 8], g[0, 1], g[0, 11] });
		}

		[Fact]
		public void Macro_saves_to_C1M_and_loads_back_as_11_bar_fields_in_code_page_932()
		{
			// The dotted directory name puts a second dot in the path before the file's own .C1M.
			string m = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "v1.2")).FullName, "m.C1M");
			// Each line is the eleven grid columns joined by '|', with empty cells kept as empty
			// fields.
			string[] lines = { "文字列左|'＊'5|20|30|80|40|氏名は？|" + Font + "|0.1mm_0,0,0_実線_0mm|" + Char + "|c(Sheet1,B2)", "直線||5|6|7|8|||0.2mm_0,0,0_点線_0mm||" };
			Row(1, lines[0].Split('|'));
			Row(2, lines[1].Split('|'));
			UI.Click(f, "buttonMacroSave", false, UI.File(m), UI.Says("セーブしました", "OK"));
			Assert.Equal(lines, File.ReadAllLines(m, Sjis));
			UI.Click(f, "buttonGridClear", false, UI.Press("Yes"));
			// Row 3 gets a value after clearing; the load must empty it again.
			Flex[3, 1] = "矩形";
			UI.Click(f, "buttonMacroLoad", false, UI.File(m), UI.Says("ロードしました", "OK"));
			for (int r = 1; r <= 2; r++) Assert.Equal(lines[r - 1].Split('|'), Enumerable.Range(1, 11).Select(c => Convert.ToString(Flex[r, c])));
			Assert.Null(Flex[3, 1]);
		}

		void ShiftClick(int col, params Action<Form>[] answers)
		{
			// The editor opened depends on the current column; the current row supplies its
			// values.
			Flex.Col = col;
			UI.Click(f, "flex", true, answers);
		}

		[Fact]
		public void Shift_click_on_a_grid_cell_opens_the_editor_of_its_column()
		{
			C1FlexGrid g = Flex;
			Row(1, "チェックＭｋ", "", 12.5m, 20m, 40m, 30m);
			g.Row = 1;
			// Shift-clicking a coordinate cell copies the row's box into the four main spinners
			// and opens no window, since any window would make UI.Run throw.
			ShiftClick(3);
			Assert.Equal(new[] { 12.5m, 20m, 40m, 30m }, Enumerable.Range(1, 4).Select(i => UI.Get<NumericUpDown>(f, "numericUpDown" + i).Value));
			// Mark index 1 with 12 pt is written as "レ,12".
			ShiftClick(2, Set("comboBoxMark", 1, Set("numericUpDownPt", 12)));
			Assert.Equal("レ,12", g[1, 2]);
			Row(1, "均等文字右", "'*'6");
			ShiftClick(2, d =>
			{
				Assert.Equal(new object[] { "*", 6m, true }, new object[] { UI.Get<TextBox>(d, "textBoxFill").Text, UI.Get<NumericUpDown>(d, "numericUpDownNum").Value, UI.Get<RadioButton>(d, "radioButtonRight").Checked });
				// Alignment lives in the type name and the fill and count live in the spec, so
				// this edit changes both cells.
				Set("textBoxFill", "＃", Set("numericUpDownNum", 8, Set("radioButtonLeft", true)))(d);
			});
			Assert.Equal(new[] { "均等文字左", "'＃'8" }, new[] { g[1, 1], g[1, 2] });
			ShiftClick(7, Set("textBoxAnswer", "氏名は？"));
			Assert.Equal("氏名は？", g[1, 7]);
			ShiftClick(8, UI.Press("No"), UI.Press("OK"));
			Assert.Matches("^IPAMincho_12_0,0,0_  _  _  _  $", (string)g[1, 8]);
			// The line spec reads width_colour_dash_radius: 0.5 mm, dash index 2 (破線), 2 mm
			// radius.
			ShiftClick(9, Set("numericUpDownWidth", 0.5, Set("numericUpDownRadius", 2, Set("comboBoxDash", 2))));
			Assert.Equal("0.5mm_0,0,0_破線_2mm", g[1, 9]);
			ShiftClick(10, Set("numericUpDownLine", 120, Set("numericUpDownSpacing", 0.5, Set("numericUpDownWidth", 90))));
			Assert.Equal("120_0.5mm_90", g[1, 10]);
			ShiftClick(11, Set("comboBoxSheet", "Data", Set("textBoxCell", "b3")));
			// The sheet and the cell are combined, and the cell is upper-cased from b3 to B3.
			Assert.Equal("c(Data,B3)", g[1, 11]);
		}

		[Fact]
		public void Step_macro_places_text_a_rounded_box_even_text_and_a_check_mark()
		{
			Row(1, "文字列左", "", "20", "30", "80", "40", "氏名は？", Font, "", Char);
			Row(2, "矩形", "", "10", "50", "60", "70", "枠？", "", "0.2mm_255,0,0_実線_3mm");
			Row(3, "均等文字右", "'＊'5", "100", "20", "150", "30", "", Font, "", Char);
			Row(4, "チェックＭｋ", "レ,12", "5", "5", "", "", "済？");
			Row(5, "チェックＭｋ", "○,12", "5", "20", "", "", "丸？");
			Row(6, "チェックＭｋ", "z,12", "5", "35", "", "", "z？");
			Row(7, "均等文字左", "'＊", "100", "40", "150", "50", "", Font, "", Char);
			// Each button33 click runs the current grid row and moves on to the next; here row 1's
			// question dialog gets the typed name.
			UI.Click(f, "button33", false, d =>
			{
				Assert.Equal("氏名は？", UI.Get<Label>(d, "labelQuestion").Text);
				Set("richTextBoxInput", "山田")(d);
			});
			UI.Click(f, "button33", false, UI.Says("枠？", "Yes"));
			UI.Click(f, "button33", false, Set("richTextBoxInput", "AB"));
			UI.Click(f, "button33", false, UI.Says("済？", "Yes"));
			// Columns 3 to 6 are corners, not sizes: row 1's 20,30 to 80,40 becomes width 60 and
			// height 10, and row 2's 10,50 to 60,70 becomes 50x20.
			Assert.Equal(new[] { "RenderText 20,30 60x10", "RenderRoundRectangle 10,50 50x20" }, Body.Take(2).Select(Mm));
			RenderText t = (RenderText)Body[0];
			Assert.Equal(new object[] { "山田", "IPAMincho", 14f, Color.Blue.ToArgb(), true }, new object[] { t.Text, t.Style.FontName, t.Style.FontSize, t.Style.TextColor.Value.ToArgb(), t.Style.FontBold });
			// The ellipse width comes from the 3mm radius in row 2's line spec.
			Assert.Equal(3, ((RenderRoundRectangle)Body[1]).RoundRectangle.EllipseWidth.Value);
			Assert.Equal("＊＊＊AB", string.Concat(Body.Skip(2).Take(5).Select(o => ((RenderText)o).Text)));
			// "AB" is padded with ＊ to five characters, each its own text 10 mm wide: the 50 mm
			// span from 100 to 150 divided by 5.
			Assert.Equal(new[] { 100.0, 110, 120, 130, 140 }, Body.Skip(2).Take(5).Select(o => o.X.Value));
			Assert.Equal(new[] { "P", "RenderText 5,5 10x10" }, new[] { ((RenderText)Body[7]).Text, Mm(Body[7]) });
			// Four steps took rows 1 to 4, so row 5 is next.
			Assert.Equal(5, Flex.Row);
			Assert.Contains("山田", Rows[0]);
			// the fifth mark is listed as such (it took the label before it); an unknown mark and an even spec
			// without its width are not run and the row stays (one was added empty, the other threw)
			UI.Click(f, "button33", false, UI.Says("丸？", "Yes"));
			Assert.StartsWith("チェック　　　O", Rows.Last());
			UI.Click(f, "button33", false, UI.Says("z？", "Yes"));
			Assert.Equal(6, Flex.Row);
			Flex.Row = 7;
			UI.Click(f, "button33", false);
			// The body has 1 + 1 + 5 + 1 objects from rows 1 to 4 plus the ○ mark, which makes 9.
			// The z row and row 7 add nothing and leave the cursor in place.
			Assert.Equal(new[] { 7, 9 }, new[] { Flex.Row, Body.Count });
		}

		[Fact]
		public void Excel_record_fills_the_page_from_its_cells()
		{
			string xls = Xls(Path.Combine(dir, "one.xls"), new[] { "東京都", "1" });
			Row(1, "文字列左", "", "20", "30", "100", "40", "", Font, "", Char, "c(Sheet1,B2)");
			Row(2, "チェックＭｋ", "x,14", "30", "50", "", "", "", "", "", "", "c(Sheet1,C2)");
			Row(3, "直線", "", "5", "6", "7", "8", "", "", "0.1mm_0,0,0_実線_0mm", "", "c(Sheet1,C3)");
			// not run: a mark without its size (it threw), a cell of column AA, a range on a sheet not in the book
			Row(4, "チェックＭｋ", "レ", "30", "70", "", "", "", "", "", "", "c(Sheet1,C2)");
			Row(5, "文字列左", "", "20", "80", "100", "90", "", Font, "", Char, "c(Sheet1,AA2)");
			Row(6, "Excelレンジ", "", "20", "100", "100", "120", "", "", "0.1mm_0,0,0_実線_0mm", "", "c(Sheet2,B2-C2)");
			UI.Click(f, "button37", false, UI.File(xls), UI.Says("エクセルのセルの指定が違います。", "OK"));
			// B2 supplies the text, and C2's "1" draws the x mark as "O". Rows 3 to 6 add nothing,
			// and a single wrong-cell message appears.
			Assert.Equal(new[] { "RenderText 20,30 80x10", "RenderText 30,50 10x10" }, Body.Select(Mm));
			Assert.Equal(new[] { "東京都", "O" }, Body.Select(o => ((RenderText)o).Text));
		}

		[Fact]
		public void Batch_prints_rows_checked_1_writes_2_back_and_stops_on_cancel()
		{
			string xls = Xls(Path.Combine(dir, "batch.xls"), new[] { "AB", "", "0" }, new[] { "CD", "", "1" }, new[] { "EF", "", "1" });
			Row(1, "均等文字右", "'＊'5", "100", "20", "150", "30", "", Font, "", Char, "c(Sheet1,B2)");
			// Shift on buttonPrint opens the print dialog, where the PDF queue is picked.
			UI.Click(f, "buttonPrint", true, UI.Pdf);
			// Cells B2 to D4 hold three records, and column D drives option 2.
			Action<Form> sel = Set("textBoxCell", "B2", Set("textBoxCellEnd", "D4", Set("radioButtonOpt2", true)));
			// The record with D = 0 gets no prompt, so the first prompt shows CD; Cancel stops the
			// run.
			UI.Click(f, "button61", false, UI.File(xls), sel, UI.Says("＊＊＊CD", "Cancel"));
			string[] before = UI.Pdfs();
			UI.Click(f, "button61", false, UI.File(xls), sel, d =>
			{
				// 中止 (button50) clicked while the record is on screen; the dialog has the form disabled, so OnClick directly.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(UI.Get<Button>(f, "button50"), new object[] { EventArgs.Empty });
				UI.Says("＊＊＊CD", "Yes")(d);
			}, UI.Says("中止", "OK"));
			UI.NewPdfs(before, 1).Single();
			ISheet sh;
			using (FileStream s = File.OpenRead(xls)) sh = new HSSFWorkbook(s).GetSheet("Sheet1");
			// Only the printed record, D3, was changed to 2; D4 was never reached after the stop.
			Assert.Equal(new[] { "0", "2", "1" }, Enumerable.Range(1, 3).Select(r => sh.GetRow(r).GetCell(3).ToString()));
			Assert.Empty(Body);
			// After the run the page is empty, button37 is usable again and the stop button is
			// hidden.
			Assert.True(UI.Get<Button>(f, "button37").Enabled && !UI.Get<Button>(f, "button50").Visible);
		}

		// A layout row without a font is skipped and the rows below are still drawn (it ended the layout); options 3
		// and 4 without a background and a two-letter column end the run with the buttons back (it returned, or
		// threw); Cancel in option 4 erases the row's objects (they stayed).
		[Fact]
		public void Batch_skips_rows_and_ends_cleanly()
		{
			string xls = Xls(Path.Combine(dir, "batch.xls"), new[] { "AB", "", "1" });
			Row(1, "直線", "", "5", "6", "7", "8", "", "", "0.1mm_0,0,0_実線_0mm");
			Row(2, "文字列左", "", "20", "30", "100", "40", "", Font, "", Char, "c(Sheet1,B2)");
			Action ended = () =>
			{
				Assert.Empty(Body);
				Assert.True(UI.Get<Button>(f, "button37").Enabled && !UI.Get<Button>(f, "button50").Visible);
				Assert.False((bool)UI.Field(f, "ExcelMacro"));
			};
			// Builds the range-and-option dialog answer for a start cell and an option number.
			Func<string, int, Action<Form>> sel = (start, option) => Set("textBoxCell", start, Set("textBoxCellEnd", "D2", Set("radioButtonOpt" + option, true)));
			foreach (int option in new[] { 3, 4 })
			{
				UI.Click(f, "button61", false, UI.File(xls), sel("B2", option), UI.Says("下絵データが有りません", "OK"));
				ended();
			}
			UI.Click(f, "button61", false, UI.File(xls), sel("AA2", 1), UI.Says("セルの指定が違います", "OK"));
			ended();
			Background();
			var drawn = new List<int>();
			UI.Click(f, "button61", false, UI.File(xls), sel("B2", 4), d => { drawn.Add(Body.Count); UI.Press("Cancel")(d); });
			// One object is on the page when the prompt opens; after Cancel, `ended` finds the
			// body empty.
			Assert.Equal(new[] { 1 }, drawn);
			ended();
		}

		[Fact]
		public void Quit_asks_first_then_fails_on_the_printer_settings_under_Mono()
		{
			// The printer settings file sits beside the program's assembly.
			string dat = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "prtSetWO.dat");
			UI.Click(f, "buttonQuit", false, UI.Says("プログラムを終了します", "Cancel"));
			// Cancelling the quit question writes no settings file.
			Assert.False(File.Exists(dat));
			try
			{
				Assert.Throws<SerializationException>(() => UI.Click(f, "buttonQuit", false, UI.Press("OK"), UI.Says("prtSetWO", "OK")));
				Assert.True(f.Visible);
			}
			finally { File.Delete(dat); }
		}
	}
}
