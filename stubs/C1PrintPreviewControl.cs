// Stand-in for ComponentOne's preview controls C1.Win.C1Preview, written from the programs' calls: a control
// holding a pane that paints page 1 of a C1.C1Preview.C1PrintDocument at a zoom, with its own scroll bars.
// Document points are page pixels at DpiX/DpiY and zoom 1; PreviewScrollPosition is in the same units and is
// 0 or negative (the page's top-left is drawn at PageMargin + PreviewScrollPosition * ZoomFactor).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.C1Preview;

namespace C1.Win.C1Preview
{
	public class C1PrintPreviewControl : UserControl
	{
		/// <summary>
		/// Only the pane is added; the library's preview control also carries its own toolbar and
		/// navigation panel around the pane.
		/// </summary>
		public C1PrintPreviewControl()
		{
			PreviewPane = new C1PreviewPane();
			PreviewPane.Dock = DockStyle.Fill;
			Controls.Add(PreviewPane);
		}

		public C1PreviewPane PreviewPane { get; private set; }
		public C1PrintDocument Document { get { return PreviewPane.Doc; } set { PreviewPane.Doc = value; } }
	}

	public class C1PreviewPane : Control
	{
		const float PageMargin = 10;
		readonly HScrollBar hb = new HScrollBar();
		readonly VScrollBar vb = new VScrollBar();
		C1PrintDocument doc;
		PointF pos, dpi;
		float zoom = 1;

		public event PropertyChangedEventHandler PropertyChanged;

		public C1PreviewPane()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			BackColor = Color.Gray;
			hb.Dock = DockStyle.Bottom;
			vb.Dock = DockStyle.Right;
			hb.SmallChange = vb.SmallChange = 20;
			hb.Scroll += (s, e) => SetView(new PointF(-hb.Value / zoom, pos.Y), zoom);
			vb.Scroll += (s, e) => SetView(new PointF(pos.X, -vb.Value / zoom), zoom);
			Controls.Add(hb);
			Controls.Add(vb);
		}

		internal C1PrintDocument Doc
		{
			get { return doc; }
			set
			{
				if (doc != null) doc.Changed -= DocChanged;
				doc = value;
				if (doc != null) doc.Changed += DocChanged;
				SetView(pos, zoom);
			}
		}

		void DocChanged(object sender, EventArgs e) { Invalidate(true); }

		public float DpiX { get { return Dpi.X; } }
		public float DpiY { get { return Dpi.Y; } }
		PointF Dpi
		{
			get
			{
				if (dpi.X == 0) using (Graphics g = IsHandleCreated ? CreateGraphics() : Graphics.FromHwnd(IntPtr.Zero)) dpi = new PointF(g.DpiX, g.DpiY);
				return dpi;
			}
		}

		public PointF PreviewScrollPosition { get { return pos; } set { SetView(value, zoom); } }
		public float ZoomFactor { get { return zoom; } set { SetView(pos, value); } }
		public void DoZoomIn() { ZoomFactor = zoom * 1.25f; }
		public void DoZoomOut() { ZoomFactor = zoom / 1.25f; }
		public void UpdatePreview() { Invalidate(true); }

		SizeF PagePx
		{
			get
			{
				double w = doc == null ? 210 : doc.PageLayout.PageSettings.Width.Mm, h = doc == null ? 297 : doc.PageLayout.PageSettings.Height.Mm;
				return new SizeF((float)(w * DpiX / 25.4), (float)(h * DpiY / 25.4));
			}
		}

		PointF Origin { get { return new PointF(PageMargin + pos.X * zoom, PageMargin + pos.Y * zoom); } }

		public Point DocumentToClient(int page, PointF pt)
		{
			return Point.Round(new PointF(Origin.X + pt.X * zoom, Origin.Y + pt.Y * zoom));
		}

		public bool ClientToDocument(Point pt, out int page, out PointF docPoint)
		{
			page = 0;
			docPoint = new PointF((pt.X - Origin.X) / zoom, (pt.Y - Origin.Y) / zoom);
			return docPoint.X >= 0 && docPoint.Y >= 0 && docPoint.X <= PagePx.Width && docPoint.Y <= PagePx.Height;
		}

		// Every view change comes here: clamp, set the bars, repaint (children too), tell the listeners.
		void SetView(PointF p, float z)
		{
			PointF oldPos = pos;
			float oldZoom = zoom;
			zoom = Math.Max(0.1f, Math.Min(8f, z));
			float cw = PagePx.Width * zoom + 2 * PageMargin, ch = PagePx.Height * zoom + 2 * PageMargin;
			int vw = Math.Max(1, ClientSize.Width - vb.Width), vh = Math.Max(1, ClientSize.Height - hb.Height);
			pos = new PointF(Math.Min(0, Math.Max(p.X, -Math.Max(0, cw - vw) / zoom)), Math.Min(0, Math.Max(p.Y, -Math.Max(0, ch - vh) / zoom)));
			Bar(hb, cw, vw, -pos.X * zoom);
			Bar(vb, ch, vh, -pos.Y * zoom);
			Invalidate(true);
			if (zoom != oldZoom && PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ZoomFactor"));
			if (pos != oldPos && PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PreviewScrollPosition"));
		}

		static void Bar(ScrollBar b, float content, int view, float value)
		{
			b.Maximum = (int)Math.Ceiling(content);
			b.LargeChange = view;
			b.Enabled = content > view;
			b.Value = Math.Max(0, Math.Min((int)Math.Round(value), b.Maximum - view + 1));
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			SetView(pos, zoom);
		}

		// A plain wheel scrolls, on the pane or on a child covering it; Shift+wheel is left to the program.
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Wheel(e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control != hb && e.Control != vb) e.Control.MouseWheel += (s, a) => Wheel(a);
		}

		void Wheel(MouseEventArgs e)
		{
			if ((ModifierKeys & Keys.Shift) != Keys.Shift) SetView(new PointF(pos.X, pos.Y + e.Delta / 120f * 40 / zoom), zoom);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (doc == null) return;
			Graphics g = e.Graphics;
			GraphicsState st = g.Save();
			g.TranslateTransform(Origin.X, Origin.Y);
			g.ScaleTransform(zoom * DpiX / 25.4f, zoom * DpiY / 25.4f);
			RectangleF page = new RectangleF(0, 0, (float)doc.PageLayout.PageSettings.Width.Mm, (float)doc.PageLayout.PageSettings.Height.Mm);
			g.FillRectangle(Brushes.White, page);
			g.SetClip(page, CombineMode.Intersect);
			doc.PaintPage(g);
			g.Restore(st);
		}
	}
}
