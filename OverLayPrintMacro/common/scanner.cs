/*
 * Window that shows a scanned image and saves it: each Scan press replaces the shown image with
 * the result of Twain.ScannerDevice.Acquire, and Save writes the current image in the format
 * chosen by the dialog's filter.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GdiPlusLib;

namespace OverLayPrintMacro
{
	// スキャナから読み込んだ帳票を画像ファイルに保存する（下絵読込みで使う）
	public class scanner : Form
	{
		/// <summary>
		/// Order must match the Save filter, since FilterIndex is 1-based: index 3 (JPEG) maps to
		/// formats[2].
		/// </summary>
		private static readonly ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Tiff, ImageFormat.Jpeg, ImageFormat.Png };

		public scanner()
		{
			InitializeComponent();
		}

		private void btnScan_Click(object sender, EventArgs e)
		{
			try
			{
				// The old image is disposed only after the new one is shown, so a failed Acquire
				// leaves it in place.
				Image old = pictureBox1.Image;
				pictureBox1.Image = Twain.ScannerDevice.Acquire();
				if (old != null) old.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "スキャン");
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (pictureBox1.Image == null) return;
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.InitialDirectory = Gdip.GetAppPath();
				sfd.Filter = "Bitmap file (*.bmp)|*.bmp|TIFF file (*.tif)|*.tif|JPEG file (*.jpg)|*.jpg|PNG file (*.png)|*.png";
				sfd.FileName = "scan";
				if (sfd.ShowDialog(this) != DialogResult.OK) return;
				pictureBox1.Image.Save(sfd.FileName, formats[sfd.FilterIndex - 1]);
			}
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.btnScan = new Button();
			this.btnSave = new Button();
			this.pictureBox1 = new PictureBox();
			this.SuspendLayout();
			this.btnScan.Location = new Point(12, 12);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new Size(90, 23);
			this.btnScan.Text = "スキャン";
			this.btnScan.Click += new EventHandler(this.btnScan_Click);
			this.btnSave.Location = new Point(108, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(90, 23);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox1.Location = new Point(12, 44);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(400, 520);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			this.ClientSize = new Size(424, 576);
			this.Controls.AddRange(new Control[] { this.btnScan, this.btnSave, this.pictureBox1 });
			this.Name = "scanner";
			this.Text = "スキャナ読込み";
			this.ResumeLayout(false);
		}
		#endregion

		private Button btnScan;
		private Button btnSave;
		private PictureBox pictureBox1;
	}
}
