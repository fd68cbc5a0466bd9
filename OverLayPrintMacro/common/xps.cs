/*
 * Dialog that loads one XPS document or image file for the caller, who reads xpsImage and pngFlag
 * after OK. Picking a file sets both fields, shows the image and enables OK. OK starts disabled,
 * so the dialog cannot close with OK before an image is loaded.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GdiPlusLib;

namespace OverLayPrintMacro
{
	// XPS（1ページ目を画像にする）または PNG/JPEG/BMP 画像を選んで読み込む
	public class xps : Form
	{
		public bool pngFlag;	// 画像ファイルをそのまま読んだとき true
		public Bitmap xpsImage;

		public xps()
		{
			InitializeComponent();
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.InitialDirectory = Gdip.GetAppPath();
				ofd.Filter = "XPS・画像ファイル (*.xps;*.png;*.jpg;*.jpeg;*.bmp)|*.xps;*.png;*.jpg;*.jpeg;*.bmp";
				if (ofd.ShowDialog(this) != DialogResult.OK) return;
				// Any extension other than .xps, in any letter case, is opened directly as a
				// bitmap.
				pngFlag = !ofd.FileName.ToLower().EndsWith(".xps");
				xpsImage = pngFlag ? new Bitmap(ofd.FileName) : RenderXps(ofd.FileName);
				textBoxFile.Text = ofd.FileName;
			}
			pictureBox1.Image = xpsImage;
			btnOK.Enabled = true;
		}

		// XPS の 1 ページ目を WPF で描画してビットマップにする
		private static Bitmap RenderXps(string path)
		{
			// Page size is in 1/96-inch units; at 200 dpi an A4 page of about 793.7 x 1122.5 units
			// becomes 1653 x 2338 pixels.
			const double dpi = 200;
			using (System.Windows.Xps.Packaging.XpsDocument doc = new System.Windows.Xps.Packaging.XpsDocument(path, FileAccess.Read))
			{
				// Only the first page is rendered; any later pages are ignored.
				System.Windows.Documents.DocumentPage page = doc.GetFixedDocumentSequence().DocumentPaginator.GetPage(0);
				System.Windows.Media.Imaging.RenderTargetBitmap rtb = new System.Windows.Media.Imaging.RenderTargetBitmap(
					(int)(page.Size.Width * dpi / 96), (int)(page.Size.Height * dpi / 96), dpi, dpi, System.Windows.Media.PixelFormats.Pbgra32);
				rtb.Render(page.Visual);
				System.Windows.Media.Imaging.PngBitmapEncoder enc = new System.Windows.Media.Imaging.PngBitmapEncoder();
				enc.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(rtb));
				// The PNG round-trip turns the WPF bitmap into a GDI+ Bitmap; the stream is left
				// open because a Bitmap built from a stream needs it for its lifetime.
				MemoryStream ms = new MemoryStream();
				enc.Save(ms);
				return new Bitmap(ms);
			}
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.btnOpen = new Button();
			this.textBoxFile = new TextBox();
			this.pictureBox1 = new PictureBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.btnOpen.Location = new Point(12, 10);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new Size(90, 23);
			this.btnOpen.Text = "ファイル選択...";
			this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
			this.textBoxFile.Location = new Point(108, 12);
			this.textBoxFile.Name = "textBoxFile";
			this.textBoxFile.ReadOnly = true;
			this.textBoxFile.Size = new Size(304, 19);
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox1.Location = new Point(12, 42);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(400, 500);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new Point(256, 552);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(337, 552);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(424, 587);
			this.Controls.AddRange(new Control[] { this.btnOpen, this.textBoxFile, this.pictureBox1, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "xps";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "XPS・画像の読込み";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Button btnOpen;
		private TextBox textBoxFile;
		private PictureBox pictureBox1;
		private Button btnOK;
		private Button btnCancel;
	}
}
