/*
 * Sets up the main form's starting state and the helpers that place text on the C1 print document.
 * The constructor reads offsets and two saved printer settings from the application folder, sets a
 * printable area 5 mm inside the page, and prepares the transparent crosshair layer and the line
 * sample. It then fills the font list and the grid headers, sets default text and line settings,
 * and hooks the preview events. RenText turns the current C1 settings and render rectangle into
 * one RenderText on the document body. loadFontsSet and saveFontsSet move the same settings to and
 * from ini section fonts<n>, so their keys must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using C1.C1Preview;
using C1.C1Excel;
using GdiPlusLib;
using Excel = Microsoft.Office.Interop.Excel;

namespace OverLayPrintMacro1440
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		// 描画矩形(mm)、印刷可能範囲、全面画像の基本寸法
		private Unit RenderX, RenderY, RenderX2, RenderY2, RenderWidth, RenderHeight;
		private Unit RenderAX, RenderAY, RenderAX2, RenderAY2, BaseW, BaseH;
		// 文字・線の設定　C1:画面操作用　M1:マクロ実行用
		private Unit C1lfWidth, C1Radius, C1charSpacing, M1lfWidth, M1Radius, M1charSpacing;
		private string C1fontName, M1fontName, C1fillChar, M1fillChar;
		private float C1fontSize, M1fontSize, C1angle, C1CheckPt;
		private int C1alignment, C1alignmentflag, C1checkmark, M1checkmark, C1numEvenText, M1numEvenText;
		private int C1lineSpacing, C1charWidth, M1lineSpacing, M1charWidth;
		private bool C1fontBold, C1fontItalic, C1fontUnderline, C1fontStrikeout, C1Japanese, C1boolEven;
		private bool M1fontBold, M1fontItalic, M1fontUnderline, M1fontStrikeout;
		private Color C1lfColor, C1fontColor, M1lfColor, M1fontColor;
		private DashStyle C1lfDashStyle, M1lfDashStyle;
		// 画像フィルタ
		private float th, ga, r1, g1, b1, r2, g2, b2, a1, a2;
		private int filterbtnNum;
		private bool grey;
		// 縦書きで回転して描く文字(Zen1R)と、270度回転層に置く文字(Zen2R)
		// 回転するとそのまま縦書き用の字形になるので同じ文字を置く
		private const string Zen1R = "ー―—‐－（）「」『』【】〔〕［］｛｝〈〉《》＜＞〜～…‥＝", Zen2R = Zen1R;
		private char[] ofRich1, ofRich2;
		// 処理状態
		private string execStr, C1ExcelName, C1SheetName;
		private bool execFlag, crossFlag, canceled, returnFlag, ExcelMacro, excelXFlag, excelImageflag, groupNumEdit, numSpeed;
		private int ExcelPrintOpt, numOfObjectL, picOffX, picOffY;
		private double offsetX, offsetY;
		// プレビュー上の十字線と線見本
		private Point pointClient, pointScreen, pointStart, pointEnd;
		private PointF pointFStart, pointFEnd, pos1;
		private Graphics gr3, grOnPic;
		private Pen pen3, penCrossL, penCrossR;
		private Bitmap excelImage;
		private PrinterSettings ps, psr;
		private List<string> listRender;
		private C1XLBook wb;
		private Excel.Application objExcel;
		private Excel.Workbook objBook;
		private Excel.Worksheet objSheet;
		private Excel.Range objRange;
		/// <summary>
		/// Opened in the constructor on toolset.ini in the application folder; the offsets and the
		/// fonts&lt;n&gt; sets are read from it and written to it.
		/// </summary>
		private inif.IniFile inif;

		public Form1()
		{
			InitializeComponent();

			inif = new inif.IniFile(Gdip.GetAppPath() + @"\toolset.ini");
			offsetX = Convert.ToDouble(inif.IniReadValue("Initial", "offsetX"));
			offsetY = Convert.ToDouble(inif.IniReadValue("Initial", "offsetY"));
			// ps and psr come from separate files, and each falls back to a new PrinterSettings on
			// its own.
			ps = loadPrinterSettings(@"\prtSetWO.dat");
			psr = loadPrinterSettings(@"\prtSet.dat");
			wb = new C1XLBook();
			listRender = new List<string>();

			// 印刷可能範囲は用紙の内側5mm
			RenderAX = "5mm";
			RenderAY = "5mm";
			// The right and bottom limits are the page size in mm minus 5, built as a string such
			// as "205mm" for a 210 mm wide page, so the area keeps a 5 mm margin on every side.
			RenderAX2 = tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value - 5 + "mm";
			RenderAY2 = tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value - 5 + "mm";
			SetRenderSize();

			// 十字線はプレビュー面を覆う透明な pictureBox1 に描く（スクロールバーの内側）
			pictureBox1.BringToFront();
			Rectangle wa = Screen.PrimaryScreen.WorkingArea;
			// The layer is as large as the primary screen's working area and uses 32bpp ARGB, so
			// it starts fully transparent and can cover the preview at any window size up to that
			// area.
			pictureBox1.Image = new Bitmap(wa.Width, wa.Height, PixelFormat.Format32bppArgb);
			// grOnPic draws straight into that bitmap for the form's lifetime; pictureBox1 only
			// shows new lines once it is refreshed.
			grOnPic = Graphics.FromImage(pictureBox1.Image);
			penCrossL = new Pen(Color.Red);
			penCrossR = new Pen(Color.Blue);
			pictureBox3.Image = new Bitmap(pictureBox3.Width, pictureBox3.Height);
			gr3 = Graphics.FromImage(pictureBox3.Image);
			pen3 = new Pen(Color.Black);

			foreach (FontFamily f in FontFamily.Families) comboBox1.Items.Add(f.Name);
			string[] head = { "タイプ", "均等字数", "左上X", "左上Y", "右下X", "右下Y", "質問", "フォント", "線スタイル", "行間字間字幅", "内容" };
			// Headers go into row 0 from column 1 on, leaving column 0 untouched.
			for (int i = 0; i < head.Length; i++) flex[0, i + 1] = head[i];

			// 初期値（ボタンの表示と合わせる）
			C1checkmark = 1;
			C1CheckPt = 14;
			C1fillChar = " ";
			C1numEvenText = 10;
			C1boolEven = true;
			C1Radius = "0mm";
			C1lfWidth = "0.1mm";
			C1lfColor = Color.Black;
			C1lfDashStyle = DashStyle.Solid;
			C1charSpacing = "0mm";
			C1lineSpacing = 100;
			C1charWidth = 100;
			C1fontName = "IPAMincho";
			C1fontSize = 12;
			C1fontColor = Color.Black;
			C1Japanese = true;
			// フィルタは素通し
			r1 = g1 = b1 = ga = 1;
			fontDetailShow();
			setPrinterMax();

			c1PrintPreviewControl1.PreviewPane.MouseDown += new MouseEventHandler(PreviewPane_MouseDown);
			c1PrintPreviewControl1.PreviewPane.MouseWheel += new MouseEventHandler(PreviewPane_MouseWheel);
			c1PrintPreviewControl1.PreviewPane.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(c1PrintPreviewControl1_PreviewPane_PropertyChanged);
			// The preview pane and the overlay share one wheel handler, so scrolling behaves the
			// same whichever surface gets the event.
			pictureBox1.MouseWheel += new MouseEventHandler(PreviewPane_MouseWheel);
			numericUpDown1.GotFocus += new EventHandler(numericUpDown1_GotFocus);
			numericUpDown2.GotFocus += new EventHandler(numericUpDown2_GotFocus);
			numericUpDown3.GotFocus += new EventHandler(numericUpDown3_GotFocus);
			numericUpDown4.GotFocus += new EventHandler(numericUpDown4_GotFocus);
			numericUpDown5.GotFocus += new EventHandler(numericUpDown5_GotFocus);
			// pictureBox1 の原点のフォーム上の位置（配置が決まってから）
			Load += delegate
			{
				// This runs in Load, after layout is final. Converting pictureBox1's origin to
				// screen coordinates and back to form client coordinates gives its offset, e.g.
				// (12, 40) if it sits 12 px right and 40 px down.
				Point o = PointToClient(pictureBox1.PointToScreen(Point.Empty));
				picOffX = o.X;
				picOffY = o.Y;
			};
		}

		// 印刷設定を AppPath のファイルから復元、無いか読めなければ新規
		private PrinterSettings loadPrinterSettings(string file)
		{
			// A missing file gives default settings. Only SerializationException is caught, so
			// other read errors still propagate.
			if (!File.Exists(Gdip.GetAppPath() + file)) return new PrinterSettings();
			using (FileStream fs = new FileStream(Gdip.GetAppPath() + file, FileMode.Open))
			{
				// The formatter's Binder chooses the type for each serialized type name while
				// reading.
				try { return (PrinterSettings)new BinaryFormatter { Binder = new PrinterSettingsBinder() }.Deserialize(fs); }
				catch (SerializationException) { return new PrinterSettings(); }
			}
		}

		// 001 の RenText と同じ（002 の SplitBehaviorEnum.Normal）
		private void RenText(string str)
		{
			// Builds one RenderText from the C1 fields and the render rectangle and adds it to the
			// body. It then records its kind through RenderNumAdd, and with two-column vertical
			// text it also moves numericUpDown1.
			C1.C1Preview.RenderText rentext1 = new C1.C1Preview.RenderText();
			rentext1.SplitVertBehavior = C1.C1Preview.SplitBehaviorEnum.Normal;
			// Cases 0 to 4 set only the horizontal alignment and keep C1angle; cases 3 and 4 reuse
			// Left and Right. Cases 5 and 6 ignore C1angle and use 270 for flag 2 or 3, otherwise
			// 0. Other values keep the default angle.
			switch(C1alignment){
				case 0://水平方向　左詰め
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
					rentext1.Style.TextAngle = C1angle;
					break;
				case 1://水平方向　中央
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Center;
					rentext1.Style.TextAngle = C1angle;
					break;
				case 2://水平方向　右詰め
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Right;
					rentext1.Style.TextAngle = C1angle;
					break;
				case 3://垂直方向　上詰め
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
					rentext1.Style.TextAngle = C1angle;
					break;
				case 4://垂直方向　下詰め
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Right;
					rentext1.Style.TextAngle = C1angle;
					break;
				case 5://縦書き 上詰め
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
					if (C1alignmentflag == 2 || C1alignmentflag == 3) rentext1.Style.TextAngle = 270f;
					else rentext1.Style.TextAngle = 0f;
					break;
				case 6://縦書き 下詰め
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
					if (C1alignmentflag == 2 || C1alignmentflag == 3) rentext1.Style.TextAngle = 270f;
					else rentext1.Style.TextAngle = 0f;
					break;
				default:
					rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
					break;
			}

			rentext1.Style.FontName = C1fontName;
			rentext1.Style.FontSize = C1fontSize;

			rentext1.Style.TextColor = C1fontColor;
			rentext1.Style.FontBold = C1fontBold;
			rentext1.Style.FontItalic = C1fontItalic;
			rentext1.Style.FontStrikeout = C1fontStrikeout;
			rentext1.Style.FontUnderline = C1fontUnderline;
			rentext1.Style.CharSpacing = C1charSpacing;
			rentext1.Style.CharWidth = C1charWidth;
			rentext1.Style.LineSpacing = C1lineSpacing;
			// Wrapping is off for Japanese text and on otherwise.
			rentext1.Style.WordWrap = false;
			if (!C1Japanese)
			{
				rentext1.Style.WordWrap = true;
			}
			rentext1.X = RenderX;
			if (C1alignment != 6)
			{
				rentext1.Y = RenderY;
			}
			else
			{
				// Alignment 6 puts the top above the rectangle's bottom by the text height:
				// pt×25.4/72 gives mm, lineSpacing/100 scales it, and the result is multiplied by
				// the character count. For 12 pt, 100 and 5 characters that is 12×25.4×100/7200×5
				// ≈ 21.17 mm; flags other than 2 or 3 halve it to ≈ 10.58 mm.
				if (C1alignmentflag == 2 || C1alignmentflag == 3)
					rentext1.Y = Convert.ToString(RenderY.Value + RenderHeight.Value - C1fontSize * 25.4 * C1lineSpacing / 7200f * str.Length) + "mm";
				else
					rentext1.Y = Convert.ToString(RenderY.Value + RenderHeight.Value - C1fontSize * 25.4 * C1lineSpacing / 7200f * str.Length / 2f) + "mm";
			}
			rentext1.Width = RenderWidth;
			rentext1.Height = RenderHeight;
			rentext1.Style.JustifyLastLine = false;
			rentext1.Text = str;
			c1PrintDocument1.Body.Children.Add(rentext1);
			// The label chosen from C1alignmentflag is what RenderNumAdd records for this object.
			if (C1alignmentflag == 1)
			{
				renderType = "文字縦１列　　　";
			}
			else if (C1alignmentflag == 2 || C1alignmentflag == 3)
			{
				renderType = "文字縦２列　　　";
			}
			else
			{
				renderType = "文字列　　　　　";
			}
			RenderNumAdd(renderType);
			if (C1alignmentflag == 2)
			{
				// With flag 2, numericUpDown1 goes back by one font size in mm, e.g. 12 pt gives
				// 12×25.4/72 ≈ 4.23 mm. A result below the control's Minimum makes the Value
				// setter throw ArgumentOutOfRangeException.
				Double mag = C1fontSize * 25.4 / 72d;
				numericUpDown1.Value = (decimal)((double)numericUpDown1.Value - mag);
			}
		}

		// 半角を全角に（一文字を一文字に）
		private string hanToZen(string s)
		{
			// Each character is replaced in place, so the result has the same length as the input.
			char[] c = s.ToCharArray();
			for (int i = 0; i < c.Length; i++)
			{
				// An ASCII space becomes U+3000. Printable ASCII 0x21–0x7E moves by 0xFEE0 into
				// the full-width forms, e.g. 'A' 0x41 becomes 'Ａ' 0xFF21. Half-width katakana
				// 0xFF61–0xFF9F is looked up by its offset in the table, so voiced marks stay
				// separate characters. Anything else is left as it is.
				if (c[i] == ' ') c[i] = '　';
				else if (c[i] > ' ' && c[i] < 0x7F) c[i] = (char)(c[i] + 0xFEE0);
				else if (c[i] >= 0xFF61 && c[i] <= 0xFF9F)
					c[i] = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜"[c[i] - 0xFF61];
			}
			return new string(c);
		}

		// 線種名から DashStyle に（mesOfDashStyle の逆）
		private DashStyle dashStylefromDash(string s)
		{
			// Unknown names and null give Solid, the same as the solid-line name.
			switch (s)
			{
				case "点線":
					return DashStyle.Dot;
				case "破線":
					return DashStyle.Dash;
				case "一点鎖線":
					return DashStyle.DashDot;
				case "二点鎖線":
					return DashStyle.DashDotDot;
				default:
					return DashStyle.Solid;
			}
		}

		// フォント、ライン設定を ini の fonts<n> から呼び出し
		private void loadFontsSet(int n)
		{
			// Keys must match saveFontsSet, including lfCColor and lfRadius; Name is written there
			// but not read here. Fields are set one by one, so if a Convert call throws partway,
			// the earlier ones are already changed.
			string s = "fonts" + n;
			C1fontName = inif.IniReadValue(s, "fontName");
			C1fontSize = Convert.ToSingle(inif.IniReadValue(s, "fontSize"));
			C1fontColor = iniColor(inif.IniReadValue(s, "fontColor"));
			C1fontBold = Convert.ToBoolean(inif.IniReadValue(s, "fontBold"));
			C1fontItalic = Convert.ToBoolean(inif.IniReadValue(s, "fontItalic"));
			C1fontStrikeout = Convert.ToBoolean(inif.IniReadValue(s, "fontStrikeout"));
			C1fontUnderline = Convert.ToBoolean(inif.IniReadValue(s, "fontUnderline"));
			C1lineSpacing = Convert.ToInt32(inif.IniReadValue(s, "lineSpacing"));
			C1charSpacing = inif.IniReadValue(s, "charSpacing");
			C1charWidth = Convert.ToInt32(inif.IniReadValue(s, "charWidth"));
			C1lfWidth = inif.IniReadValue(s, "lfWidth");
			C1lfColor = iniColor(inif.IniReadValue(s, "lfCColor"));
			C1lfDashStyle = dashStylefromDash(inif.IniReadValue(s, "DashStyle"));
			C1Radius = inif.IniReadValue(s, "lfRadius");
			fontDetailShow();
			SetDocFont();
		}

		// "R,G,B" を色に
		private Color iniColor(string rgb)
		{
			// Expects at least three comma-separated integers. Alpha is never stored, so the color
			// comes back opaque. Fewer parts throw IndexOutOfRangeException, and non-numbers throw
			// FormatException.
			string[] c = rgb.Split(',');
			return Color.FromArgb(Convert.ToInt32(c[0]), Convert.ToInt32(c[1]), Convert.ToInt32(c[2]));
		}

		// フォント、ライン設定を ini の fonts<n> に登録
		private void saveFontsSet(int n, string name)
		{
			// Writes the keys loadFontsSet reads plus a Name. Colors lose their alpha, and Units
			// are stored through their string conversion.
			string s = "fonts" + n;
			inif.IniWriteValue(s, "Name", name);
			inif.IniWriteValue(s, "fontName", C1fontName);
			inif.IniWriteValue(s, "fontSize", Convert.ToString(C1fontSize));
			inif.IniWriteValue(s, "fontColor", C1fontColor.R + "," + C1fontColor.G + "," + C1fontColor.B);
			inif.IniWriteValue(s, "fontBold", Convert.ToString(C1fontBold));
			inif.IniWriteValue(s, "fontItalic", Convert.ToString(C1fontItalic));
			inif.IniWriteValue(s, "fontStrikeout", Convert.ToString(C1fontStrikeout));
			inif.IniWriteValue(s, "fontUnderline", Convert.ToString(C1fontUnderline));
			inif.IniWriteValue(s, "lineSpacing", Convert.ToString(C1lineSpacing));
			inif.IniWriteValue(s, "charSpacing", (string)C1charSpacing);
			inif.IniWriteValue(s, "charWidth", Convert.ToString(C1charWidth));
			inif.IniWriteValue(s, "lfWidth", (string)C1lfWidth);
			inif.IniWriteValue(s, "lfCColor", C1lfColor.R + "," + C1lfColor.G + "," + C1lfColor.B);
			inif.IniWriteValue(s, "DashStyle", mesOfDashStyle(C1lfDashStyle));
			inif.IniWriteValue(s, "lfRadius", (string)C1Radius);
		}
	}
}
