/*
 * Builds a 1000×1000 bitmap of an HSV-style color field and cuts it to polygons given in 0–1
 * chromaticity coordinates. The field is computed once per pixel from each pixel's angle and
 * distance around a fixed center, then cached in a static field that both public entry points
 * create on first use. CreateBitamp scales each point to pixels, flips Y so larger values sit
 * higher, closes the polygon and draws the cached field into a new bitmap clipped to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

// Resharper disable InconsistentNaming
namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
	/// <summary>
	/// XY色度座標のテンプレート
	/// </summary>
	public class XyColorSpaceTemplate
	{
		/// <summary>
		/// Xy色度のテンプレート大きさ
		/// </summary>
		public static readonly int Scale = 1000;

		/// <summary>
		/// Fractions of width and height that place the color field's center; see the pixel numbers
		/// where they are applied.
		/// </summary>
		private static readonly double centerX = 0.3333;
		private static readonly double centerY = 0.6667;

		/// <summary>
		/// XY色度座標グラフの四角
		/// </summary>
		private static Bitmap _xyColorSpaceRectangleBitmap;

		/// <summary>
		/// マスクイメージを作成する
		/// </summary>
		public static Bitmap CreateBitamp(List<HtPoint> domiWaveBoundData)
		{
			// Lazy creation, shared with CreateXyColorSpaceTemplate, so the field is computed only
			// on the first call.
			if (_xyColorSpaceRectangleBitmap == null)
			{
				_xyColorSpaceRectangleBitmap = CreateXyColorSpaceRectangle(Scale, Scale);
			}

			List<Point> list = new List<Point>();
			foreach (HtPoint domiWaveBoundDatum in domiWaveBoundData)
			{
				// Example: a point (0.25, 0.40) becomes pixel x 250 and y 1000 − 400 = 600, since
				// image rows count downward.
				int x = (int)Math.Round(domiWaveBoundDatum.X * Scale, MidpointRounding.AwayFromZero);
				int y = Scale - (int)Math.Round(domiWaveBoundDatum.Y * Scale, MidpointRounding.AwayFromZero);
				list.Add(new Point(x, y));
			}

			// The first point is appended again to close the outline; an empty list throws
			// ArgumentOutOfRangeException here.
			int firstX = (int)Math.Round(domiWaveBoundData[0].X * Scale, MidpointRounding.AwayFromZero);
			int firstY = Scale - (int)Math.Round(domiWaveBoundData[0].Y * Scale, MidpointRounding.AwayFromZero);
			list.Add(new Point(firstX, firstY));
			// A new bitmap on each call, owned by the caller; the cached field itself is never
			// returned.
			var bitmap = new Bitmap(Scale, Scale);
			using (var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath())
			{
				using (var graphics = Graphics.FromImage(bitmap))
				{
					// Pixels outside the polygon are not drawn because the clip region limits
					// DrawImage.
					graphicsPath.AddPolygon(list.ToArray());
					graphics.Clip = new Region(graphicsPath);
					graphics.DrawImage(_xyColorSpaceRectangleBitmap, 0, 0);
					// Returning inside the using blocks disposes the Graphics and path but not the
					// bitmap.
					return bitmap;
				}
			}
		}

		/// <summary>
		/// XY色度座標の四角
		/// </summary>
		public static void CreateXyColorSpaceTemplate()
		{
			if (_xyColorSpaceRectangleBitmap == null)
			{
				_xyColorSpaceRectangleBitmap = CreateXyColorSpaceRectangle(Scale, Scale);
			}
		}

		/// <summary>
		/// XY色度座標の四角の作成
		/// </summary>
		/// <param name="width">横</param>
		/// <param name="height">縦</param>
		public static Bitmap CreateXyColorSpaceRectangle(int width, int height)
		{
			// The loops cover width + 1 columns and height + 1 rows, and the buffer is sized for
			// that.
			int sizeX = width + 1;
			int sizeY = height + 1;

			// For 1000 this gives sizeX 1001: (int)(333.63 + 0.5) = 334 and (int)(667.37 + 0.5) =
			// 667, so the center sits left of middle and in the lower third.
			int centerPointX = (int)((sizeX * centerX) + 0.5);
			int centerPointY = (int)((sizeY * centerY) + 0.5);

			// XY色度グラフのためにカラースペースの値を変更
			double v = 0.75;

			// 中央からピクセルの位置までの相対座標
			double nX = 0;
			double nY = 0;
			double length = 0;

			double r = 0;
			double g = 0;
			double b = 0;

			// 1行あたりのバイト数
			int bytesHorizontal = width * ColorSpaceTemplate.BytesPerPixel;

			int dataSize = sizeX * sizeY * ColorSpaceTemplate.BytesPerPixel;
			byte[] data = new byte[dataSize];

			// RGB配列
			for (int cntY = 0; cntY < sizeY; cntY++)
			{
				for (int cntX = 0; cntX < sizeX; cntX++)
				{
					// 座標補正
					nX = cntX - centerPointX;
					nY = cntY - centerPointY;

					// 中心からの長さ
					double lenTemp = Math.Sqrt((nX * nX) + (nY * nY));
					// Distance is divided by centerPointX, so saturation reaches 1 at 334 pixels
					// out (a pixel 167 pixels out gets about 0.5), and farther values go through
					// the 0–1 limit in GetXyRgb.
					length = lenTemp / centerPointX;

					// 角度(ラジアン)を度に変換
					double theta = Math.Atan2(nY, nX);
					// Atan2 gives −180 to 180 degrees with Y pointing down; 360 minus it, wrapped
					// below, yields 0 to under 360 measured counterclockwise on screen, e.g. a
					// pixel straight above the center gets 90.
					theta = (360.0 - (theta * (180.0 / Math.PI)));
					if (theta >= 360.0)
					{
						theta -= 360.0;
					}

					// RGBピクセル毎の値を算出する
					GetXyRgb(theta, length, v, ref r, ref g, ref b);

					// Each pixel is written as three bytes in B, G, R order, the order 24bpp
					// bitmaps store.
					int rgbPos = (cntY * bytesHorizontal) + (cntX * 3);
					// Convert.ToByte rounds the double and throws OverflowException if the offset
					// sum leaves 0–255.
					data[rgbPos + 2] = Convert.ToByte(r + ColorSpaceTemplate.ImageOffset);
					data[rgbPos + 1] = Convert.ToByte(g + ColorSpaceTemplate.ImageOffset);
					data[rgbPos + 0] = Convert.ToByte(b + ColorSpaceTemplate.ImageOffset);
				}
			}

			return ColorSpaceTemplate.ImageFromByteArray(data, width, height, PixelFormat.Format24bppRgb);
		}

		/// <summary>
		/// RGB色
		/// </summary>
		/// <param name="h">彩度角度</param>
		/// <param name="s">彩度</param>
		/// <param name="v">明度</param>
		/// <param name="r">R</param>
		/// <param name="g">G</param>
		/// <param name="b">B</param>
		private static void GetXyRgb(double h, double s, double v, ref double r, ref double g, ref double b)
		{
			// 入力チェック
			h = ColorSpaceTemplate.CheckLimit(h, -0.1, 360.0);
			// CheckLimit is given −0.1–360 for hue and 0–1 for s and v; a hue of exactly −0.1 or
			// saturation 0 takes the gray branch.
			s = ColorSpaceTemplate.CheckLimit(s, 0.0, 1.0);
			v = ColorSpaceTemplate.CheckLimit(v, 0.0, 1.0);

			double f;
			double p, q, t;
			int hi;

			// 彩度=0 白色もしくは無色を表す
			if (s == 0 || h == -0.1)
			{
				// All channels equal v × 255, which is 191.25 for the 0.75 passed in by the field
				// builder.
				r = g = b = v * 255.0;
			}
			else
			{
				// Hue is split into a 60-degree sector hi and a fraction f; e.g. h 90, s 1, v 0.75
				// gives hi 1, f 0.5, q 0.375, so r 95.6, g 191.25, b 0.
				h /= 60.0;
				hi = (int)Math.Floor(h);
				f = h - hi;
				p = v * (1.0 - s);
				q = v * (1.0 - (s * f));
				t = v * (1.0 - (s * (1.0 - f)));

				// A hue of exactly 360 gives hi 6, which matches no case and leaves r, g and b as
				// passed in.
				switch (hi)
				{
					case 0:
						r = v * 255.0;
						g = t * 255.0;
						b = p * 255.0;
						break;
					case 1:
						r = q * 255.0;
						g = v * 255.0;
						b = p * 255.0;
						break;
					case 2:
						r = p * 255.0;
						g = v * 255.0;
						b = t * 255.0;
						break;
					case 3:
						r = p * 255.0;
						g = q * 255.0;
						b = v * 255.0;
						break;
					case 4:
						r = t * 255.0;
						g = p * 255.0;
						b = v * 255.0;
						break;
					case 5:
						r = v * 255.0;
						g = p * 255.0;
						b = q * 255.0;
						break;
				}
			}

			// The channels pass through CheckLimit with 0–255 before the caller adds ImageOffset.
			r = ColorSpaceTemplate.CheckLimit(r, 0.0, 255.0);
			g = ColorSpaceTemplate.CheckLimit(g, 0.0, 255.0);
			b = ColorSpaceTemplate.CheckLimit(b, 0.0, 255.0);
		}
	}
}
