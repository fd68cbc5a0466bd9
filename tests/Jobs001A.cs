using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using C1.C1Preview;
using Xunit;

namespace OverLayPrintMacro.Tests
{
	// Program 001, part A: pictures, the working box, styles, the source text, placing text and shapes, removing
	// items and layout files. Each job is driven from Form1 as Program starts it, asserting what the job put
	// into the document (objects and their mm box), listRender and the files; then the rules the jobs rest on.
	public class Jobs001A
	{
		static Form1 Start() { return UI.Start(() => new Form1()); }
		static string[] Labels(Form f) { return UI.Rows(f).Select(r => r.Substring(0, 8).TrimEnd('　')).ToArray(); }
		static NumericUpDown Num(Form f, int i) { return UI.Get<NumericUpDown>(f, "numericUpDown" + i); }
		static void Text(Form f, string s) { UI.Get<RichTextBox>(f, "richTextBox1").Text = s; }
		static string Caption(Form f, string button) { return UI.Get<Button>(f, button).Text; }
		static void Set(Form d, string name, decimal v) { UI.Get<NumericUpDown>(d, name).Value = v; }
		static void Pick(Form d, string name, int i) { UI.Get<ComboBox>(d, name).SelectedIndex = i; }



		static string Png(string dir, Color c)
		{
			string p = Path.Combine(dir, "form.png");
			using (Bitmap b = new Bitmap(40, 60))
			{
				using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
				b.Save(p, ImageFormat.Png);
			}
			return p;
		}

		// Mono cannot serialize PrinterSettings: the save writes .C1D and .C1L, reports the .C1O error and rethrows.
		static void Save(Form f, string path)
		{
			Assert.Throws<SerializationException>(() => UI.Click(f, "buttonRenderSave", false, UI.File(path),
				UI.Says("セーブしました", "OK"), UI.Says("エラーが発生しました", "OK")));
		}

		[Fact]
		public void Background_pictures_filter_and_scanner()
		{
			string dir = UI.TempDir(), red = Png(dir, Color.Red), scan = Path.Combine(dir, "scan.bmp");
			Form1 f = Start();
			try
			{
				// whole page: Yes makes it the background (not listed), No places it
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(red), UI.Says("下絵ですか", "Yes"));
				UI.At(UI.Doc(f).PageLayout.Watermark, 0, 0, 210, 297);
				Assert.Empty(UI.Items(f));
				UI.Click(f, "buttonBaseClear", false);
				Assert.Null(UI.Doc(f).PageLayout.Watermark);
				UI.Box(f, 10, 20, 60, 50);
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(red), UI.Press("No"));
				UI.Box(f, 10, 20, 60, 50);
				UI.Click(f, "buttonLoadImagePart", false, UI.File(red), UI.Press("No"));
				// the xps window with an image file (WPF does not run under Mono)
				UI.Click(f, "buttonFromXPS", false,
					UI.Dialog(x => UI.Run(() => UI.Get<Button>(x, "btnOpen").PerformClick(), UI.File(red))), UI.Press("No"));
				// filter settings: the grey preset; Shift then sends the picture through OutImage
				UI.Click(f, "buttonBaseCond", false, UI.Dialog(d => Pick(d, "comboBoxFilter", 1)));
				UI.Box(f, 10, 20, 60, 50);
				UI.Click(f, "buttonLoadImagePart", true, UI.File(red), UI.Press("No"));

