extern alias p2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.C1Preview;
using Xunit;
using F2 = p2::OverLayPrintMacro1440.Form1;

namespace OverLayPrintMacro.Tests
{
	// Program 002's jobs, part A: pictures, the working box, styles and presets, the source text, placing text,
	// shapes and marks, removing items. Each drives 002's Form1 as Program starts it and checks what it produced.
	public class Jobs002A
	{
		static F2 Start() { return UI.Start(() => new F2()); }
		static NumericUpDown Nud(Form f, int n) { return UI.Get<NumericUpDown>(f, "numericUpDown" + n); }
		static RichTextBox Rich(Form f) { return UI.Get<RichTextBox>(f, "richTextBox1"); }



		static string Png(Color c)
		{
			string p = Path.Combine(UI.TempDir(), "form.png");
			using (Bitmap b = new Bitmap(40, 60))
			{
				using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
				b.Save(p, ImageFormat.Png);
			}
			return p;
		}

		static Color Pixel(RenderObject o) { return ((Bitmap)((RenderImage)o).Image).GetPixel(5, 5); }

		static void Mouse(Control c, string on, MouseButtons b, Point p)
		{
			c.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) });
		}

		// Clicks a button whose window opens without waiting (Show) and returns that window.
		static Form Opens(Form f, string button)
		{
			var before = Application.OpenForms.Cast<Form>().ToList();
			UI.Get<Button>(f, button).PerformClick();
			for (int i = 0; i < 100; i++)
			{
				Form w = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !before.Contains(x) && x.Visible);
				if (w != null) return w;
				UI.Pump();
				System.Threading.Thread.Sleep(20);
			}
			throw new InvalidOperationException(button + " opened no window");
		}

		// image file → whole page. No places it (画像全面); Yes makes it the background; btnBaseClear removes that.
		[Fact]
		public void WholePageImage_No_places_it_Yes_makes_the_background_and_btnBaseClear_removes_it()
		{
			using (var f = Start())
			{
				string red = Png(Color.Red);
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(red), UI.Says("下絵ですか", "No"));
				UI.At(UI.Items(f)[0], 0, 0, 210, 297);
				Assert.Equal(Color.Red.ToArgb(), Pixel(UI.Items(f)[0]).ToArgb());
				Assert.StartsWith("画像全面　　　　 ｜ 000.0mm ｜ 000.0mm ｜ 210.0mm ｜ 297.0mm", UI.Rows(f)[0]);
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(red), UI.Press("Yes"));
				UI.At(UI.Doc(f).PageLayout.Watermark, 0, 0, 210, 297);
				Assert.Single(UI.Items(f));
				UI.Click(f, "buttonBaseClear", false);
				Assert.Null(UI.Doc(f).PageLayout.Watermark);
			}
		}

		// image file → the box; checkBox2 (partial) and checkBox1 (whole page) send images through btnBaseCond's filter.
		[Fact]
		public void Filter_checkboxes_pass_images_through_the_btnBaseCond_filter()
		{
			using (var f = Start())
			{
				string red = Png(Color.Red);
				UI.Click(f, "buttonBaseCond", false, UI.Dialog(d => UI.Get<ComboBox>(d, "comboBoxFilter").SelectedIndex = 1));
				UI.Box(f, 10, 20, 50, 80);
				UI.Click(f, "buttonLoadImagePart", false, UI.File(red), UI.Press("No"));
				UI.Get<CheckBox>(f, "checkBox2").Checked = true;
				UI.Click(f, "buttonLoadImagePart", false, UI.File(red), UI.Press("No"));
				UI.At(UI.Items(f)[1], 10, 20, 40, 60);
				Assert.Equal(Color.Red.ToArgb(), Pixel(UI.Items(f)[0]).ToArgb());
				Assert.StartsWith("画像範囲", UI.Rows(f)[0]);
				Assert.StartsWith("画像フィルタ範囲 ｜ 010.0mm ｜ 020.0mm ｜ 050.0mm ｜ 080.0mm", UI.Rows(f)[1]);
				Color g = Pixel(UI.Items(f)[1]);    // grey: red × 0.299 in every channel
				Assert.True(g.R == g.G && g.G == g.B && Math.Abs(g.R - 76) <= 1, g.ToString());
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(red), UI.Press("No"));
				Assert.Equal(Color.Red.ToArgb(), Pixel(UI.Items(f)[2]).ToArgb());
				UI.Get<CheckBox>(f, "checkBox1").Checked = true;
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(red), UI.Press("No"));
				Assert.Equal(g, Pixel(UI.Items(f)[3]));
				Assert.StartsWith("画像フィルタ全面", UI.Rows(f)[3]);
			}
		}

		// the scanner window saves the scanned page as a file, which then loads as the background.
		[Fact]
		public void Scanner_window_saves_the_scan_for_the_background()
		{
			using (var f = Start())
			{
				Environment.SetEnvironmentVariable("OVERLAY_SCANNER_IMAGE", Png(Color.Blue));
				string scan = Path.Combine(UI.TempDir(), "scan.bmp");
				using (Form s = Opens(f, "buttonScanner"))
				{
					UI.Press("btnScan")(s);
					UI.Run(() => UI.Press("btnSave")(s), UI.File(scan));
				}
				UI.Click(f, "buttonLoadImageFilter", false, UI.File(scan), UI.Press("Yes"));
				Assert.Equal(Color.Blue.ToArgb(), Pixel(UI.Doc(f).PageLayout.Watermark).ToArgb());
			}
		}

		// the xps window with an image file → whole page (ＸＰＳ全面), placed on No.
		[Fact]
		public void Xps_window_with_an_image_file_fills_the_page()
		{
			using (var f = Start())
			{
				string green = Png(Color.Lime);
				UI.Click(f, "buttonFromXPS", false, d => { UI.Run(() => UI.Press("btnOpen")(d), UI.File(green)); UI.Press("btnOK")(d); }, UI.Press("No"));
				UI.At(UI.Items(f)[0], 0, 0, 210, 297);
				Assert.Equal(Color.Lime.ToArgb(), Pixel(UI.Items(f)[0]).ToArgb());
				Assert.StartsWith("ＸＰＳ全面　　　 ｜ 000.0mm ｜ 000.0mm ｜ 210.0mm ｜ 297.0mm", UI.Rows(f)[0]);
			}
		}

		// the clipboard button always runs the formClip capture first. Mono's clipboard carries no image
		// (a drag leaves ContainsImage true but GetImage null), so the capture is left with Esc.
		[Fact]
		public void Clip_button_runs_the_capture_first()
		{
			using (var f = Start())
			{
				bool hidden = false;
				UI.Click(f, "buttonClearClip", false);
				UI.Click(f, "buttonFromClipPart", false, c =>
				{
					hidden = !f.Visible;
					c.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(Keys.Escape) });
				}, UI.Says("イメージデータが存在しません", "OK"));
				Assert.True(hidden && f.Visible);
				Assert.Empty(UI.Items(f));
			}
		}

		// buttonDigicame → FrmHosei: open a photo of a skewed sheet, click its four corners, 補正 makes it upright.
		[Fact]
		public void FrmHosei_straightens_a_skewed_sheet()
		{
			PointF[] q = { new PointF(60, 40), new PointF(250, 70), new PointF(270, 260), new PointF(40, 230) };
			Func<float, float, PointF> on = (u, v) => new PointF(   // bilinear point of the sheet, for the marker
				(1 - v) * ((1 - u) * q[0].X + u * q[1].X) + v * ((1 - u) * q[3].X + u * q[2].X),
				(1 - v) * ((1 - u) * q[0].Y + u * q[1].Y) + v * ((1 - u) * q[3].Y + u * q[2].Y));
			string dir = UI.TempDir(), photo = Path.Combine(dir, "photo.png"), saved = Path.Combine(dir, "page.png");
			using (Bitmap b = new Bitmap(300, 300))
			{
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(Color.Gray);
					g.FillPolygon(Brushes.White, q);
					g.FillPolygon(Brushes.Black, new[] { on(.05f, .05f), on(.2f, .05f), on(.2f, .2f), on(.05f, .2f) });
				}
				b.Save(photo, ImageFormat.Png);
			}
			using (var f = Start())
			using (Form h = Opens(f, "buttonDigicame"))
			{
				Assert.IsType<p2::OverlayPrintOnImage.FrmHosei>(h);
				UI.Run(() => UI.Press("画像を開く")(h), UI.File(photo));
				PictureBox pb = h.Controls.OfType<PictureBox>().First();
				float s = Math.Min(pb.ClientSize.Width / 300f, pb.ClientSize.Height / 300f);
				foreach (PointF p in q)
					Mouse(pb, "OnMouseClick", MouseButtons.Left, Point.Round(new PointF((pb.ClientSize.Width - 300 * s) / 2 + p.X * s, (pb.ClientSize.Height - 300 * s) / 2 + p.Y * s)));
				UI.Press("補正")(h);
				Bitmap d = (Bitmap)pb.Image;
				Assert.InRange(d.Width, 230, 233);    // the longer of the top and bottom edges, 232 px
				Assert.Equal((int)(d.Width * 297.0 / 210), d.Height);
				for (int i = 3; i < d.Width - 3; i++)    // the sheet fills the page up to its edges
					Assert.True(d.GetPixel(i, 3).R > 200 && d.GetPixel(i, d.Height - 4).R > 200, "edge at x " + i);
				for (int j = 3; j < d.Height - 3; j++)
					Assert.True(d.GetPixel(3, j).R > 200 && d.GetPixel(d.Width - 4, j).R > 200, "edge at y " + j);
				Assert.True(d.GetPixel(d.Width / 8, d.Height / 8).R < 60);    // the marker stays top left
				Assert.True(d.GetPixel(d.Width * 7 / 8, d.Height * 7 / 8).R > 200);
				UI.Run(() => UI.Press("保存")(h), UI.File(saved));
				using (Bitmap r = new Bitmap(saved)) Assert.Equal(d.Size, r.Size);
			}
		}

		// Shift+left/right click on the page sets the box corners and the crosses; group move; step; whole page.
		[Fact]
		public void Working_box()
		{
			using (var f = Start())
			{
				var pane = ((C1.Win.C1Preview.C1PrintPreviewControl)UI.Get<Control>(f, "c1PrintPreviewControl1")).PreviewPane;
				Func<MouseButtons, float, float, bool, Point> click = (b, x, y, shift) =>
				{
					Point p = pane.DocumentToClient(0, new PointF(x * pane.DpiX / 25.4f, y * pane.DpiY / 25.4f));
					UI.Shift(shift);
					try { Mouse(pane, "OnMouseDown", b, p); } finally { UI.Shift(false); }
					return p;
				};
				click(MouseButtons.Left, 100, 100, false);
				Assert.Equal(0m, Nud(f, 1).Value);
				Point a = click(MouseButtons.Left, 30, 40, true), e = click(MouseButtons.Right, 90, 70, true);
				decimal[] mm = { 30, 40, 90, 70 };
				for (int n = 1; n <= 4; n++) Assert.InRange(Nud(f, n).Value, mm[n - 1] - 0.3m, mm[n - 1] + 0.3m);
				Point ps = (Point)UI.Field(f, "pointStart"), pe = (Point)UI.Field(f, "pointEnd");
				Assert.True(Math.Abs(ps.X - a.X) <= 1 && Math.Abs(ps.Y - a.Y) <= 1 && Math.Abs(pe.X - e.X) <= 1 && Math.Abs(pe.Y - e.Y) <= 1, ps + " " + pe);
				UI.Box(f, 30, 40, 90, 70);
				UI.Click(f, "numericUpDown1", true);
				Nud(f, 1).Value = 50;
				Assert.True(UI.StartCross(f));   // it stayed at the old start
				Nud(f, 2).Value = 100;
				Assert.True(UI.StartCross(f));
				Assert.Equal(new decimal[] { 110, 130 }, new[] { Nud(f, 3).Value, Nud(f, 4).Value });
				UI.Click(f, "numericUpDown2", true);
				Nud(f, 1).Value = 60;
				Assert.Equal(110m, Nud(f, 3).Value);
				UI.Click(f, "buttonRectangle", false);
				UI.At(UI.Items(f)[0], 60, 100, 50, 30);
				UI.Click(f, "label2", false);
				Assert.Equal(0.5m, Nud(f, 4).Increment);
				UI.Click(f, "label2", false);
				Assert.Equal(0.1m, Nud(f, 1).Increment);
				UI.Click(f, "buttonMaxArea", false);
				UI.Click(f, "buttonRectangle", false);
				UI.At(UI.Items(f)[1], 0, 0, 210, 297);
			}
		}

		// the font, spacing (jikanDialog) and line (penDialog) dialogs style the next text and line.
		[Fact]
		public void Font_spacing_and_line_dialogs_style_what_is_placed_next()
		{
			using (var f = Start())
			{
				UI.Click(f, "buttonFont", false, UI.Says("均等幅フォントだけ", "No"), d =>
				{
					ListBox sizes = d.Controls.OfType<ListBox>().First(l => l.Items.Contains("20"));
					sizes.SelectedItem = "20";
					d.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<CheckBox>()).First(c => c.Text == "Underlined").Checked = true;
					UI.Press("OK")(d);
				});
				UI.Click(f, "buttonCharSpace", false, UI.Dialog(d =>
				{
					UI.Get<NumericUpDown>(d, "numericUpDownLine").Value = 150;
					UI.Get<NumericUpDown>(d, "numericUpDownSpacing").Value = 2;
					UI.Get<NumericUpDown>(d, "numericUpDownWidth").Value = 80;
				}));
				UI.Click(f, "buttonLineStyle", false, UI.Dialog(d =>
				{
					UI.Get<NumericUpDown>(d, "numericUpDownWidth").Value = 0.5m;
					UI.Get<Button>(d, "btnColor").BackColor = Color.Red;
					UI.Get<ComboBox>(d, "comboBoxDash").SelectedIndex = 2;
				}));
				Assert.Contains("20 Pt  行間 150% 字間 2mm　字幅　80%", UI.Get<TextBox>(f, "textBox2").Text);
				Assert.Contains("幅 0.5mm  線種：破線", UI.Get<TextBox>(f, "textBox1").Text);
				UI.Box(f, 10, 20, 100, 40);
				Rich(f).Text = "書式書式";
				UI.Click(f, "buttonRenderText", false);
				double[] spaced = UI.Ink(f, 10, 20, 100, 40);
				UI.Click(f, "buttonRenderLine", false);
				Style t = UI.Items(f)[0].Style;
				Assert.Equal(new object[] { 20f, true, 150f, 80f, (Unit)"2mm" }, new object[] { t.FontSize, t.FontUnderline, t.LineSpacing, t.CharWidth, t.CharSpacing });
				// the preview narrowed each character to 80 % and put 2 mm between them (the underline spans it): the same text at 0 mm and 100 %
				UI.Click(f, "buttonCharSpace", false, UI.Dialog(d =>
				{
					UI.Get<NumericUpDown>(d, "numericUpDownSpacing").Value = 0;
					UI.Get<NumericUpDown>(d, "numericUpDownWidth").Value = 100;
				}));
				UI.Box(f, 10, 60, 100, 80);
				UI.Click(f, "buttonRenderText", false);
				double[] plain = UI.Ink(f, 10, 60, 100, 80);
				Assert.InRange(spaced[2] - spaced[0], 0.8 * (plain[2] - plain[0]) + 6 - 0.5, 0.8 * (plain[2] - plain[0]) + 6 + 0.5);
				LineDef l = UI.Items(f)[1].Style.ShapeLine;
				Assert.Equal(new object[] { (Unit)"0.5mm", Color.Red.ToArgb(), DashStyle.Dash }, new[] { UI.Field(l, "Width"), ((Color)UI.Field(l, "Color")).ToArgb(), UI.Field(l, "DashStyle") });
			}
		}

		// btnSetFontSize (pt = box height × 2.4, also the check-mark size) and btnSetAreaHeight (box height from the font).
		[Fact]
		public void Font_size_from_the_box_and_box_height_from_the_font()
		{
			using (var f = Start())
			{
				UI.Box(f, 10, 20, 60, 30);
				UI.Click(f, "buttonSetFontSize", false);
				Assert.Equal("x 24", UI.Get<Button>(f, "button55").Text);
				Rich(f).Text = "大";
				UI.Click(f, "buttonRenderText", false);
				Assert.Equal(24f, UI.Items(f)[0].Style.FontSize);
				Nud(f, 4).Value = 50;
				UI.Click(f, "buttonSetAreaHeight", false);
				Assert.Equal(40m, Nud(f, 2).Value);
				Assert.Equal(10, ((Unit)UI.Field(f, "RenderHeight")).Value, 3);
			}
		}

		// button59 saves the style under a name into a preset; buttonInitial loads it back.
		[Fact]
		public void Preset_saved_under_a_name_loads_back()
		{
			string ini = Path.Combine(Path.GetDirectoryName(typeof(F2).Assembly.Location), "toolset.ini");
			byte[] keep = File.ReadAllBytes(ini);
			try
			{
				using (var f = Start())
				{
					Func<Form, ListBox> list = d => UI.Get<ListBox>(d, "listBoxRender");
					UI.Box(f, 10, 20, 60, 35);
					UI.Click(f, "buttonSetFontSize", false);
					UI.Click(f, "button59", false, d => { list(d).SelectedIndex = 5; UI.Press("btn1")(d); },
						UI.Dialog(d => UI.Get<TextBox>(d, "textBoxAnswer").Text = "試験用"));
					Nud(f, 4).Value = 25;
					UI.Click(f, "buttonSetFontSize", false);
					Assert.Contains("12 Pt", UI.Get<TextBox>(f, "textBox2").Text);
					UI.Click(f, "buttonInitial", false, d =>
					{
						Assert.Contains("設定番号 5  試験用", (string)list(d).Items[5]);
						list(d).SelectedIndex = 5;
						UI.Press("btn1")(d);
					});
					Assert.Contains("36 Pt", UI.Get<TextBox>(f, "textBox2").Text);
					Rich(f).Text = "呼出";
					UI.Click(f, "buttonRenderText", false);
					Assert.Equal(36f, UI.Items(f)[0].Style.FontSize);
				}
			}
			finally { File.WriteAllBytes(ini, keep); }
		}

		// editing the source text: styles on and (Shift) off, size, typeface, colour, zoom, cut/paste/undo, clipboard.
		[Fact]
		public void Editing_the_source_text()
		{
			using (var f = Start())
			{
				RichTextBox rb = Rich(f);
				rb.Text = "ABC";
				rb.SelectAll();
				foreach (string b in new[] { "buttonBold", "buttonItalic", "buttonUnderLine", "buttonStrikeout" }) UI.Click(f, b, false);
				UI.Click(f, "buttonBold", true);
				Assert.Equal(FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, rb.SelectionFont.Style);
				Nud(f, 6).Value = 20;
				// the size keeps the style (it was dropped)
				Assert.Equal(new object[] { 20f, FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout }, new object[] { rb.SelectionFont.Size, rb.SelectionFont.Style });
				ComboBox cb = UI.Get<ComboBox>(f, "comboBox1");
				cb.SelectedItem = cb.Items.Cast<string>().First(n => n != rb.SelectionFont.Name);
				Assert.Equal(cb.SelectedItem, rb.SelectionFont.Name);
				Color c = Color.Empty;
				UI.Click(f, "button48", false, d =>    // Mono's ColorDialog: click the first base colour swatch not white or black
				{
					Control w = d.Controls.Cast<Control>().Single(x => x.GetType().Name == "BaseColorControl").Controls.Cast<Control>()
						.First(x => x.GetType().Name == "SmallColorControl" && !new[] { -1, Color.Black.ToArgb() }.Contains(((Color)UI.Field(x, "internalcolor")).ToArgb()));
					c = (Color)UI.Field(w, "internalcolor");
					w.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { EventArgs.Empty });
					UI.Press("OK")(d);
				});
				Assert.Equal(c.ToArgb(), rb.SelectionColor.ToArgb());
				UI.Click(f, "button48", true);
				Assert.Equal(Color.Black.ToArgb(), rb.SelectionColor.ToArgb());
				Nud(f, 5).Value = 2;
				Assert.Equal(2f, rb.ZoomFactor);
				rb.SelectAll();
				UI.Click(f, "buttonCut", false);
				Assert.Equal("", rb.Text);
				UI.Click(f, "buttonUndo", false);
				Assert.Equal("ABC", rb.Text.TrimEnd());
				UI.Click(f, "buttonRedo", false);
				Assert.Equal("", rb.Text);
				UI.Click(f, "buttonPaste", false);
				Assert.Equal("ABC", rb.Text.TrimEnd());
				UI.Click(f, "buttonClearClip", false);
				Assert.False(Clipboard.ContainsText());
				rb.SelectAll();
				UI.Click(f, "buttonCopy", false);
				UI.Click(f, "buttonRichBoxClear", false);
				Assert.Equal("", rb.Text);
				UI.Click(f, "buttonClipToRich", false);
				Assert.Equal("ABC", rb.Text.TrimEnd());
			}
		}

		// horizontal text in the box, left then right aligned through button53 → AlignDialog.
		[Fact]
		public void Horizontal_text_and_alignment_dialog()
		{
			using (var f = Start())
			{
				UI.Box(f, 20, 30, 80, 40);
				Rich(f).Text = "横書き";
				UI.Click(f, "buttonRenderText", false);
				UI.Click(f, "button53", false, UI.Dialog(d => UI.Get<ComboBox>(d, "comboBoxAlign").SelectedIndex = 2));
				Assert.Equal("右揃　0°", UI.Get<Button>(f, "button53").Text);
				UI.Click(f, "buttonRenderText", false);
				var t = UI.Items(f).Cast<RenderText>().ToList();
				UI.At(t[1], 20, 30, 60, 10);
				Assert.Equal(new object[] { "横書き", AlignHorzEnum.Left, 0f, "IPAMincho", 12f, false }, new object[] { t[0].Text, t[0].Style.TextAlignHorz, t[0].Style.TextAngle, t[0].Style.FontName, t[0].Style.FontSize, t[0].Style.WordWrap });
				Assert.Equal(AlignHorzEnum.Right, t[1].Style.TextAlignHorz);
				Assert.Equal("文字列　　　　　 ｜ 020.0mm ｜ 030.0mm ｜ 080.0mm ｜ 040.0mm ｜ 横書き", UI.Rows(f)[1]);

				// the dialog's angle turns what the preview shows: 90 and 180 fill the box from a corner, 45 turns about its centre
				UI.Box(f, 90, 60, 120, 90);
				Rich(f).Text = "ABC";
				double[] up = null;
				foreach (int a in new[] { 0, 90, 180, 45 })
				{
					UI.Click(f, "button53", false, UI.Dialog(d => { UI.Get<ComboBox>(d, "comboBoxAlign").SelectedIndex = 0; UI.Get<NumericUpDown>(d, "numericUpDownAngle").Value = a; }));
					UI.Click(f, "buttonRenderText", false);
					double[] ink = UI.Ink(f, 80, 50, 130, 100);
					UI.Near(UI.Turned(up = up ?? ink, new double[] { 90, 60, 120, 90 }, a), ink, a == 45 ? 1 : 0.6);
					UI.Click(f, "buttonEraseLastRender", false, UI.Says("最終データを", "Yes"));
				}
			}
		}

		static void Align(Form f, int mode) { UI.Click(f, "button53", false, UI.Dialog(d => UI.Get<ComboBox>(d, "comboBoxAlign").SelectedIndex = mode)); }

		// vertical modes 3 (lines become columns, top first) and 4 (last line first), in full width.
		[Fact]
		public void Vertical_columns_modes_3_and_4()
		{
			using (var f = Start())
			{
				UI.Box(f, 20, 30, 80, 90);
				Rich(f).Text = "AB\nCDE";
				Align(f, 3);
				UI.Click(f, "buttonRenderText", false);
				Align(f, 4);
				UI.Click(f, "buttonRenderText", false);
				Assert.Equal(new[] { "ＡＣ\rＢＤ\r　Ｅ\r", "ＣＡ\rＤＢ\rＥ　\r" }, UI.Items(f).Cast<RenderText>().Select(t => t.Text));
				Assert.Equal("縦書　右揃　0°", UI.Get<Button>(f, "button53").Text);
			}
		}

		// modes 5/6 write the first line as one vertical column in two layers: the characters upright, and the
		// Zen1R ones turned 270°; X then steps left one character. Mode 6 ends the column at the box bottom.
		// (Form1.LayoutFilesAndGrid.cs tests `C1alignment != 5 || C1alignment != 6`, always true: the run fills the whole grid and
		// reads line 0 right, where `&&` would index past the one-column grid, so it is left as it is.)
		[Fact]
		public void One_line_vertical_modes_5_and_6()
		{
			using (var f = Start())
			{
				UI.Box(f, 50, 30, 60, 90);
				Rich(f).Text = "あー（い\nうえ";
				Align(f, 5);
				Assert.Equal("一行縦変換", UI.Get<Button>(f, "button53").Text);
				UI.Click(f, "buttonRenderText", false);
				var t = UI.Items(f).Cast<RenderText>().ToList();
				Assert.Equal(new[] { "あ\r　\r　\rい\r", "　ー（　" }, t.Select(x => x.Text));
				Assert.Equal(new float?[] { 0, 270 }, t.Select(x => x.Style.TextAngle));
				Assert.StartsWith("文字縦１列", UI.Rows(f)[0]);
				Assert.StartsWith("文字縦２列", UI.Rows(f)[1]);
				UI.At(t[0], 50, 30, 10, 60);
				Assert.Equal(50 - 12 * 25.4 / 72, (double)Nud(f, 1).Value, 3);
				UI.Box(f, 50, 30, 60, 90);
				Align(f, 6);
				UI.Click(f, "buttonRenderText", false);
				double y = Math.Round(90 - 4 * 12 * 25.4 / 72, 3);
				Assert.Equal(new[] { y, y }, UI.Items(f).Skip(2).Select(x => Math.Round(x.Y.Value, 3)));
			}
		}

		// evenly spaced text: button54 → evenTextDialog sets pad character, count and side; one character per slot.
		[Fact]
		public void Even_text_pads_the_first_line_and_spaces_it_evenly()
		{
			using (var f = Start())
			{
				UI.Box(f, 10, 20, 60, 30);
				Rich(f).Text = " AB \nX";
				Func<bool, Action<Form>> set = left => UI.Dialog(d =>
				{
					UI.Get<TextBox>(d, "textBoxFill").Text = "*";
					UI.Get<NumericUpDown>(d, "numericUpDownNum").Value = 5;
					UI.Get<RadioButton>(d, left ? "radioButtonLeft" : "radioButtonRight").Checked = true;
				});
				UI.Click(f, "button54", false, set(true));
				Assert.Equal("半*5字 左", UI.Get<Button>(f, "button54").Text);
				UI.Click(f, "buttonEvenText", false);
				UI.Click(f, "button54", false, set(false));
				UI.Click(f, "buttonEvenText", false);
				var t = UI.Items(f).Cast<RenderText>().ToList();
				Assert.Equal("AB******AB", string.Concat(t.Select(x => x.Text)));
				for (int i = 0; i < 5; i++) UI.At(t[i], 10 + 10 * i, 20, 10, 10);
				Assert.Equal(10, UI.Rows(f).Count(r => r.StartsWith("均等文字列　　　 ｜ 010.0mm ｜ 020.0mm ｜ 060.0mm ｜ 030.0mm")));
			}
		}

		// rich text goes into the box as RTF, its first line listed.
		[Fact]
		public void Rich_text_is_placed_with_its_rtf()
		{
			using (var f = Start())
			{
				UI.Box(f, 15, 25, 75, 45);
				RichTextBox rb = Rich(f);
				rb.Text = "Rich RED";    // ASCII: Mono writes Japanese RTF wrongly
				rb.Select(5, 3);
				UI.Click(f, "buttonBold", false);
				((ColorDialog)UI.Field(f, "colorDialog1")).Color = Color.Red;
				UI.Click(f, "button48", false, UI.Press("OK"));
				UI.Click(f, "buttonRenderRichText", false);
				var r = (RenderRichText)UI.Items(f)[0];
				UI.At(r, 15, 25, 60, 20);
				Assert.Equal(rb.Rtf, r.Rtf);
				Assert.Contains("\\b", r.Rtf);
				Assert.Equal("リッチテキスト　 ｜ 015.0mm ｜ 025.0mm ｜ 075.0mm ｜ 045.0mm ｜ Rich RED", UI.Rows(f)[0]);
				// the preview draws the bold red word red, after the plain one in black
				double[] red = UI.Ink(f, 15, 25, 75, 45, c => c.R > 200 && c.G < 80), black = UI.Ink(f, 15, 25, 75, 45, c => c.R < 80);
				Assert.True(red[0] > black[2], string.Join(",", red.Concat(black)));
			}
		}

		// buttonTextPreview and button58 show the text / rich text as an AliceBlue overlay, outside the body;
		// button63 clears it; the one-line vertical modes refuse the preview.
		[Fact]
		public void Text_and_rich_text_previews_go_to_the_overlay_and_button63_clears_it()
		{
			using (var f = Start())
			{
				UI.Box(f, 15, 25, 75, 45);
				Rich(f).Text = "見本";
				UI.Click(f, "buttonTextPreview", false);
				var t = (RenderText)UI.Doc(f).PageLayout.Overlay;
				Assert.Equal(new object[] { "見本", Color.AliceBlue, 12f }, new object[] { t.Text, t.Style.BackColor, t.Style.FontSize });
				UI.At(t, 15, 25, 60, 20);
				UI.Click(f, "button58", false);
				var r = (RenderRichText)UI.Doc(f).PageLayout.Overlay;
				Assert.Equal(new object[] { Rich(f).Rtf, Color.AliceBlue }, new object[] { r.Rtf, r.Style.BackColor });
				UI.At(r, 15, 25, 60, 20);
				UI.Click(f, "button63", false);
				Assert.Null(UI.Doc(f).PageLayout.Overlay);
				Align(f, 5);
				UI.Click(f, "buttonTextPreview", false, UI.Says("プレビューできません", "OK"));
				Assert.Null(UI.Doc(f).PageLayout.Overlay);
				Assert.Empty(UI.Items(f));
			}
		}

		// line, rectangle (rounded once penDialog's radius is not 0), white rectangle, button52 filled in the line colour.
		[Fact]
		public void Lines_and_rectangles()
		{
			using (var f = Start())
			{
				UI.Box(f, 10, 20, 60, 50);
				UI.Click(f, "buttonRenderLine", false);
				UI.Click(f, "buttonRectangle", false);
				UI.Click(f, "buttonLineStyle", false, UI.Dialog(d =>
				{
					UI.Get<Button>(d, "btnColor").BackColor = Color.Blue;
					UI.Get<NumericUpDown>(d, "numericUpDownRadius").Value = 3;
				}));
				foreach (string b in new[] { "buttonRectangle", "buttonWhiteRectangle", "button52" }) UI.Click(f, b, false);
				var o = UI.Items(f);
				Assert.Equal(new[] { "RenderLine", "RenderRectangle", "RenderRoundRectangle", "RenderRectangle", "RenderRectangle" }, o.Select(x => x.GetType().Name));
				foreach (var x in o) UI.At(x, 10, 20, 50, 30);
				Assert.Equal((Unit)"3mm", ((RenderRoundRectangle)o[2]).RoundRectangle.EllipseWidth);
				Assert.Equal(new Color?[] { Color.Transparent, Color.Transparent, Color.White, Color.Blue }, o.Skip(1).Select(x => x.Style.ShapeFillColor));
				Assert.Equal(new[] { "直線　　　　　　", "矩形　　　　　　", "角丸矩形　　　　", "塗潰白色矩形　　", "塗潰指定色矩形　" }, UI.Rows(f).Select(r => r.Substring(0, r.IndexOf(" ｜"))));
			}
		}

		// check marks (buttonCheck; button55 → markDialog picks mark and size) and the check-mark overlay preview.
		[Fact]
		public void Check_marks_and_their_preview()
		{
			using (var f = Start())
			{
				UI.Box(f, 10, 20, 20, 30);
				UI.Click(f, "buttonCheck", false);
				UI.Click(f, "button55", false, UI.Dialog(d =>
				{
					UI.Get<ComboBox>(d, "comboBoxMark").SelectedIndex = 1;
					UI.Get<NumericUpDown>(d, "numericUpDownPt").Value = 20;
				}));
				Assert.Equal("レ 20", UI.Get<Button>(f, "button55").Text);
				UI.Click(f, "buttonCheck", false);
				var t = UI.Items(f).Cast<RenderText>().ToList();
				Assert.Equal(new object[] { "O", 14f, "P", 20f }, new object[] { t[0].Text, t[0].Style.FontSize, t[1].Text, t[1].Style.FontSize });
				UI.At(t[1], 10, 20, 10, 10);
				Assert.Equal(new[] { "チェック　　　ｘ", "チェック　　　レ" }, UI.Rows(f).Select(r => r.Substring(0, 8)));
				UI.Click(f, "buttonCheckPreview", false);
				var p = (RenderText)UI.Doc(f).PageLayout.Overlay;
				Assert.Equal(new object[] { "P", 20f, Color.AliceBlue, 10.0, 20.0, 10.0, 10.0 }, new object[] { p.Text, p.Style.FontSize, p.Style.BackColor, p.X.Value, p.Y.Value, p.Width.Value, p.Height.Value });
				Assert.Equal(2, UI.Items(f).Count);
			}
		}

		// remove the last item, the items chosen in FormList, then all; listRender keeps step with the body.
		[Fact]
		public void Removing_last_chosen_and_all()
		{
			using (var f = Start())
			{
				UI.Click(f, "buttonEraseLastRender", false, UI.Says("消去できるデータは有りません", "OK"));
				for (int i = 1; i <= 4; i++)
				{
					UI.Box(f, 10 * i, 20, 10 * i + 5, 30);
					UI.Click(f, "buttonRenderLine", false);
				}
				UI.Click(f, "buttonEraseLastRender", false, UI.Says("最終データを", "Yes"));
				UI.Click(f, "buttonDeleteRend", false, d =>
				{
					ListBox l = UI.Get<ListBox>(d, "listBoxRender");
					l.SetSelected(1, true);
					l.SetSelected(2, true);
					UI.Press("btn1")(d);
				});
				Assert.Equal(new[] { 10.0 }, UI.Items(f).Select(o => o.X.Value));
				Assert.Equal("直線　　　　　　 ｜ 010.0mm ｜ 020.0mm ｜ 015.0mm ｜ 030.0mm ｜ 直線　　　　　　", UI.Rows(f).Single());
				UI.Click(f, "buttonClearAll", false, UI.Says("データ全部消去しますか", "Yes"));
				Assert.Empty(UI.Items(f));
				Assert.Empty(UI.Rows(f));
			}
		}
	}
}
