using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GdiPlusLib
{
	public static class Gdip
	{
		// 実行ファイルのフォルダ（末尾に区切り文字なし。呼び出し側が "\\xxx" を付ける）
		public static string GetAppPath()
		{
			return Path.GetDirectoryName(typeof(Gdip).Assembly.Location);
		}

		// 32bpp 画像の 24bpp コピー
		public static Bitmap F32to24(Bitmap bmp)
		{
			Bitmap b = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
			}
			return b;
		}
	}

	// 24bpp 画像のピクセルをバイト配列で読み書きし、Dispose で書き戻す
	public class BmpProc24 : IDisposable
	{
		private Bitmap bmp;
		private BitmapData bd;
		private byte[] data;

		public BmpProc24(Bitmap bmp)
		{
			this.bmp = bmp;
			bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			data = new byte[bd.Stride * bmp.Height];
			Marshal.Copy(bd.Scan0, data, 0, data.Length);
		}

		// 並びは B,G,R なので R は +2
		public int IndexR(int x, int y)
		{
			return y * bd.Stride + x * 3 + 2;
		}

		public byte this[int i]
		{
			get { return data[i]; }
			set { data[i] = value; }
		}

		public void Dispose()
		{
			if (bd == null) return;
			Marshal.Copy(data, 0, bd.Scan0, data.Length);
			bmp.UnlockBits(bd);
			bd = null;
		}
	}
}