				Assert.Equal(new[] { "画像全面", "画像範囲", "ＸＰＳ全面", "画像フィルタ範囲" }, Labels(f));
				Assert.StartsWith("画像全面　　　　 ｜ 000.0mm ｜ 000.0mm ｜ 210.0mm ｜ 297.0mm", UI.Rows(f)[0]);
				UI.At(UI.Items(f)[0], 0, 0, 210, 297);
				UI.At(UI.Items(f)[1], 10, 20, 50, 30);
				UI.At(UI.Items(f)[2], 0, 0, 210, 297);
				UI.At(UI.Items(f)[3], 10, 20, 50, 30);
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)((RenderImage)UI.Items(f)[1]).Image).GetPixel(5, 5).ToArgb());
				Color grey = ((Bitmap)((RenderImage)UI.Items(f)[3]).Image).GetPixel(5, 5);
				Assert.All(new int[] { grey.R, grey.G, grey.B }, v => Assert.InRange(v, 74, 78));

				// the scanner window (not modal) scans and saves the page to a file
				Environment.SetEnvironmentVariable("OVERLAY_SCANNER_IMAGE", red);
				UI.Get<Button>(f, "buttonScanner").PerformClick();
				Form sc = Application.OpenForms.Cast<Form>().First(x => x.Name == "scanner");
				UI.Get<Button>(sc, "btnScan").PerformClick();
				UI.Run(() => UI.Get<Button>(sc, "btnSave").PerformClick(), UI.File(scan));
				sc.Dispose();
				using (Bitmap b = new Bitmap(scan)) Assert.Equal(new object[] { 40, 60, Color.Red.ToArgb() }, new object[] { b.Width, b.Height, b.GetPixel(5, 5).ToArgb() });
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Working_box()
		{
			Form1 f = Start();
			try
			{
				C1.Win.C1Preview.C1PreviewPane pane = ((C1.Win.C1Preview.C1PrintPreviewControl)UI.Field(f, "c1PrintPreviewControl1")).PreviewPane;
				Func<float, float, Point> mm = (x, y) => pane.DocumentToClient(0, new PointF(x * pane.DpiX / 25.4f, y * pane.DpiY / 25.4f));
				Func<double[]> box = () => Enumerable.Range(1, 4).Select(i => Math.Round((double)Num(f, i).Value, 1)).ToArray();
				// Shift+left / Shift+right on the page set the corners; a plain click does nothing
				UI.Mouse(pane, MouseButtons.Left, mm(30, 40), true);
				UI.Mouse(pane, MouseButtons.Right, mm(120, 90), true);
				UI.Mouse(pane, MouseButtons.Left, mm(5, 5), false);
				Assert.Equal(new[] { 30, 40, 120, 90.0 }, box().Select(x => Math.Round(x)).ToArray());
				Assert.Equal(90, Math.Round(((Unit)UI.Field(f, "RenderWidth")).Value));

				// group move: Shift+click on spinner 1, then X1 carries X2 along and Y1 carries Y2, and the
				// start cross follows (it stayed at the old start); again to end it
				UI.Box(f, 20, 30, 80, 70);
				UI.Mouse(Num(f, 1), MouseButtons.Left, new Point(5, 5), true);
				Assert.Equal(Color.Aquamarine, Num(f, 2).BackColor);
				Num(f, 1).Value = 50;
				Assert.True(UI.StartCross(f));
				Num(f, 2).Value = 40;
				Assert.True(UI.StartCross(f));
				Assert.Equal(new[] { 50, 40, 110, 80.0 }, box());
				UI.Mouse(Num(f, 1), MouseButtons.Left, new Point(5, 5), true);
				Num(f, 1).Value = 40;
				Assert.Equal(new[] { 40, 40, 110, 80.0 }, box());

				// label2: step 0.5, again 0.1
				UI.Click(f, "label2", false);
				Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(0.5m, Num(f, i).Increment));
				UI.Click(f, "label2", false);
				Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(0.1m, Num(f, i).Increment));

				UI.Click(f, "buttonMaxArea", false);
				Assert.Equal(new[] { 0, 0, 210, 297.0 }, box());
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Styles_and_presets()
		{
			string ini = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "toolset.ini");
			byte[] keep = File.ReadAllBytes(ini);
			Form1 f = Start();
			try
			{
				// font: 均等幅? No, then the FontDialog (a Form under Mono) with size 16
				UI.Click(f, "buttonFont", false, UI.Says("均等幅", "No"), d =>
				{
					ListBox size = d.Controls.OfType<ListBox>().First(l => l.Items.Count > 0 && l.Items[0].ToString() == "6");
					size.SelectedIndex = size.Items.Cast<object>().Select(x => x.ToString()).ToList().IndexOf("16");
					UI.Press("OK")(d);
				});
				UI.Click(f, "buttonCharSpace", false, UI.Dialog(d => { Set(d, "numericUpDownLine", 150); Set(d, "numericUpDownSpacing", 2); Set(d, "numericUpDownWidth", 80); }));
				UI.Click(f, "buttonLineStyle", false, UI.Dialog(d => { Set(d, "numericUpDownWidth", 0.5m); Pick(d, "comboBoxDash", 2); }));
				UI.Box(f, 20, 30, 100, 40);
				Text(f, "文字文字");
				UI.Click(f, "button11", false);
				double[] spaced = UI.Ink(f, 20, 30, 100, 40);
				UI.Click(f, "buttonRenderLine", false);
				Style s = UI.Items(f)[0].Style;
				Assert.Equal(new object[] { 16f, 150f, 80f, 2.0 }, new object[] { s.FontSize, s.LineSpacing, s.CharWidth, s.CharSpacing.Value.Value });
				// the preview narrowed each character to 80 % and put 2 mm between them: the same text at 0 mm and 100 % for comparison
				UI.Click(f, "buttonCharSpace", false, UI.Dialog(d => { Set(d, "numericUpDownSpacing", 0); Set(d, "numericUpDownWidth", 100); }));
				UI.Box(f, 20, 60, 100, 70);
				UI.Click(f, "button11", false);
				double[] plain = UI.Ink(f, 20, 60, 100, 70);
				Assert.InRange(spaced[2] - spaced[0], 0.8 * (plain[2] - plain[0]) + 6 - 0.5, 0.8 * (plain[2] - plain[0]) + 6 + 0.5);
				UI.Box(f, 20, 30, 100, 40);
				LineDef line = UI.Items(f)[1].Style.ShapeLine;
				Assert.Equal(new object[] { 0.5, DashStyle.Dash }, new object[] { ((Unit)UI.Field(line, "Width")).Value, UI.Field(line, "DashStyle") });
				Assert.Contains("線種：破線", UI.Get<TextBox>(f, "textBox1").Text);

				// font size from the box: 10 mm high gives 24 pt; Shift sets the height from the font instead
				UI.Click(f, "buttonSetFontSize", false);
				Assert.Equal(24f, UI.Field(f, "C1fontSize"));
				Assert.Equal("チェックマーク\rx 24", Caption(f, "button25"));
				Num(f, 4).Value = 60;
				UI.Click(f, "buttonSetFontSize", true);
				Assert.Equal(50, (double)Num(f, 2).Value, 3);

				// presets: load fonts3, save it as fonts5 under a name, load fonts1, then fonts5 again
				Func<int, Action<Form>> row = i => UI.Dialog(d => UI.Get<ListBox>(d, "listBoxRender").SetSelected(i, true), "btn1");
				UI.Click(f, "buttonInitial", false, row(3));
				Assert.Equal(new object[] { "IPAMincho", 8f }, new[] { UI.Field(f, "C1fontName"), UI.Field(f, "C1fontSize") });
				UI.Click(f, "buttonInitial", true, row(5), UI.Dialog(d => UI.Get<TextBox>(d, "textBoxAnswer").Text = "テスト"));
				UI.Click(f, "buttonInitial", false, row(1));
				Assert.Equal("IPAGothic", UI.Field(f, "C1fontName"));
				UI.Click(f, "buttonInitial", false, row(5));
				Assert.Equal(new object[] { "IPAMincho", 8f }, new[] { UI.Field(f, "C1fontName"), UI.Field(f, "C1fontSize") });
				Assert.StartsWith("フォント：IPAMincho", UI.Get<TextBox>(f, "textBox2").Text);
				Assert.Contains("[fonts5]\r\nName=テスト\r\n", File.ReadAllText(ini, Encoding.GetEncoding(932)));
			}
			finally
			{
				f.Dispose();
				File.WriteAllBytes(ini, keep);
			}
		}

		[Fact]
		public void Editing_the_source_text()
		{
			Form1 f = Start();
			RichTextBox rb = UI.Get<RichTextBox>(f, "richTextBox1");
			try
			{
				// (Mono's box pastes through RTF, which loses Japanese, adds a line end and cannot undo a paste)
				rb.Text = "ABC";
				rb.SelectAll();
				UI.Click(f, "buttonCut", false);
				Assert.Equal(new[] { "", "ABC" }, new[] { rb.Text, Clipboard.GetText() });
				UI.Click(f, "buttonPaste", false);
				UI.Click(f, "buttonPaste", false);
				Assert.Equal("ABCABC", rb.Text.TrimEnd());
				rb.Select(0, 2);
				UI.Click(f, "buttonBold", false);
				Assert.True(rb.SelectionFont.Bold);
				UI.Click(f, "buttonBold", true);
				Assert.False(rb.SelectionFont.Bold);
				// the size keeps the style (bold was dropped)
				UI.Click(f, "buttonBold", false);
				Num(f, 6).Value = 20;
				Assert.Equal(new object[] { 20f, true }, new object[] { rb.SelectionFont.Size, rb.SelectionFont.Bold });
				((ColorDialog)UI.Field(f, "colorDialog1")).Color = Color.Red;
				UI.Click(f, "button48", false, UI.Press("OK"));
				Assert.Equal(new[] { Color.Red.ToArgb(), Color.Red.ToArgb() }, new[] { rb.SelectionColor.ToArgb(), UI.Get<Button>(f, "button48").ForeColor.ToArgb() });
				UI.Click(f, "button48", true);
				Assert.Equal(Color.Black.ToArgb(), rb.SelectionColor.ToArgb());
				Num(f, 5).Value = 2;
				Assert.Equal(2f, rb.ZoomFactor);

				UI.Click(f, "buttonRichBoxClear", false);
				Assert.Equal("", rb.Text);
				// RTF on the clipboard comes in with its bold (Mono's box takes no plain text this way, see report)
				DataObject data = new DataObject();
				data.SetData(DataFormats.Rtf, @"{\rtf1\ansi {\b Bold} plain}");
				data.SetData(DataFormats.Text, "text");
				Clipboard.SetDataObject(data, true);
				UI.Click(f, "buttonClipToRich", false);
				Assert.Equal("Bold plain", rb.Text);
				rb.Select(0, 4);
				Assert.True(rb.SelectionFont.Bold);
				UI.Click(f, "buttonClearClip", false);
				Assert.False(Clipboard.ContainsText());
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Text_horizontal_vertical_and_margin()
		{
			Form1 f = Start();
			try
			{
				UI.Box(f, 20, 30, 100, 50);
				Text(f, "ABC");
				UI.Click(f, "button11", false);
				RenderText t = (RenderText)UI.Items(f)[0];
				UI.At(t, 20, 30, 80, 20);
				Assert.Equal(new object[] { "ABC", AlignHorzEnum.Left, "IPAMincho", 12f }, new object[] { t.Text, t.Style.TextAlignHorz, t.Style.FontName, t.Style.FontSize });
				Assert.Equal("文字列　　　　　 ｜ 020.0mm ｜ 030.0mm ｜ 100.0mm ｜ 050.0mm ｜ ABC", UI.Rows(f)[0]);
				UI.Click(f, "button11", true, UI.Dialog(d => Pick(d, "comboBoxAlign", 1)));
				Assert.Equal("文字列描画\r中揃　0", Caption(f, "button11"));
				UI.Click(f, "button11", false);
				Assert.Equal(AlignHorzEnum.Center, UI.Items(f)[1].Style.TextAlignHorz);

				// a box over the 5 mm margin: No keeps the page, Yes shrinks the box
				UI.Box(f, 0, 0, 100, 50);
				UI.Click(f, "button11", false, UI.Says("マージン外", "No"));
				Assert.Equal(2, UI.Items(f).Count);
				UI.Click(f, "button11", false, UI.Says("マージン外", "Yes"));
				UI.At(UI.Items(f)[2], 5, 5, 95, 45);

				// one vertical line (mode 5): the column, the 270° layer with the brackets, then X steps one character left
				UI.Click(f, "button11", true, UI.Dialog(d => Pick(d, "comboBoxAlign", 5)));
				Assert.Equal("文字列描画\r一行縦変換", Caption(f, "button11"));
				UI.Box(f, 20, 30, 30, 100);
				Text(f, "ab(c");
				UI.Click(f, "button11", false);
				RenderText v1 = (RenderText)UI.Items(f)[3], v2 = (RenderText)UI.Items(f)[4];
				Assert.Equal(new object[] { "ａ\rｂ\r　\rｃ\r", 0f, "　　（　", 270f }, new object[] { v1.Text, v1.Style.TextAngle, v2.Text, v2.Style.TextAngle });
				UI.At(v2, 20, 30, 10, 70);
				Assert.Equal(new[] { "文字縦１列", "文字縦２列" }, Labels(f).Skip(3));
				Assert.Equal(20 - 12 * 25.4 / 72, (double)Num(f, 1).Value, 3);

				// the dialog's angle turns what the preview shows: 90 and 180 fill the box from a corner, 45 turns about its centre
				UI.Box(f, 110, 40, 140, 70);
				Text(f, "ABC");
				double[] up = null;
				foreach (int a in new[] { 0, 90, 180, 45 })
				{
					UI.Click(f, "button11", true, UI.Dialog(d => { Pick(d, "comboBoxAlign", 0); Set(d, "numericUpDownAngle", a); }));
					UI.Click(f, "button11", false);
					double[] ink = UI.Ink(f, 100, 30, 150, 80);
					UI.Near(UI.Turned(up = up ?? ink, new double[] { 110, 40, 140, 70 }, a), ink, a == 45 ? 1 : 0.6);
					UI.Click(f, "buttonEraseLastRender", false, UI.Says("最終データ", "Yes"));
				}
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Even_rich_and_preview_text()
		{
			Form1 f = Start();
			try
			{
				UI.Box(f, 20, 30, 100, 40);
				UI.Click(f, "btnevenText", true, UI.Dialog(d => { UI.Get<TextBox>(d, "textBoxFill").Text = "*"; Set(d, "numericUpDownNum", 5); }));
				Assert.Equal("均等文字列\r半*5字 左", Caption(f, "btnevenText"));
				Text(f, "AB");
				UI.Click(f, "btnevenText", false);
				Assert.Equal("AB***", string.Concat(UI.Items(f).Cast<RenderText>().Select(t => t.Text)));
				Assert.Equal(new[] { 20, 36, 52, 68, 84.0 }, UI.Items(f).Select(o => Math.Round(o.X.Value, 2)).ToArray());
				Assert.All(UI.Items(f), o => Assert.Equal(16, o.Width.Value, 3));
				Assert.Equal(Enumerable.Repeat("均等文字列", 5), Labels(f));

				// rich text (ASCII: Mono writes Japanese RTF wrongly), its last word bold and red: Shift shows it in the overlay only; a click places it
				Text(f, "Rich RED");
				UI.Get<RichTextBox>(f, "richTextBox1").Select(5, 3);
				UI.Click(f, "buttonBold", false);
				((ColorDialog)UI.Field(f, "colorDialog1")).Color = Color.Red;
				UI.Click(f, "button48", false, UI.Press("OK"));
				UI.Click(f, "buttonRenderRichText", true);
				Assert.Equal(Color.AliceBlue, ((RenderRichText)UI.Doc(f).PageLayout.Overlay).Style.BackColor);
				Assert.Equal(5, UI.Items(f).Count);
				UI.Click(f, "buttonRenderRichText", false);
				Assert.Null(UI.Doc(f).PageLayout.Overlay);
				RenderRichText r = (RenderRichText)UI.Items(f)[5];
				Assert.Equal(UI.Get<RichTextBox>(f, "richTextBox1").Rtf, r.Rtf);
				UI.At(r, 20, 30, 80, 10);
				Assert.Equal("リッチテキスト ｜ 020.0mm ｜ 030.0mm ｜ 100.0mm ｜ 040.0mm ｜ Rich RED", UI.Rows(f)[5].Replace("　", ""));
				// the preview draws the red word red, after the plain one
				Assert.InRange(UI.Ink(f, 20, 30, 100, 40, c => c.R > 200 && c.G < 80)[0], 25, 40);

				// text preview: an AliceBlue overlay, nothing placed; Shift clears it
				UI.Click(f, "buttonPreview", false);
				RenderText p = (RenderText)UI.Doc(f).PageLayout.Overlay;
				Assert.Equal(new object[] { "Rich RED", Color.AliceBlue, 6 }, new object[] { p.Text, p.Style.BackColor, UI.Items(f).Count });
				UI.At(p, 20, 30, 80, 10);
				UI.Click(f, "buttonPreview", true);
				Assert.Null(UI.Doc(f).PageLayout.Overlay);
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Shapes_and_marks()
		{
			Form1 f = Start();
			try
			{
				UI.Box(f, 10, 20, 60, 40);
				UI.Click(f, "buttonRenderLine", false);
				UI.Click(f, "buttonRectangle", false);
				UI.Click(f, "buttonLineStyle", false, UI.Dialog(d => Set(d, "numericUpDownRadius", 3)));
				UI.Click(f, "buttonRectangle", false);
				UI.Click(f, "buttonWhiteRectangle", false);
				UI.Click(f, "buttonWhiteRectangle", true);
				UI.Click(f, "button25", true, UI.Dialog(d => { Pick(d, "comboBoxMark", 1); Set(d, "numericUpDownPt", 20); }));
				Assert.Equal("チェックマーク\rレ 20", Caption(f, "button25"));
				UI.Click(f, "button25", false);

				List<RenderObject> o = UI.Items(f);
				Assert.Equal(new[] { "直線", "矩形", "角丸矩形", "塗潰白色矩形", "塗潰指定色矩形", "チェック　　　レ" }, Labels(f));
				Assert.Equal(new[] { typeof(RenderLine), typeof(RenderRectangle), typeof(RenderRoundRectangle), typeof(RenderRectangle), typeof(RenderRectangle), typeof(RenderText) }, o.Select(x => x.GetType()));
				Assert.All(o, x => UI.At(x, 10, 20, 50, 20));
				Assert.Equal(Color.Transparent, o[1].Style.ShapeFillColor);
				Assert.Equal(3, ((RenderRoundRectangle)o[2]).RoundRectangle.EllipseWidth.Value);
				Assert.Equal(new[] { Color.White.ToArgb(), Color.Black.ToArgb() }, new[] { o[3].Style.ShapeFillColor.Value.ToArgb(), o[4].Style.ShapeFillColor.Value.ToArgb() });
				// mark 2 is ✓: "P" in Wingdings 2
				RenderText m = (RenderText)o[5];
				Assert.Equal(new object[] { "P", "Wingdings 2", 20f }, new object[] { m.Text, m.Style.FontName, m.Style.FontSize });
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Removing_items()
		{
			string dir = UI.TempDir();
			Form1 f = Start();
			Action<int, int> lines = (a, b) => { for (int i = a; i <= b; i++) { UI.Box(f, 10 * i, 10, 10 * i + 5, 20); UI.Click(f, "buttonRenderLine", false); } };
			Func<int[]> xs = () => UI.Items(f).Select(o => (int)Math.Round(o.X.Value)).ToArray();
			try
			{
				lines(1, 2);
				Save(f, Path.Combine(dir, "a.C1D"));
				lines(3, 6);
				UI.Click(f, "buttonEraseLastRender", false, UI.Says("最終データ", "Yes"));
				Assert.Equal(new[] { 10, 20, 30, 40, 50 }, xs());
				// Shift: everything since the last save
				UI.Click(f, "buttonEraseLastRender", true, UI.Says("手順ロード後", "Yes"));
				Assert.Equal(new[] { 10, 20 }, xs());
				lines(3, 5);
				UI.Click(f, "buttonDeleteRend", false, UI.Dialog(d =>
				{
					ListBox lb = UI.Get<ListBox>(d, "listBoxRender");
					lb.SetSelected(1, true);
					lb.SetSelected(3, true);
				}, "btn1"));
				Assert.Equal(new[] { 10, 30, 50 }, xs());
				Assert.Equal(new[] { "010.0mm", "030.0mm", "050.0mm" }, UI.Rows(f).Select(r => r.Substring(11, 7)));
				UI.Click(f, "buttonClearAll", false, UI.Says("全部消去", "Yes"));
				Assert.Empty(UI.Items(f));
				Assert.Empty(UI.Rows(f));
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void Save_and_load_a_layout()
		{
			string dir = UI.TempDir(), path = Path.Combine(dir, "layout.C1D");
			Form1 f = Start();
			try
			{
				UI.Box(f, 20, 30, 100, 50);
				Text(f, "保存する文字");
				UI.Click(f, "button11", false);
				UI.Click(f, "buttonRenderLine", false);
				UI.Click(f, "buttonRectangle", false);
				string[] rows = UI.Rows(f).ToArray();
				Save(f, path);
				Assert.Equal(rows, File.ReadAllLines(Path.ChangeExtension(path, ".C1L"), Encoding.GetEncoding(932)));
				Assert.True(new FileInfo(path).Length > 0);
				// the failed save leaves a cut .C1O, which would stop the load; a layout without one loads
				File.Delete(Path.ChangeExtension(path, ".C1O"));
				UI.Click(f, "buttonClearAll", false, UI.Press("Yes"));
				UI.Click(f, "buttonRenderLoad", false, UI.File(path), UI.Says("ロードしました", "OK"));

				Assert.Equal(rows, UI.Rows(f));
				Assert.Equal(new[] { typeof(RenderText), typeof(RenderLine), typeof(RenderRectangle) }, UI.Items(f).Select(o => o.GetType()));
				Assert.All(UI.Items(f), o => UI.At(o, 20, 30, 80, 20));
				Assert.Equal("保存する文字", ((RenderText)UI.Items(f)[0]).Text);
				Assert.Equal(3, UI.Field(f, "numOfObjectL"));
				// without its .C1L a layout is refused before the page is replaced (it threw after)
				File.Delete(Path.ChangeExtension(path, ".C1L"));
				UI.Click(f, "buttonRenderLine", false);
				UI.Click(f, "buttonRenderLoad", false, UI.File(path), UI.Says(".C1L が有りません", "OK"));
				Assert.Equal(new[] { 4, 4 }, new[] { UI.Items(f).Count, UI.Rows(f).Count });
			}
			finally { f.Dispose(); }
		}

		// The .C1L row: label ｜ X ｜ Y ｜ X2 ｜ Y2 (000.0mm) ｜ at most 11 characters of the text.
		[Fact]
		public void Rule_C1L_row_columns()
		{
			using (Form1 f = new Form1())
			{
				Assert.Equal(new object[] { "000.0mm", "012.3mm", "210.0mm", "005.0mm" }, new[] { "0mm", "12.34mm", "210mm", "4.96mm" }.Select(u => UI.Call(f, "UnitToRenderNum", (Unit)u)));
				Func<string, object> t11 = s => UI.Call(f, "to11String", new object[] { s });
				Assert.Equal(new object[] { "あいうえおかきくけこさ", "abcdefghijk", "abc", "帳票", "イメージデータ" },
					new[] { "あいうえおかきくけこさしす", "abcdefghijklm\r\n", "abc\r\n", "帳票", null }.Select(t11));
			}
		}

		// Vertical text takes characters by position, so hanToZen must give one full-width character for each.
		[Fact]
		public void Rule_hanToZen_one_for_one()
		{
			using (Form1 f = new Form1())
			{
				Func<string, object> z = s => UI.Call(f, "hanToZen", s);
				Assert.Equal("Ａｚ０９　！～（）", z("Az09 !~()"));
				Assert.Equal("アカ゛ン。「ー」", z("ｱｶﾞﾝ｡｢ｰ｣"));
				Assert.Equal("漢字ひらがなＡＢ（", z("漢字ひらがなＡＢ（"));
			}
		}

		// Right-aligned even text: the first line, trimmed, padded on the left; longer text gives its first N.
		[Fact]
		public void Rule_even_text_padding()
		{
			Form1 f = Start();
			try
			{
				UI.Box(f, 10, 10, 50, 20);
				UI.Click(f, "btnevenText", true, UI.Dialog(d =>
				{
					UI.Get<TextBox>(d, "textBoxFill").Text = "＊";
					Set(d, "numericUpDownNum", 4);
					UI.Get<RadioButton>(d, "radioButtonRight").Checked = true;
				}));
				Assert.Equal("均等文字列\r全＊4字 右", Caption(f, "btnevenText"));
				Func<string, string> even = s =>
				{
					Text(f, s);
					UI.Click(f, "btnevenText", false);
					return string.Concat(UI.Items(f).Skip(UI.Items(f).Count - 4).Cast<RenderText>().Select(t => t.Text));
				};
				Assert.Equal("＊＊AB", even("  AB "));
				Assert.Equal("ABCD", even("ABCDEF"));
				Assert.Equal("＊＊＊１", even("１\n２"));
				Assert.Equal(12, UI.Items(f).Count);
			}
			finally { f.Dispose(); }
		}

		// Marks 1-5: text, face (1 and 2 are Wingdings 2 ✗/✓), list label and button caption.
		[Fact]
		public void Rule_check_mark_choice()
		{
			Form1 f = Start();
			try
			{
				UI.Box(f, 10, 10, 20, 20);
				string[] text = { "O", "P", "o", "*", "○" }, label = { "ｘ", "レ", "ｏ", "＊", "○" }, cap = { "x", "レ", "o", "*", "○" };
				for (int m = 1; m <= 5; m++)
				{
					UI.Click(f, "button25", true, UI.Dialog(d => Pick(d, "comboBoxMark", m - 1)));
					Assert.Equal("チェックマーク\r" + cap[m - 1] + " 14", Caption(f, "button25"));
					UI.Click(f, "button25", false);
					RenderText t = (RenderText)UI.Items(f).Last();
					Assert.Equal(new object[] { text[m - 1], m <= 2 ? "Wingdings 2" : null, 14f, true }, new object[] { t.Text, t.Style.FontName, t.Style.FontSize, t.Style.FontBold });
					Assert.Equal("チェック　　　" + label[m - 1], UI.Rows(f).Last().Substring(0, 8));
				}
			}
			finally { f.Dispose(); }
		}
	}
}
