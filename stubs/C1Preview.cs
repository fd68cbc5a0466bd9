// Stand-in for ComponentOne's document library C1.C1Preview, written from the programs' calls: a one-page
// document of render objects placed in millimetres, one plain page painter shared by the preview pane and
// printing, and Save/Load in an XML format of its own (images as PNG base64).
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace C1.C1Preview
{
	// A length written "<number><unit>" (mm, cm, in, pt, inhs = 1/100 in); a bare double is millimetres.
	public struct Unit
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		readonly string unit;
		readonly double value;

		Unit(string text)
		{
			text = text.Trim();
			int i = text.Length;
			while (i > 0 && char.IsLetter(text[i - 1])) i--;
			unit = i < text.Length ? text.Substring(i).ToLowerInvariant() : "mm";
			value = double.Parse(text.Substring(0, i), NumberStyles.Float, Inv);
		}

		public double Value { get { return value; } }
		internal bool IsEmpty { get { return unit == null; } }
		internal double Mm
		{
			get { return value * (unit == "cm" ? 10 : unit == "in" ? 25.4 : unit == "inhs" ? 0.254 : unit == "pt" ? 25.4 / 72 : 1); }
		}

		public override string ToString() { return value.ToString(Inv) + (unit ?? "mm"); }
		public override bool Equals(object o) { return o is Unit && ((Unit)o).Mm == Mm; }
		public override int GetHashCode() { return Mm.GetHashCode(); }
		public static bool operator ==(Unit a, Unit b) { return a.Mm == b.Mm; }
		public static bool operator !=(Unit a, Unit b) { return a.Mm != b.Mm; }
		public static implicit operator Unit(string text) { return new Unit(text); }
		public static implicit operator Unit(double mm) { return new Unit(mm.ToString(Inv) + "mm"); }
		public static explicit operator string(Unit u) { return u.ToString(); }
	}

	public enum AlignHorzEnum { Left, Center, Right }
	public enum SplitBehaviorEnum { Never, Auto, Normal }

	public class LineDef
	{
		internal Unit Width;
		internal Color Color;
		internal DashStyle DashStyle;

		public LineDef(Unit width, Color color) : this(width, color, DashStyle.Solid) { }
		public LineDef(Unit width, Color color, DashStyle dashStyle) { Width = width; Color = color; DashStyle = dashStyle; }

		internal Pen Pen() { return new Pen(Color, (float)Width.Mm) { DashStyle = DashStyle }; }
	}

	// Unset (null) values fall back to the document's Style, then to the painter's defaults. JustifyLastLine is
	// kept and saved but not drawn.
	public class Style
	{
		internal Style() { }
		public AlignHorzEnum? TextAlignHorz { get; set; }
		public float? TextAngle { get; set; }
		public string FontName { get; set; }
		public float? FontSize { get; set; }
		public bool? FontBold { get; set; }
		public bool? FontItalic { get; set; }
		public bool? FontUnderline { get; set; }
		public bool? FontStrikeout { get; set; }
		public Color? TextColor { get; set; }
		public Color? BackColor { get; set; }
		public Color? ShapeFillColor { get; set; }
		public Brush ShapeFillBrush { get; set; }
		public LineDef ShapeLine { get; set; }
		public bool? WordWrap { get; set; }
		public bool? JustifyLastLine { get; set; }
		public float? LineSpacing { get; set; }
		public float? CharWidth { get; set; }
		public Unit? CharSpacing { get; set; }
		public Font Font
		{
			set
			{
				FontName = value.OriginalFontName ?? value.Name; FontSize = value.SizeInPoints; FontBold = value.Bold; FontItalic = value.Italic;
				FontUnderline = value.Underline; FontStrikeout = value.Strikeout;
			}
		}
	}

	public class RenderObject
	{
		public RenderObject() { Style = new Style(); }
		public Unit X { get; set; }
		public Unit Y { get; set; }
		public Unit Width { get; set; }
		public Unit Height { get; set; }
		public Style Style { get; private set; }
		/// <summary>
		/// Kept and saved but not read by the painter, which draws a single page; in the library
		/// this setting governs how the object splits across a page break.
		/// </summary>
		public SplitBehaviorEnum SplitVertBehavior { get; set; }
	}

	public class RenderText : RenderObject { public string Text { get; set; } }

	public class RenderRichText : RenderObject
	{
		string rtf;
		internal List<TextRun> Runs;

		/// <summary>
		/// Only the characters and their font and colour are taken from the RTF, and the box's
		/// Style supplies alignment and spacing; paragraph formatting written in the RTF is dropped
		/// here, whereas the library renders the rich text as formatted.
		/// </summary>
		public string Rtf { get { return rtf; } set { rtf = value; Runs = null; } }

		// One run for each stretch of characters in the same font and colour.
		internal void Parse()
		{
			if (Runs != null || rtf == null) return;
			Runs = new List<TextRun>();
			using (RichTextBox rb = new RichTextBox())
			{
				rb.Rtf = rtf;
				string text = rb.Text;
				for (int i = 0; i < text.Length; i++)
				{
					rb.Select(i, 1);
					Font f = rb.SelectionFont;
					TextRun last = Runs.LastOrDefault();
					// Mono gives the last character of RTF that ends without \par no colour: it keeps the one before it
					Color c = !rb.SelectionColor.IsEmpty ? rb.SelectionColor : last == null ? Color.Black : last.Color;
					TextRun run = new TextRun(text[i].ToString(), f.Name, f.SizeInPoints, f.Style, c);
					if (last != null && last.Name == run.Name && last.Size == run.Size && last.Style == run.Style && last.Color.ToArgb() == run.Color.ToArgb()) last.Text += run.Text;
					else Runs.Add(run);
				}
			}
		}
	}

	// Text in one font and colour: the whole of a RenderText, or one stretch of a RenderRichText.
	internal class TextRun
	{
		internal string Text, Name;
		internal float Size;
		internal FontStyle Style;
		internal Color Color;

		internal TextRun(string text, string name, float size, FontStyle style, Color color) { Text = text; Name = name; Size = size; Style = style; Color = color; }
	}

	public class RenderImage : RenderObject { public Image Image { get; set; } }

	public class RenderRectangle : RenderObject { }

	public class RoundCorners
	{
		internal RoundCorners() { }
		public Unit EllipseWidth { get; set; }
		public Unit EllipseHeight { get; set; }
	}

	public class RenderRoundRectangle : RenderObject
	{
		public RenderRoundRectangle() { RoundRectangle = new RoundCorners(); }
		public RoundCorners RoundRectangle { get; private set; }
	}

	// A line is kept as its start (X, Y) and its signed run (Width, Height), so moving X/Y moves the line.
	public class RenderLine : RenderObject
	{
		public RenderLine() { }
		public RenderLine(Unit x1, Unit y1, Unit x2, Unit y2, LineDef lineDef)
		{
			X = x1; Y = y1; Width = x2.Mm - x1.Mm; Height = y2.Mm - y1.Mm;
			Style.ShapeLine = lineDef;
		}
	}

	public class OutputRange
	{
		internal int Page;
		public OutputRange(int page) { Page = page; }
	}

	public class PageSettingsDef
	{
		internal PageSettingsDef() { }
		/// <summary>
		/// Always A4 portrait in this stub, with no setters; the library's page settings follow the
		/// chosen paper size and orientation.
		/// </summary>
		public Unit Width { get { return "210mm"; } }
		public Unit Height { get { return "297mm"; } }
	}

	public class PageLayoutDef
	{
		internal PageLayoutDef() { PageSettings = new PageSettingsDef(); }
		public RenderObject Watermark { get; set; }
		public RenderObject Overlay { get; set; }
		public PageSettingsDef PageSettings { get; private set; }
	}

	public class BodyDef
	{
		internal BodyDef() { Children = new List<RenderObject>(); }
		public List<RenderObject> Children { get; private set; }
	}

	public class C1PrintDocument : Component
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		// Raised by Generate, Reflow and Load; a bound preview pane repaints on it.
		internal event EventHandler Changed;

		public C1PrintDocument() { Body = new BodyDef(); PageLayout = new PageLayoutDef(); Style = new Style(); }

		public BodyDef Body { get; private set; }
		public PageLayoutDef PageLayout { get; private set; }
		public Style Style { get; private set; }

		/// <summary>
		/// This stub only raises Changed, and the page is painted afresh from Body on every paint;
		/// the library's Generate lays the body out into pages.
		/// </summary>
		public void Generate() { if (Changed != null) Changed(this, EventArgs.Empty); }
		public void Reflow() { Generate(); }

		// Prints page 1 with the given printer settings. The page is painted into a 300 dpi bitmap first, as
		// libgdiplus misplaces text on printer graphics, and that bitmap is laid on the page from its edge.
		public bool Print(PrinterSettings printerSettings, OutputRange range, bool showProgress)
		{
			// The range argument is not read and the result is always true in this stub; the
			// library prints the pages the range names.
			using (PrintDocument pd = new PrintDocument())
			{
				pd.PrinterSettings = printerSettings;
				pd.PrintController = showProgress ? new PrintControllerWithStatusDialog(new StandardPrintController()) : (PrintController)new StandardPrintController();
				pd.PrintPage += (s, e) =>
				{
					float w = (float)PageLayout.PageSettings.Width.Mm, h = (float)PageLayout.PageSettings.Height.Mm;
					using (Bitmap bmp = new Bitmap((int)(w / 25.4f * 300), (int)(h / 25.4f * 300)))
					{
						bmp.SetResolution(300, 300);
						using (Graphics g = Graphics.FromImage(bmp))
						{
							g.Clear(Color.White);
							g.PageUnit = GraphicsUnit.Pixel;
							g.ScaleTransform(300 / 25.4f, 300 / 25.4f);
							PaintPage(g);
						}
						e.Graphics.PageUnit = GraphicsUnit.Millimeter;
						if (Type.GetType("Mono.Runtime") == null)   // .NET puts the origin at the hard margin; Mono at the page edge
							e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX * 0.254f, -e.PageSettings.HardMarginY * 0.254f);
						e.Graphics.DrawImage(bmp, 0, 0, w, h);
					}
				};
				pd.Print();
			}
			return true;
		}

		//------------------------------------------------ the page painter (world units: mm)
		internal void PaintPage(Graphics g)
		{
			if (PageLayout.Watermark != null) Draw(g, PageLayout.Watermark);
			foreach (RenderObject o in Body.Children) Draw(g, o);
			if (PageLayout.Overlay != null) Draw(g, PageLayout.Overlay);
		}

		void Draw(Graphics g, RenderObject o)
		{
			Style s = o.Style;
			float x = (float)o.X.Mm, y = (float)o.Y.Mm;
			float w = o.Width.IsEmpty ? (float)PageLayout.PageSettings.Width.Mm - x : (float)o.Width.Mm;
			float h = o.Height.IsEmpty ? (float)PageLayout.PageSettings.Height.Mm - y : (float)o.Height.Mm;
			RectangleF r = new RectangleF(x, y, w, h);
			if (o is RenderLine)
			{
				if (s.ShapeLine != null) using (Pen p = s.ShapeLine.Pen()) g.DrawLine(p, x, y, x + w, y + h);
				return;
			}
			if (s.BackColor.HasValue) using (Brush b = new SolidBrush(s.BackColor.Value)) g.FillRectangle(b, r);
			if (o is RenderRectangle || o is RenderRoundRectangle)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					RenderRoundRectangle rr = o as RenderRoundRectangle;
					float ew = rr == null ? 0 : Math.Min(w, (float)rr.RoundRectangle.EllipseWidth.Mm);
					float eh = rr == null ? 0 : Math.Min(h, (float)rr.RoundRectangle.EllipseHeight.Mm);
					if (ew > 0 && eh > 0)
					{
						path.AddArc(x, y, ew, eh, 180, 90);
						path.AddArc(x + w - ew, y, ew, eh, 270, 90);
						path.AddArc(x + w - ew, y + h - eh, ew, eh, 0, 90);
						path.AddArc(x, y + h - eh, ew, eh, 90, 90);
						path.CloseFigure();
					}
					else path.AddRectangle(r);
					if (s.ShapeFillBrush != null) g.FillPath(s.ShapeFillBrush, path);
					else if (s.ShapeFillColor.HasValue) using (Brush b = new SolidBrush(s.ShapeFillColor.Value)) g.FillPath(b, path);
					if (s.ShapeLine != null) using (Pen p = s.ShapeLine.Pen()) g.DrawPath(p, path);
				}
			}
			else if (o is RenderImage)
			{
				if (((RenderImage)o).Image != null) g.DrawImage(((RenderImage)o).Image, r);
			}
			else if (o is RenderText)
			{
				Style d = Style;
				FontStyle fs = (s.FontBold ?? d.FontBold ?? false ? FontStyle.Bold : 0) | (s.FontItalic ?? d.FontItalic ?? false ? FontStyle.Italic : 0)
					| (s.FontUnderline ?? d.FontUnderline ?? false ? FontStyle.Underline : 0) | (s.FontStrikeout ?? d.FontStrikeout ?? false ? FontStyle.Strikeout : 0);
				string text = ((RenderText)o).Text;
				if (!string.IsNullOrEmpty(text))
					DrawText(g, new List<TextRun> { new TextRun(text, s.FontName ?? d.FontName ?? "Arial", s.FontSize ?? d.FontSize ?? 10, fs, s.TextColor ?? d.TextColor ?? Color.Black) }, r, s);
			}
			else if (o is RenderRichText)
			{
				RenderRichText rt = (RenderRichText)o;
				rt.Parse();
				if (rt.Runs != null && rt.Runs.Count > 0) DrawText(g, rt.Runs, r, s);
			}
		}

		// Text from the top of its box, line by line (CR, LF or CRLF; so LineSpacing applies), one character at a time so
		// that CharSpacing (mm between characters) and CharWidth (% of the normal width) apply. A line that is too long
		// breaks after its last space that fits, else before the character that does not fit. Angles 90, 180 and 270
		// run the text from the box's bottom-left, bottom-right and top-right corner; other angles turn it about the
		// box's centre. Underline and strikeout are drawn here, as libgdiplus loses them under a transform.
		static void DrawText(Graphics g, List<TextRun> runs, RectangleF r, Style s)
		{
			float a = ((s.TextAngle ?? 0) % 360 + 360) % 360, cw = (s.CharWidth ?? 100) / 100, sp = (float)(s.CharSpacing ?? (Unit)0).Mm;
			bool side = a == 90 || a == 270, wrap = s.WordWrap ?? true;
			float w = side ? r.Height : r.Width, y = 0;
			GraphicsState st = g.Save();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TranslateTransform(r.X + r.Width / 2, r.Y + r.Height / 2);
			g.RotateTransform(-a);
			g.TranslateTransform(-(side ? r.Height : r.Width) / 2, -(side ? r.Width : r.Height) / 2);
			Font[] fonts = runs.Select(u => new Font(u.Name, u.Size * 25.4f / 72, u.Style & ~(FontStyle.Underline | FontStyle.Strikeout), GraphicsUnit.World)).ToArray();
			Brush[] brushes = runs.Select(u => (Brush)new SolidBrush(u.Color)).ToArray();
			float[] lh = fonts.Select(f => f.Size * f.FontFamily.GetLineSpacing(f.Style) / f.FontFamily.GetEmHeight(f.Style)).ToArray();
			float[] asc = fonts.Select(f => f.Size * f.FontFamily.GetCellAscent(f.Style) / f.FontFamily.GetEmHeight(f.Style)).ToArray();
			using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
			{
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
				var chars = runs.SelectMany((u, i) => u.Text.Replace("\r\n", "\n").Replace('\r', '\n').Select(c => new { c, i })).ToList();
				float[] cwd = chars.Select(x => x.c == '\n' ? 0 : g.MeasureString(x.c.ToString(), fonts[x.i], PointF.Empty, sf).Width * cw).ToArray();
				int k = 0, n = chars.Count;
				do
				{
					int e = k, next;
					for (float x = 0; e < n && chars[e].c != '\n' && (!wrap || e == k || x + cwd[e] <= w); e++) x += cwd[e] + sp;
					next = e < n && chars[e].c == '\n' ? e + 1 : e;
					int space = next == e && e < n ? chars.FindLastIndex(e - 1, e - k, x => x.c == ' ') : -1;
					if (space > k) { e = space; next = space + 1; }
					List<int> used = Enumerable.Range(k, Math.Max(1, e - k)).Select(j => chars[j].i).ToList();    // an empty line: its line end's run
					float lineH = used.Max(i => lh[i]), top = used.Max(i => asc[i]);
					float lw = Enumerable.Range(k, e - k).Sum(j => cwd[j] + sp) - (e > k ? sp : 0);
					float left = s.TextAlignHorz == AlignHorzEnum.Center ? (w - lw) / 2 : s.TextAlignHorz == AlignHorzEnum.Right ? w - lw : 0;
					for (int j = k; j < e; j++)
					{
						TextRun u = runs[chars[j].i];
						Font f = fonts[chars[j].i];
						Brush b = brushes[chars[j].i];
						float adv = cwd[j] + (j < e - 1 ? sp : 0);
						if (cw == 1) g.DrawString(chars[j].c.ToString(), f, b, left, y + top - asc[chars[j].i], sf);
						else    // libgdiplus draws text unscaled under a scale of one axis, so a narrowed character goes as a path
							using (GraphicsPath path = new GraphicsPath())
							using (Matrix m = new Matrix(cw, 0, 0, 1, left, y + top - asc[chars[j].i]))
							{
								path.AddString(chars[j].c.ToString(), f.FontFamily, (int)f.Style, f.Size, PointF.Empty, sf);
								path.Transform(m);
								g.FillPath(b, path);
							}
						if ((u.Style & FontStyle.Underline) != 0) g.FillRectangle(b, left, y + top + f.Size * 0.08f, adv, f.Size / 16);
						if ((u.Style & FontStyle.Strikeout) != 0) g.FillRectangle(b, left, y + top - f.Size * 0.25f, adv, f.Size / 16);
						left += cwd[j] + sp;
					}
					y += lineH * (s.LineSpacing ?? 100) / 100;
					k = next;
				} while (k < n);
			}
			foreach (Font f in fonts) f.Dispose();
			foreach (Brush b in brushes) b.Dispose();
			g.Restore(st);
		}

		//------------------------------------------------ Save / Load (XML; public properties by reflection)
		public void Save(string fileName)
		{
			XElement body = new XElement("Body"), wm = new XElement("Watermark"), ov = new XElement("Overlay");
			foreach (RenderObject o in Body.Children) body.Add(Ser(o.GetType().Name, o));
			if (PageLayout.Watermark != null) wm.Add(Ser(PageLayout.Watermark.GetType().Name, PageLayout.Watermark));
			if (PageLayout.Overlay != null) ov.Add(Ser(PageLayout.Overlay.GetType().Name, PageLayout.Overlay));
			new XElement("C1D", Ser("Style", Style), body, wm, ov).Save(fileName);
		}

		public void Load(string fileName)
		{
			XElement root = XElement.Load(fileName);
			Style = new Style();
			Deser(root.Element("Style"), Style);
			Body.Children.Clear();
			foreach (XElement e in root.Element("Body").Elements()) Body.Children.Add(NewObject(e));
			PageLayout.Watermark = NewObject(root.Element("Watermark").Elements().FirstOrDefault());
			PageLayout.Overlay = NewObject(root.Element("Overlay").Elements().FirstOrDefault());
			Generate();
		}

		static RenderObject NewObject(XElement e)
		{
			if (e == null) return null;
			RenderObject o = (RenderObject)Activator.CreateInstance(typeof(RenderObject).Assembly.GetType("C1.C1Preview." + e.Name.LocalName));
			Deser(e, o);
			return o;
		}

		// Settable properties become attributes, read-only object properties (Style, RoundRectangle) child elements.
		static XElement Ser(string name, object o)
		{
			XElement e = new XElement(name);
			foreach (var p in o.GetType().GetProperties())
			{
				object v = p.CanRead ? p.GetValue(o, null) : null;
				if (v == null) continue;
				if (p.GetSetMethod() != null) e.SetAttributeValue(p.Name, Str(v));
				else e.Add(Ser(p.Name, v));
			}
			return e;
		}

		static void Deser(XElement e, object o)
		{
			foreach (XAttribute a in e.Attributes())
			{
				var p = o.GetType().GetProperty(a.Name.LocalName);
				p.SetValue(o, Parse(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType, a.Value), null);
			}
			foreach (XElement c in e.Elements()) Deser(c, o.GetType().GetProperty(c.Name.LocalName).GetValue(o, null));
		}

		static string Str(object v)
		{
			if (v is Unit) return ((Unit)v).IsEmpty ? null : v.ToString();
			if (v is Color) return ((Color)v).ToArgb().ToString(Inv);
			if (v is Brush) return ((SolidBrush)v).Color.ToArgb().ToString(Inv);
			if (v is LineDef) { LineDef l = (LineDef)v; return l.Width + ";" + l.Color.ToArgb().ToString(Inv) + ";" + l.DashStyle; }
			if (v is float) return ((float)v).ToString("R", Inv);
			if (v is Image)
				using (MemoryStream ms = new MemoryStream()) { ((Image)v).Save(ms, ImageFormat.Png); return Convert.ToBase64String(ms.ToArray()); }
			return Convert.ToString(v, Inv);
		}

		static object Parse(Type t, string s)
		{
			if (t == typeof(Unit)) return (Unit)s;
			if (t == typeof(Color)) return Color.FromArgb(int.Parse(s, Inv));
			if (t == typeof(Brush)) return new SolidBrush(Color.FromArgb(int.Parse(s, Inv)));
			if (t == typeof(LineDef))
			{
				string[] a = s.Split(';');
				return new LineDef(a[0], Color.FromArgb(int.Parse(a[1], Inv)), (DashStyle)Enum.Parse(typeof(DashStyle), a[2]));
			}
			if (t == typeof(Image))
				using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s))) using (Image i = Image.FromStream(ms)) return new Bitmap(i);
			if (t.IsEnum) return Enum.Parse(t, s);
			return Convert.ChangeType(s, t, Inv);
		}
	}
}
