/*
 * Lets the user open a photo of a sheet and click its four corners in the order top-left,
 * top-right, bottom-right, bottom-left. That quadrilateral is then warped into an upright image
 * with A4 portrait proportions, which can be saved as PNG, JPEG or BMP. The constructor builds the
 * layout in code. Clicks are converted from zoomed display coordinates to image pixels through
 * ImageRect and stored in corners, with nCorner counting them, and Paint draws the same points
 * back. btnHosei_Click passes the corners to Warp, which gets a projective matrix from Homography
 * and samples the photo bilinearly.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace OverlayPrintOnImage
{
	/// <summary>
	/// DCスキャナー用 画像補正：デジカメで撮った用紙の四隅を指定し、A4縦の正立画像へ射影補正する
	/// </summary>
	public class FrmHosei : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnRetry;
		private System.Windows.Forms.Button btnHosei;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// srcBmp is the opened photo and the only image on which corners can be picked; dstBmp
		/// holds the last corrected result.
		/// </summary>
		private Bitmap srcBmp, dstBmp;
		private PointF[] corners = new PointF[4];
		/// <summary>
		/// Counts the valid corners (0–4) and is also the index where the next click is stored.
		/// </summary>
		private int nCorner;
		private static readonly string[] cornerName = { "左上", "右上", "右下", "左下" };

		public FrmHosei()
		{
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnRetry = new System.Windows.Forms.Button();
			this.btnHosei = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// btnOpen
			this.btnOpen.Location = new System.Drawing.Point(8, 8);
			this.btnOpen.Size = new System.Drawing.Size(90, 28);
			this.btnOpen.Text = "画像を開く";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// btnRetry
			this.btnRetry.Location = new System.Drawing.Point(104, 8);
			this.btnRetry.Size = new System.Drawing.Size(90, 28);
			this.btnRetry.Text = "やり直し";
			this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
			// btnHosei
			this.btnHosei.Location = new System.Drawing.Point(200, 8);
			this.btnHosei.Size = new System.Drawing.Size(90, 28);
			this.btnHosei.Text = "補正";
			this.btnHosei.Click += new System.EventHandler(this.btnHosei_Click);
			// btnSave
			this.btnSave.Location = new System.Drawing.Point(296, 8);
			this.btnSave.Size = new System.Drawing.Size(90, 28);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// label1
			this.label1.Location = new System.Drawing.Point(396, 14);
			this.label1.Size = new System.Drawing.Size(390, 20);
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label1.Text = "「画像を開く」で用紙の写真を選んでください";
			// pictureBox1
			this.pictureBox1.Location = new System.Drawing.Point(8, 44);
			this.pictureBox1.Size = new System.Drawing.Size(784, 648);
			this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pictureBox1.BackColor = System.Drawing.Color.DimGray;
			this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// FrmHosei
			this.ClientSize = new System.Drawing.Size(800, 700);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnRetry);
			this.Controls.Add(this.btnHosei);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Text = "DCスキャナー用 画像補正";
			this.ResumeLayout(false);
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofDlg = new OpenFileDialog();
			ofDlg.Filter = "画像ファイル|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff";
			ofDlg.Title = "用紙の写真を開く";
			if (ofDlg.ShowDialog() != DialogResult.OK) return;
			// Copying into a new Bitmap and disposing the loaded Image lets go of the file, so the
			// photo file does not stay locked.
			using (Image img = Image.FromFile(ofDlg.FileName))
				srcBmp = new Bitmap(img);
			// Opening a photo always restarts corner picking.
			btnRetry_Click(sender, e);
		}

		private void btnRetry_Click(object sender, EventArgs e)
		{
			nCorner = 0;
			pictureBox1.Image = srcBmp;
			ShowNext();
		}

		private void ShowNext()
		{
			if (srcBmp == null) return;
			label1.Text = nCorner < 4 ? "用紙の" + cornerName[nCorner] + "の角をクリックしてください"
				: "「補正」を押してください";
			pictureBox1.Invalidate();
		}

		// 画像が PictureBox 内で表示されている矩形（Zoom）
		private RectangleF ImageRect()
		{
			// Zoom scales by the smaller ratio and centers the image. An 800×600 client showing a
			// 1000×3000 photo gives s = min(0.8, 0.2) = 0.2, a 200×600 rectangle, and an x offset
			// of (800−200)/2 = 300.
			float s = Math.Min((float)pictureBox1.ClientSize.Width / srcBmp.Width, (float)pictureBox1.ClientSize.Height / srcBmp.Height);
			return new RectangleF((pictureBox1.ClientSize.Width - srcBmp.Width * s) / 2,
				(pictureBox1.ClientSize.Height - srcBmp.Height * s) / 2, srcBmp.Width * s, srcBmp.Height * s);
		}

		private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
		{
			// Clicks are ignored when there is no photo, after four corners, or while the
			// corrected image is shown. A click in the gray margin gives coordinates outside the
			// image, and Warp later clamps them to the edge.
			if (srcBmp == null || nCorner >= 4 || pictureBox1.Image != srcBmp) return;
			RectangleF r = ImageRect();
			// This reverses ImageRect: with the rectangle at x 300 and width 200 over a 1000 px
			// wide photo, a click at x 350 stores (350−300)×1000/200 = 250.
			corners[nCorner++] = new PointF((e.X - r.X) * srcBmp.Width / r.Width, (e.Y - r.Y) * srcBmp.Height / r.Height);
			ShowNext();
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			if (srcBmp == null || pictureBox1.Image != srcBmp) return;
			RectangleF r = ImageRect();
			PointF[] p = new PointF[nCorner];
			for (int i = 0; i < nCorner; i++)
			{
				// Stored pixel positions are mapped forward to display coordinates, so the markers
				// follow the image when the form is resized.
				p[i] = new PointF(r.X + corners[i].X * r.Width / srcBmp.Width, r.Y + corners[i].Y * r.Height / srcBmp.Height);
				e.Graphics.DrawEllipse(Pens.Red, p[i].X - 4, p[i].Y - 4, 8, 8);
			}
			// DrawLines needs at least two points; the closing edge is added only once all four
			// corners exist.
			if (nCorner > 1) e.Graphics.DrawLines(Pens.Red, p);
			if (nCorner == 4) e.Graphics.DrawLine(Pens.Red, p[3], p[0]);
		}

		private void btnHosei_Click(object sender, EventArgs e)
		{
			if (srcBmp == null || nCorner < 4)
			{
				MessageBox.Show("用紙の四隅をクリックしてください");
				return;
			}
			// 幅は上辺・下辺の長い方、高さは A4 縦（210:297）の比
			double w = Math.Max(Dist(corners[0], corners[1]), Dist(corners[3], corners[2]));
			if (dstBmp != null) dstBmp.Dispose();
			dstBmp = Warp(srcBmp, corners, (int)w, (int)(w * 297 / 210));
			pictureBox1.Image = dstBmp;
			label1.Text = "補正しました。「保存」で画像ファイルにします";
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (dstBmp == null) return;
			SaveFileDialog sfDlg = new SaveFileDialog();
			sfDlg.InitialDirectory = GdiPlusLib.Gdip.GetAppPath();
			sfDlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp";
			sfDlg.Title = "補正画像の保存";
			if (sfDlg.ShowDialog() != DialogResult.OK) return;
			ImageFormat[] fmt = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp };
			// FilterIndex is 1-based, so the order of fmt must match the order in the filter
			// string.
			dstBmp.Save(sfDlg.FileName, fmt[sfDlg.FilterIndex - 1]);
		}

		private static double Dist(PointF a, PointF b)
		{
			return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
		}

		/// <summary>
		/// src[i] を dst[i] へ写す射影変換 3x3 行列（h[8] = 1）を 8元連立方程式から求める
		/// </summary>
		public static double[] Homography(PointF[] src, PointF[] dst)
		{
			// Each of the four pairs gives two equations in h0..h7 from u =
			// (h0x+h1y+h2)/(h6x+h7y+1) and the matching v. Row 2i holds u and row 2i+1 holds v,
			// with the right-hand side in column 8.
			double[,] a = new double[8, 9];
			for (int i = 0; i < 4; i++)
			{
				double x = src[i].X, y = src[i].Y, u = dst[i].X, v = dst[i].Y;
				double[] r1 = { x, y, 1, 0, 0, 0, -x * u, -y * u, u };
				double[] r2 = { 0, 0, 0, x, y, 1, -x * v, -y * v, v };
				for (int j = 0; j < 9; j++) { a[2 * i, j] = r1[j]; a[2 * i + 1, j] = r2[j]; }
			}
			// ガウスの消去法（部分ピボット選択）
			for (int c = 0; c < 8; c++)
			{
				int p = c;
				for (int r = c + 1; r < 8; r++)
					if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
				for (int j = 0; j < 9; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
				for (int r = 0; r < 8; r++)
				{
					if (r == c) continue;
					double f = a[r, c] / a[c, c];
					for (int j = c; j < 9; j++) a[r, j] -= f * a[c, j];
				}
			}
			double[] h = new double[9];
			// Each unknown is its row's right-hand side divided by the diagonal. If three points
			// lie on one line a pivot is zero, and the entries become infinite or NaN.
			for (int i = 0; i < 8; i++) h[i] = a[i, 8] / a[i, i];
			h[8] = 1;
			return h;
		}

		/// <summary>
		/// 四隅 corners（左上・右上・右下・左下）の四角形を w x h の正立画像へ写す（双線形補間）
		/// </summary>
		public static Bitmap Warp(Bitmap src, PointF[] corners, int w, int h)
		{
			PointF[] rect = { new PointF(0, 0), new PointF(w - 1, 0), new PointF(w - 1, h - 1), new PointF(0, h - 1) };
			// The matrix maps output pixels back to source points, so every output pixel gets a
			// sample and none is left empty.
			double[] m = Homography(rect, corners);
			int sw = src.Width, sh = src.Height;
			int[] s = new int[sw * sh], d = new int[w * h];
			// Locking as Format32bppArgb yields ARGB ints whatever the file's own format, and the
			// copy lets the loop read a plain array.
			BitmapData sd = src.LockBits(new Rectangle(0, 0, sw, sh), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(sd.Scan0, s, 0, s.Length);
			src.UnlockBits(sd);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					double z = m[6] * x + m[7] * y + 1;
					// Source coordinates are clamped to the image, so points outside it repeat the
					// nearest edge pixel.
					double fx = Math.Min(Math.Max((m[0] * x + m[1] * y + m[2]) / z, 0), sw - 1);
					double fy = Math.Min(Math.Max((m[3] * x + m[4] * y + m[5]) / z, 0), sh - 1);
					int x0 = (int)fx, y0 = (int)fy, x1 = Math.Min(x0 + 1, sw - 1), y1 = Math.Min(y0 + 1, sh - 1);
					double ax = fx - x0, ay = fy - y0;
					// Alpha is fixed at 255. Blue, green and red are blended separately at shifts
					// 0, 8 and 16. With ax = 0.25 and ay = 0, a channel is 0.75 of the left pixel
					// plus 0.25 of the right, rounded by adding 0.5.
					int c = unchecked((int)0xFF000000);
					for (int sft = 0; sft < 24; sft += 8)
					{
						double v = (1 - ay) * ((1 - ax) * (s[y0 * sw + x0] >> sft & 255) + ax * (s[y0 * sw + x1] >> sft & 255))
							+ ay * ((1 - ax) * (s[y1 * sw + x0] >> sft & 255) + ax * (s[y1 * sw + x1] >> sft & 255));
						c |= (int)(v + 0.5) << sft;
					}
					d[y * w + x] = c;
				}
			Bitmap dst = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			BitmapData dd = dst.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(d, 0, dd.Scan0, d.Length);
			dst.UnlockBits(dd);
			return dst;
		}
	}
}
