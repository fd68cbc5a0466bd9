using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using C1.C1Excel;
using C1.C1Preview;
using C1.Win.C1FlexGrid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace OverLayPrintMacro.Tests
{
	// Program 001, part B (printing, the macro grid, Excel, quit), then the rules they rest on.
	public class Jobs001B
	{
		const string Font = "IPAGothic_10.5_0,0,255_BL_  _UL_  ", Chars = "100_0mm_100";

		static Form1 Start() { return UI.Start(() => new Form1()); }
		static C1FlexGrid Grid(Form f) { return UI.Get<C1FlexGrid>(f, "flex"); }


		// Types a macro row as the user does: column 1 the type, 2 the spec, 3-6 the box, 7 the question,
		// 8 font, 9 line, 10 spacing, 11 the Excel reference.
		static void Row(Form f, int r, params object[] cells)
		{
			for (int c = 0; c < cells.Length; c++) Grid(f)[r, c + 1] = cells[c];
		}

		// X, Y, width and height in mm.
		static string Mm(RenderObject o) { return o.X.Value + "," + o.Y.Value + "," + o.Width.Value + "," + o.Height.Value; }
		static string[] Places(Form f) { return UI.Items(f).Select(Mm).ToArray(); }

		static void Background(Form f, string dir)
		{
			UI.Click(f, "buttonLoadImageFilter", false, UI.File(FormImage(dir)), UI.Says("下絵ですか？", "Yes"));
		}

		static void Text(Form f, string s, decimal x1, decimal y1, decimal x2, decimal y2)
		{
			UI.Box(f, x1, y1, x2, y2);
			UI.Get<RichTextBox>(f, "richTextBox1").Text = s;
			UI.Click(f, "button11", false);
		}

		// richDialog: notes the question shown, types the answer, OK.
		static Action<Form> Answer(List<string> asked, string text)
		{
			return UI.Dialog(d =>
			{
				asked.Add(UI.Get<Label>(d, "labelQuestion").Text);
				UI.Get<RichTextBox>(d, "richTextBoxInput").Text = text;
			});
		}

		// selExcelDialog of the batch: start cell, end cell (its letter is the check column), print option.
		static Action<Form> Batch(string start, string end, int option)
		{
			return UI.Dialog(d =>
			{
				UI.Get<TextBox>(d, "textBoxCell").Text = start;
				UI.Get<TextBox>(d, "textBoxCellEnd").Text = end;
				UI.Get<RadioButton>(d, "radioButtonOpt" + option).Checked = true;
			});
		}

		// A blank form to use as background: a white A4-shaped page with a few ruled boxes.
		static string FormImage(string dir)
		{
			string path = Path.Combine(dir, "form.png");
			using (Bitmap b = new Bitmap(420, 594))
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				for (int y = 40; y < 560; y += 60) g.DrawRectangle(Pens.SteelBlue, 20, y, 380, 40);
				b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			return path;
		}

		// An .xls with one sheet "Sheet1"; rows[r][c] goes to row r+1, column c (A = 0); null leaves a cell empty.
		static string Book(string dir, params string[][] rows)
		{
			string path = Path.Combine(dir, "data.xls");
			IWorkbook wb = new HSSFWorkbook();
			ISheet s = wb.CreateSheet("Sheet1");
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < rows[r].Length; c++)
					if (rows[r][c] != null) (s.GetRow(r) ?? s.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
			using (FileStream f = new FileStream(path, FileMode.Create)) wb.Write(f, false);
			return path;
		}

		// A cell of a saved .xls as text ("2" for the number 2, "" for empty).
		static string Cell(string path, int row, int col)
		{
			using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				ICell c = new HSSFWorkbook(f).GetSheetAt(0).GetRow(row)?.GetCell(col);
				return c == null ? "" : new DataFormatter().FormatCellValue(c);
			}
		}

		[Fact]
		public void Print_page_one_with_background()
		{
			string dir = UI.TempDir();
			Form1 f = Start();
			Background(f, dir);
			Text(f, "山田太郎", 20, 30, 120, 45);
			string[] before = UI.Pdfs();
			UI.Click(f, "buttonPrint", false, UI.Pdf);
			Assert.True(new FileInfo(UI.NewPdfs(before, 1).Single()).Length > 1000);
			f.Dispose();
		}

		[Fact]
		public void Print_without_background_shifted_then_restored()
		{
			string dir = UI.TempDir();
			Form1 f = Start();
			Background(f, dir);
			Text(f, "山田太郎", 20, 30, 120, 45);
			UI.Box(f, 20, 60, 100, 80);
			UI.Click(f, "buttonRectangle", false);
			UI.Click(f, "buttonRenderLine", false);
			string[] before = Places(f);
			RenderObject form = UI.Doc(f).PageLayout.Watermark;
			// Shift: the printer, then the offsets (not written to toolset.ini).
			UI.Click(f, "buttonPrintWObase", true, UI.Pdf, UI.Dialog(d =>
			{
				UI.Get<NumericUpDown>(d, "numericUpDownX").Value = 2.5m;
				UI.Get<NumericUpDown>(d, "numericUpDownY").Value = -1.5m;
			}));
			Assert.Equal(2.5, (double)UI.Field(f, "offsetX"));
			Assert.Equal(-1.5, (double)UI.Field(f, "offsetY"));
			string[] pdfs = UI.Pdfs();
			UI.Click(f, "buttonPrintWObase", false, UI.Pdf);
			Assert.True(new FileInfo(UI.NewPdfs(pdfs, 1).Single()).Length > 1000);
			Assert.Equal(before, Places(f));
			Assert.Same(form, UI.Doc(f).PageLayout.Watermark);
			f.Dispose();
		}

		[Fact]
		public void Build_the_macro_grid()
		{
			Form1 f = Start();
			C1FlexGrid g = Grid(f);
			UI.Box(f, 10, 20, 60, 30);
			g[1, 1] = "チェックＭｋ";
			g.Row = 1;
			UI.Click(f, "buttonCopyToGrid", false, UI.Says("1 行目に座標、フォント等", "OK"));
			Assert.Equal(new object[] { "チェックＭｋ", "x,14", 10m, 20m, 60m, 30m, null, "IPAMincho_12_0,0,0_  _  _  _  ", "0.1mm_0,0,0_実線_0mm", "100_0mm_100" },
				Enumerable.Range(1, 10).Select(c => g[1, c]));
			Assert.Equal(2, g.Row);
			UI.Box(f, 15, 25, 65, 35);
			UI.Click(f, "buttonCopyToGrid", true, UI.Says("2 行目に座標データのみ", "OK"));
			Assert.Equal(new object[] { 15m, 25m, 65m, 35m, null }, Enumerable.Range(3, 4).Concat(new[] { 8 }).Select(c => g[2, c]));
			Assert.Equal(3, g.Row);

			g.Row = 1;
			g.Col = 8;
			Assert.Equal("IPAMincho 12Pt 色:0,0,0 太字:No 斜:No 下線:No 取消:No", UI.Get<TextBox>(f, "textBox3").Text);
			Assert.Equal("1 行", UI.Get<TextBox>(f, "textBox4").Text);
			g.Col = 9;
			Assert.Equal("線幅:0.1mm 線色:0,0,0 線種:実線 角半径:0mm", UI.Get<TextBox>(f, "textBox3").Text);

			int rows = g.Rows.Count;
			UI.Click(f, "buttonAddRow", false);
			Assert.Equal(rows + 1, g.Rows.Count);
			g.Row = 1;
			UI.Click(f, "buttonInsertRow", false);
			Assert.Null(g[1, 1]);
			Assert.Equal("チェックＭｋ", g[2, 1]);
			g.Row = 1;
			UI.Click(f, "buttonRemoveRow", false, UI.Says("1 行目を削除します。", "OK"));
			Assert.Equal("チェックＭｋ", g[1, 1]);
			Assert.Equal(rows + 1, g.Rows.Count);
			UI.Click(f, "buttonGridClear", false, UI.Says("マクロ消去しますか？", "Yes"));
			Assert.Null(g[1, 1]);
			Assert.Null(g[2, 3]);
			Assert.Equal("タイプ", g[0, 1]);
			Assert.Equal("内容", g[0, 11]);
			f.Dispose();
		}

		// Also the mends of Form1.ExecMacro.cs: a mark is 10 mm wide (was RenderX), a rectangle is rounded by the row's radius.
		[Fact]
		public void Run_the_macro_step_by_step()
		{
			Form1 f = Start();
			Row(f, 1, "文字列左", null, 10, 10, 100, 20, "氏名", Font, null, Chars);
			Row(f, 2, "縦一行", null, 180, 10, 190, 80, "住所", Font, null, Chars);
			Row(f, 3, "直線", null, 10, 30, 100, 30, "下線を引く", null, "0.5mm_255,0,0_破線_0mm");
			Row(f, 4, "矩形", null, 10, 40, 60, 70, "枠を描く", null, "0.2mm_0,0,0_実線_3mm");
			Row(f, 5, "チェックＭｋ", "レ,14", 70, 40, null, null, "済み？");
			Grid(f).Row = 1;
			var asked = new List<string>();
			UI.Click(f, "button33", false, Answer(asked, "山田太郎"));
			UI.Click(f, "button33", false, Answer(asked, "あい"));
			UI.Click(f, "button33", false, UI.Says("下線を引く", "Yes"));
			UI.Click(f, "button33", false, UI.Says("枠を描く", "Yes"));
			UI.Click(f, "button33", false, UI.Says("済み？", "Yes"));
			Assert.Equal(new[] { "氏名", "住所" }, asked);
			Assert.Equal(6, Grid(f).Row);

			List<RenderObject> o = UI.Items(f);
			Assert.Equal(new[] { "10,10,90,10", "180,10,10,70", "180,10,10,70", "10,30,90,0", "10,40,50,30", "70,40,10,10" }, o.Select(Mm));
			Assert.Equal(6, ((List<string>)UI.Field(f, "listRender")).Count);
			RenderText name = (RenderText)o[0];
			Assert.Equal("山田太郎", name.Text);
			Assert.Equal("IPAGothic", name.Style.FontName);
			Assert.Equal(10.5f, name.Style.FontSize);
			Assert.True(name.Style.FontBold.Value);
			Assert.Equal("あ\rい\r", ((RenderText)o[1]).Text);
			Assert.Equal(270f, o[2].Style.TextAngle);
			Assert.IsType<RenderLine>(o[3]);
			Assert.Equal(3, Assert.IsType<RenderRoundRectangle>(o[4]).RoundRectangle.EllipseWidth.Value);
			Assert.Equal("P", ((RenderText)o[5]).Text);

			// Cancel in the input draws nothing and stays on the row (it drew the empty text and went on);
			// an even spec without its width and a mark without its size are not run (they threw).
			Row(f, 6, "文字列左", null, 10, 80, 100, 90, "名前", Font, null, Chars);
			Row(f, 7, "均等文字左", "'*", 10, 100, 100, 110, "番号", Font, null, Chars);
			Row(f, 8, "チェックＭｋ", "レ", 70, 60, null, null, "確認？");
			UI.Click(f, "button33", false, UI.Press("btnCancel"));
			Assert.Equal(6, Grid(f).Row);
			Grid(f).Row = 7;
			UI.Click(f, "button33", false);
			Assert.Equal(7, Grid(f).Row);
			Grid(f).Row = 8;
			UI.Click(f, "button33", false, UI.Says("確認？", "Yes"));
			Assert.Equal(8, Grid(f).Row);
			Assert.Equal(6, UI.Items(f).Count);
			f.Dispose();
		}

		[Fact]
		public void One_Excel_record_fills_the_page()
		{
			string dir = UI.TempDir();
			string xls = Book(dir, new[] { "Item", "Qty" }, new[] { "apple", "3" }, new[] { "りんご", null, "1" });
			Form1 f = Start();
			Row(f, 1, "文字列左", null, 10, 10, 100, 20, null, Font, null, Chars, "c(Sheet1,A3)");
			Row(f, 2, "矩形", null, 10, 30, 50, 40, null, null, "0.3mm_0,0,0_実線_0mm", null, "c(Sheet1,C3)");
			Row(f, 3, "直線", null, 10, 45, 50, 45, null, null, "0.3mm_0,0,0_実線_0mm", null, "c(Sheet1,D3)");
			Row(f, 4, "Excelレンジ", null, 10, 50, 100, 80, null, null, "0.3mm_0,0,0_実線_0mm", null, "c(Sheet1,A1-B2)");
			UI.Click(f, "button37", false, UI.File(xls));

			List<RenderObject> o = UI.Items(f);
			// The line's cell D3 is blank, so no line.
			Assert.Equal(new[] { "10,10,90,10", "10,30,40,10", "10,50,90,30" }, o.Select(Mm));
			Assert.Equal("りんご", ((RenderText)o[0]).Text);
			Assert.IsType<RenderRectangle>(o[1]);
			// The range is ASCII: Mono's RichTextBox.Rtf writes other characters as broken \'xxxx escapes.
			using (RichTextBox rtf = new RichTextBox { Rtf = Assert.IsType<RenderRichText>(o[2]).Rtf })
				Assert.Equal(new[] { "Item", "Qty", "apple", "3" }, rtf.Text.Split(new[] { '\t', '\n', '\r', ' ' }, StringSplitOptions.RemoveEmptyEntries));
			Assert.Equal(3, ((List<string>)UI.Field(f, "listRender")).Count);
			f.Dispose();
		}

		[Fact]
		public void Batch_prints_rows_marked_1_and_writes_2()
		{
			string dir = UI.TempDir();
			// The last row is blank: nothing to print, so it is left at 1 and the run goes on to its end
			// (it returned there with the book unsaved and the buttons switched).
			string xls = Book(dir, new[] { "名前", "印刷" }, new[] { "山田", "1" }, new[] { "鈴木", "0" }, new[] { "佐藤", "1" }, new[] { null, "1" });
			Form1 f = Start();
			Row(f, 1, "文字列左", null, 20, 30, 120, 45, null, Font, null, Chars, "c(Sheet1,A2)");
			UI.Click(f, "buttonPrint", true, UI.Pdf);
			string[] before = UI.Pdfs();
			UI.Click(f, "button37", true, UI.File(xls), Batch("A2", "B5", 1));
			Assert.Equal(2, UI.NewPdfs(before, 2).Length);
			Assert.Equal(new[] { "2", "0", "2", "1" }, new[] { 1, 2, 3, 4 }.Select(r => Cell(xls, r, 1)));
			Assert.Empty(UI.Items(f));
			Assert.True(UI.Get<Button>(f, "button37").Enabled);
			Assert.False(UI.Get<Button>(f, "button50").Visible);
			f.Dispose();
		}

		// The mends of Form1.ExecExcel.cs: a blank 縦一行 cell draws nothing (it drew the previous record again), and
		// after a Cancel the next batch runs to its end and saves (returnFlag stayed set).
		[Fact]
		public void Batch_blank_vertical_cell_and_run_after_cancel()
		{
			string dir = UI.TempDir();
			string xls = Book(dir, new[] { "名前", "印刷", "住所" }, new[] { "山田", "1", "あい" }, new[] { "鈴木", "1" });
			Form1 f = Start();
			Row(f, 1, "文字列左", null, 20, 30, 120, 45, null, Font, null, Chars, "c(Sheet1,A2)");
			Row(f, 2, "縦一行", null, 180, 10, 190, 80, null, Font, null, Chars, "c(Sheet1,C2)");
			UI.Click(f, "buttonPrint", true, UI.Pdf);
			var drawn = new List<int>();
			Func<string, Action<Form>> ask = key => d => { drawn.Add(UI.Items(f).Count); UI.Press(key)(d); };
			UI.Click(f, "button37", true, UI.File(xls), Batch("A2", "B3", 2), ask("No"), ask("Cancel"));
			Assert.Equal(new[] { 3, 1 }, drawn);
			string[] before = UI.Pdfs();
			UI.Click(f, "button37", true, UI.File(xls), Batch("A2", "B3", 1));
			Assert.Single(UI.NewPdfs(before, 1));
			Assert.Equal(new[] { "3", "2" }, new[] { 1, 2 }.Select(r => Cell(xls, r, 1)));
			f.Dispose();
		}

		// The mends of Form1.ExecExcel.cs: a layout row without a font is skipped and the rows below it are still drawn
		// (it ended the layout); options 3 and 4 without a background, and cells of a two-letter column, end
		// the run with the buttons back (it returned, or threw); Cancel in option 4 erases the row's objects.
		[Fact]
		public void Batch_skips_rows_and_ends_cleanly()
		{
			string dir = UI.TempDir();
			string xls = Book(dir, new[] { "名前", "印刷" }, new[] { "山田", "1" }, new[] { "鈴木", "1" });
			Form1 f = Start();
			Row(f, 1, "直線", null, 10, 45, 50, 45, null, null, "0.3mm_0,0,0_実線_0mm");
			Row(f, 2, "文字列左", null, 20, 30, 120, 45, null, Font, null, Chars, "c(Sheet1,A2)");
			Action ended = () =>
			{
				Assert.Empty(UI.Items(f));
				Assert.True(UI.Get<Button>(f, "button37").Enabled);
				Assert.False(UI.Get<Button>(f, "button50").Visible);
				Assert.False((bool)UI.Field(f, "ExcelMacro"));
			};
			foreach (int option in new[] { 3, 4 })
			{
				UI.Click(f, "button37", true, UI.File(xls), Batch("A2", "B3", option), UI.Says("下絵データが有りません", "OK"));
				ended();
			}
			UI.Click(f, "button37", true, UI.File(xls), Batch("AA2", "B3", 1), UI.Says("セルの指定が違います", "OK"));
			ended();
			Background(f, dir);
			var drawn = new List<int>();
			UI.Click(f, "button37", true, UI.File(xls), Batch("A2", "B3", 4), d => { drawn.Add(UI.Items(f).Count); UI.Press("Cancel")(d); });
			Assert.Equal(new[] { 1 }, drawn);
			ended();
			f.Dispose();
		}

		[Fact]
		public void Quit_confirms_and_boxes_refuse_edits()
		{
			Form1 f = Start();
			UI.Click(f, "buttonQuit", false, UI.Says("プログラムを終了します。", "Cancel"));
			Assert.True(f.Visible);
			foreach (string box in new[] { "textBox1", "textBox2", "textBox3" })
				UI.Click(f, box, false, UI.Says("この欄は変更出来ません", "OK"));
			// Mono cannot serialize PrinterSettings, so OK shows the error and throws, and the form stays.
			// Without overlay settings (ps) the error is the normal printer's: prtSet (was "prtSetWO").
			UI.SetField(f, "ps", null);
			string app = Path.GetDirectoryName(typeof(Form1).Assembly.Location), dir = UI.TempDir();
			try
			{
				Assert.Throws<SerializationException>(() => UI.Click(f, "buttonQuit", false, UI.Press("OK"), UI.Says("(prtSet)", "OK")));
				Assert.Throws<SerializationException>(() => UI.Click(f, "buttonRenderSave", false, UI.File(Path.Combine(dir, "a.C1D")),
					UI.Says("セーブしました", "OK"), UI.Says("(prtSet)", "OK")));
			}
			finally
			{
				File.Delete(Path.Combine(app, "prtSet.dat"));
			}
			Assert.True(f.Visible);
			f.Dispose();
		}

		//------------------------------------------------ rules

		// Each item is moved by the offsets while the background-less page is out, then put back (batch, option 4).
		[Fact]
		public void Offset_print_moves_every_item_and_puts_it_back()
		{
			string dir = UI.TempDir();
			string xls = Book(dir, new[] { "名前", "印刷" }, new[] { "山田", "1" });
			Form1 f = Start();
			Background(f, dir);
			Text(f, "山田太郎", 20, 30, 120, 45);
			UI.Click(f, "buttonRenderLine", false);
			UI.Box(f, 130, 30, 180, 60);
			UI.Click(f, "buttonLoadImagePart", false, UI.File(FormImage(dir)), UI.Says("下絵ですか？", "No"));
			UI.Click(f, "buttonPrintWObase", true, UI.Pdf, UI.Dialog(d =>
			{
				UI.Get<NumericUpDown>(d, "numericUpDownX").Value = 2.5m;
				UI.Get<NumericUpDown>(d, "numericUpDownY").Value = -1.5m;
			}));
			string[] before = Places(f);
			RenderObject form = UI.Doc(f).PageLayout.Watermark;
			string[] during = null;
			RenderObject formDuring = form;
			UI.Click(f, "button37", true, UI.File(xls), Batch("A2", "B2", 4), d =>
			{
				during = Places(f);
				formDuring = UI.Doc(f).PageLayout.Watermark;
				UI.Press("No")(d);
			});
			Assert.Equal(new[] { "20,30,100,15", "20,30,100,15", "130,30,50,30" }, before);
			Assert.Equal(new[] { "22.5,28.5,100,15", "22.5,28.5,100,15", "132.5,28.5,50,30" }, during);
			Assert.Null(formDuring);
			Assert.Equal(before, Places(f));
			Assert.Same(form, UI.Doc(f).PageLayout.Watermark);
			Assert.Equal("3", Cell(xls, 1, 1));
			f.Dispose();
		}

		// The grid's font, line and spacing strings, written from the current settings and read back into the macro's.
		[Fact]
		public void Grid_strings_go_both_ways()
		{
			Form1 f = Start();
			UI.SetField(f, "C1fontName", "IPA Gothic");
			UI.SetField(f, "C1fontSize", 10.5f);
			UI.SetField(f, "C1fontColor", Color.FromArgb(10, 20, 30));
			UI.SetField(f, "C1fontBold", true);
			UI.SetField(f, "C1fontUnderline", true);
			string font = (string)UI.Call(f, "fontToGrid");
			Assert.Equal("IPA Gothic_10.5_10,20,30_BL_  _UL_  ", font);
			UI.Call(f, "gridToFont", font);
			Assert.Equal(new object[] { "IPA Gothic", 10.5f, Color.FromArgb(10, 20, 30), true, false, true, false },
				new[] { "Name", "Size", "Color", "Bold", "Italic", "Underline", "Strikeout" }.Select(x => UI.Field(f, "M1font" + x)));
			Assert.Equal("IPA Gothic 10.5Pt 色:10,20,30 太字:Yes 斜:No 下線:Yes 取消:No", UI.Call(f, "gridFontToText3", font));

			UI.SetField(f, "C1lfWidth", (Unit)"0.5mm");
			UI.SetField(f, "C1lfColor", Color.FromArgb(200, 0, 0));
			UI.SetField(f, "C1Radius", (Unit)"2mm");
			string line = null;
			foreach (DashStyle ds in new[] { DashStyle.Solid, DashStyle.Dot, DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot })
			{
				UI.SetField(f, "C1lfDashStyle", ds);
				UI.Call(f, "gridToLine", line = (string)UI.Call(f, "lineToGrid"));
				Assert.Equal(ds, UI.Field(f, "M1lfDashStyle"));
			}
			Assert.Equal("0.5mm_200,0,0_二点鎖線_2mm", line);
			Assert.Equal(new object[] { (Unit)"0.5mm", Color.FromArgb(200, 0, 0), (Unit)"2mm" },
				new[] { "M1lfWidth", "M1lfColor", "M1Radius" }.Select(x => UI.Field(f, x)));
			Assert.Equal("線幅:0.5mm 線色:200,0,0 線種:二点鎖線 角半径:2mm", UI.Call(f, "gridLineToText3", line));

			UI.SetField(f, "C1lineSpacing", 120);
			UI.SetField(f, "C1charSpacing", (Unit)"0.5mm");
			UI.SetField(f, "C1charWidth", 90);
			string chars = (string)UI.Call(f, "charToGrid");
			Assert.Equal("120_0.5mm_90", chars);
			UI.Call(f, "gridToChar", chars);
			Assert.Equal(new object[] { 120, (Unit)"0.5mm", 90 }, new[] { "M1lineSpacing", "M1charSpacing", "M1charWidth" }.Select(x => UI.Field(f, x)));
			Assert.Equal("行間:120% 文字間:0.5mm 文字幅:90%", UI.Call(f, "gridCharToText3", chars));
			// An empty cell shows nothing.
			foreach (string m in new[] { "gridFontToText3", "gridLineToText3", "gridCharToText3" }) Assert.Equal("", UI.Call(f, m, ""));
			f.Dispose();
		}

		// c(Sheet,Cell) reads one cell of the loaded book; c(Sheet,A1-C3) pastes a range as RTF; anything else gives "".
		[Fact]
		public void Excel_references_and_their_refusals()
		{
			string dir = UI.TempDir();
			string xls = Book(dir, new[] { "品名", "数量" }, new[] { "りんご", "3" });
			Form1 f = Start();
			((C1XLBook)UI.Field(f, "wb")).Load(xls, true);
			UI.SetField(f, "C1ExcelName", xls);
			Func<string, string> cell = s => (string)UI.Call(f, "cellString", s), range = s => (string)UI.Call(f, "getRangeObj", s);
			Assert.Equal(new[] { "りんご", "3", "" }, new[] { "c(Sheet1,A2)", "c(Sheet1,B2)", "c(Sheet1,C9)" }.Select(cell));
			foreach (string bad in new[] { "Sheet1,A2", "c(Sheet1,A2", "c(Sheet2,A2)", "c(Sheet1,a2)", "c(Sheet1,A0)", "c(Sheet1,AA2)", "" })
				Assert.Equal("", cell(bad));

			foreach (string bad in new[] { "c(Sheet1,A2)", "(Sheet1,A1-B2)", "c(Sheet1,A1-B2" })
				Assert.Equal("", range(bad));
			Assert.Equal("Excel Range", range("c(Sheet1,A1-B2)"));
			// a sheet that is not in the book closes it and gives "" (it threw)
			string r = null;
			UI.Run(() => r = range("c(Sheet2,A1-B2)"), UI.Says("エクセルのセルの指定が違います。", "OK"));
			Assert.Equal("", r);
			Assert.Contains("りんご", UI.Get<RichTextBox>(f, "richTextBox1").Text);
			UI.SetField(f, "C1ExcelName", Path.Combine(dir, "none.xls"));
			UI.Run(() => r = range("c(Sheet1,A1-B2)"), UI.Says("EXCELのデータか確認して下さい。", "OK"));
			Assert.Equal("", r);
			f.Dispose();
		}
	}
}
