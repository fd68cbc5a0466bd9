// Stand-in for the OpenCvSharp (2.x API) image library, written from the programs' calls: an IplImage is a
// managed BGR byte buffer, and BitmapConverter.ToIplImage copies a bitmap's pixels into it.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp
{
	public enum BitDepth { U8 = 8 }

	public struct CvSize
	{
		public int Width, Height;
		public CvSize(int width, int height) { Width = width; Height = height; }
	}

	public class IplImage
	{
		public int Width, Height, NChannels;
		// Rows of Width * NChannels bytes, top row first, channels in B, G, R order.
		public byte[] ImageData;
	}

	public static class Cv
	{
		public static CvSize Size(int width, int height) { return new CvSize(width, height); }
		public static IplImage CreateImage(CvSize size, BitDepth depth, int channels)
		{
			return new IplImage { Width = size.Width, Height = size.Height, NChannels = channels, ImageData = new byte[size.Width * size.Height * channels] };
		}
	}

	public static class BitmapConverter
	{
		// For 3-channel images, as the programs make.
		public static void ToIplImage(Bitmap src, IplImage dst)
		{
			BitmapData d = src.LockBits(new Rectangle(0, 0, dst.Width, dst.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			int step = dst.Width * dst.NChannels;
			for (int y = 0; y < dst.Height; y++) Marshal.Copy(d.Scan0 + y * d.Stride, dst.ImageData, y * step, step);
			src.UnlockBits(d);
		}
	}
}

