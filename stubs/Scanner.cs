// Stand-in for the TWAIN scanner device: a scan hands back the page from the image file named by the
// environment variable OVERLAY_SCANNER_IMAGE.
using System;
using System.Drawing;
using System.IO;

namespace Twain
{
	public static class ScannerDevice
	{
		public static Bitmap Acquire()
		{
			string path = Environment.GetEnvironmentVariable("OVERLAY_SCANNER_IMAGE");
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				throw new InvalidOperationException("スキャナーから読み取れません。環境変数 OVERLAY_SCANNER_IMAGE に読み取る画像ファイルを指定してください。");
			using (Bitmap b = new Bitmap(path)) return new Bitmap(b);
		}
	}
}
