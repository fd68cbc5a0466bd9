using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 画面全体を写し、ドラッグした矩形の部分をクリップボードに画像で入れて閉じる（Esc で中止）
	public class formClip : Form
	{
		private Bitmap screen;
		private Point start;
		private Rectangle rect;
		private bool dragging;

		public formClip()
		{
			Rectangle b = Screen.PrimaryScreen.Bounds;
			screen = new Bitmap(b.Width, b.Height);
			using (Graphics g = Graphics.FromImage(screen))
			{
				g.CopyFromScreen(b.Location, Point.Empty, b.Size);
			}
			this.Cursor = Cursors.Cross;
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "formClip";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Bounds = b;
			this.TopMost = true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(screen, 0, 0);
			if (dragging) e.Graphics.DrawRectangle(Pens.Red, rect);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			start = e.Location;
			rect = Rectangle.Empty;
			dragging = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!dragging) return;
			rect = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!dragging) return;
			dragging = false;
			rect.Intersect(new Rectangle(Point.Empty, screen.Size));
			if (rect.Width > 0 && rect.Height > 0)
			{
				Clipboard.SetImage(screen.Clone(rect, screen.PixelFormat));
				Close();
			}
			Invalidate();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) screen.Dispose();
			base.Dispose(disposing);
		}
	}
}
