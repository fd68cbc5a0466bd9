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

	// Unset (null) values fall back to the document's Style, then to the painter's defaults. JustifyLastLine,
	// CharWidth and CharSpacing are kept and saved but not drawn.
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
		public SplitBehaviorEnum SplitVertBehavior { get; set; }
	}

	public class RenderText : RenderObject { public string Text { get; set; } }

	public class RenderRichText : RenderObject
	{
		string rtf;
		internal string Plain;
		internal Font RtfFont;
		internal Color RtfColor;

		public string Rtf { get { return rtf; } set { rtf = value; Plain = null; } }

		internal void Parse()
		{
			if (Plain != null || rtf == null) return;
			using (RichTextBox rb = new RichTextBox())
			{
				rb.Rtf = rtf;
				Plain = rb.Text;
				rb.Select(0, 0);
				RtfFont = rb.SelectionFont == null ? null : (Font)rb.SelectionFont.Clone();
				RtfColor = rb.SelectionColor;
			}
		}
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

		public void Generate() { if (Changed != null) Changed(this, EventArgs.Empty); }
		public void Reflow() { Generate(); }

		// Prints page 1 with the given printer settings. The page is painted into a 300 dpi bitmap first, as
		// libgdiplus misplaces text on printer graphics, and that bitmap is laid on the page from its edge.
		public bool Print(PrinterSettings printerSettings, OutputRange range, bool showProgress)
		{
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
			else if (o is RenderText || o is RenderRichText)
			{
				Style d = Style;
				string text = o is RenderText ? ((RenderText)o).Text : null;
				FontStyle fs = (s.FontBold ?? d.FontBold ?? false ? FontStyle.Bold : 0) | (s.FontItalic ?? d.FontItalic ?? false ? FontStyle.Italic : 0)
					| (s.FontUnderline ?? d.FontUnderline ?? false ? FontStyle.Underline : 0) | (s.FontStrikeout ?? d.FontStrikeout ?? false ? FontStyle.Strikeout : 0);
				string name = s.FontName ?? d.FontName ?? "Arial";
				float size = s.FontSize ?? d.FontSize ?? 10;
				Color color = s.TextColor ?? d.TextColor ?? Color.Black;
				RenderRichText rt = o as RenderRichText;
				if (rt != null)
				{
					rt.Parse();
					text = rt.Plain;
					if (rt.RtfFont != null) { name = rt.RtfFont.Name; size = rt.RtfFont.SizeInPoints; fs = rt.RtfFont.Style; color = rt.RtfColor; }
				}
				if (string.IsNullOrEmpty(text)) return;
				using (Font f = new Font(name, size * 25.4f / 72, fs & ~(FontStyle.Underline | FontStyle.Strikeout), GraphicsUnit.World))
				using (Brush b = new SolidBrush(color))
					DrawText(g, text, f, fs, b, r, s);
			}
		}

		// Text from the top of its box, line by line (CR, LF or CRLF; so LineSpacing applies); angle 270 runs it top to bottom.
		// Underline and strikeout are drawn here, as libgdiplus loses them under a transform.
		static void DrawText(Graphics g, string text, Font f, FontStyle fs, Brush b, RectangleF r, Style s)
		{
			GraphicsState st = g.Save();
			g.TranslateTransform(r.X, r.Y);
			float w = r.Width;
			if (s.TextAngle == 270) { g.TranslateTransform(r.Width, 0); g.RotateTransform(90); w = r.Height; }
			bool wrap = s.WordWrap ?? true;
			FontFamily ff = f.FontFamily;
			float em = ff.GetEmHeight(f.Style), lh = f.Size * ff.GetLineSpacing(f.Style) / em, asc = f.Size * ff.GetCellAscent(f.Style) / em, y = 0;
			using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip | StringFormatFlags.LineLimit))
			{
				sf.Alignment = s.TextAlignHorz == AlignHorzEnum.Center ? StringAlignment.Center : s.TextAlignHorz == AlignHorzEnum.Right ? StringAlignment.Far : StringAlignment.Near;
				if (!wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
				foreach (string para in text.Replace("\r\n", "\n").Split('\n', '\r'))
				{
					string rest = para;
					do
					{
						int n = rest.Length, lines;
						RectangleF lr = new RectangleF(0, y, w, lh * 1.5f);
						if (wrap && n > 0) g.MeasureString(rest, f, lr.Size, sf, out n, out lines);
						string line = rest.Substring(0, Math.Min(rest.Length, Math.Max(1, n)));
						g.DrawString(line, f, b, lr, sf);
						if ((fs & (FontStyle.Underline | FontStyle.Strikeout)) != 0 && line.Trim().Length > 0)
						{
							sf.SetMeasurableCharacterRanges(new[] { new CharacterRange(0, line.Length) });
							RectangleF tb = g.MeasureCharacterRanges(line, f, lr, sf)[0].GetBounds(g);
							if ((fs & FontStyle.Underline) != 0) g.FillRectangle(b, tb.X, y + asc + f.Size * 0.08f, tb.Width, f.Size / 16);
							if ((fs & FontStyle.Strikeout) != 0) g.FillRectangle(b, tb.X, y + asc - f.Size * 0.25f, tb.Width, f.Size / 16);
						}
						rest = rest.Substring(line.Length);
						y += lh * (s.LineSpacing ?? 100) / 100;
					} while (rest.Length > 0);
				}
			}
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
