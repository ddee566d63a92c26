/*
 * Produces small legend bitmaps for graph series. ConvertHtMarkerStyleToIconType reduces a line
 * style and marker style pair to one IconType, and Create dispatches on that type to a private
 * drawing routine that returns a new Bitmap of the requested size painted in one color. The three
 * plain line icons share CreateLine, which varies only the dash style, and the three combined
 * icons share CreateLineWithMarker. Unmapped inputs trip WelrevelAssert and fall back to a default
 * value.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
	public class LegendIconFactory
	{
		/// <summary>
		/// Pen width in pixels for lines and the triangle outline; CreateEllipse also subtracts it
		/// from the ellipse's width and height.
		/// </summary>
		public static readonly int PenWidth = 2;
		public static readonly int CrossPenWidth = 4;
		/// <summary>
		/// Fraction of width and height left empty on each side of the marker in combined icons, so
		/// 0.25 leaves the marker half the icon's size.
		/// </summary>
		public static readonly double MarkerMarginPercentage = 0.25f;

		public enum IconType
		{
			Rectangle,
			Ellipse,
			Cross,
			Triangle,
			SolidLine,
			DashedLine,
			DottedLine,
			LineWithRectangle,
			LineWithEllipse,
			LineWithCross
		}

		/// <summary>
		/// Marker-only types are chosen when the line style is None, line-only types when the
		/// marker style is None, and combined types otherwise. Pairs without a mapping, such as
		/// both None or a line with a triangle, reach the assert and yield Rectangle.
		/// </summary>
		public static IconType ConvertHtMarkerStyleToIconType(HtLineStyle lineStyle, HtMarkerStyle markerStyle)
		{
			if (lineStyle == HtLineStyle.None)
			{
				switch (markerStyle)
				{
					case HtMarkerStyle.Cross: return IconType.Cross;
					case HtMarkerStyle.Circle: return IconType.Ellipse;
					case HtMarkerStyle.Square: return IconType.Rectangle;
					case HtMarkerStyle.Triangle: return IconType.Triangle;
					default: break;
				}
			}
			else if (markerStyle == HtMarkerStyle.None)
			{
				switch (lineStyle)
				{
					case HtLineStyle.Line: return IconType.SolidLine;
					case HtLineStyle.Dash: return IconType.DashedLine;
					case HtLineStyle.Dot: return IconType.DottedLine;
					default: break;
				}
			}
			else
			{
				switch (markerStyle)
				{
					case HtMarkerStyle.Square: return IconType.LineWithRectangle;
					case HtMarkerStyle.Circle: return IconType.LineWithEllipse;
					case HtMarkerStyle.Cross: return IconType.LineWithCross;
					default: break;
				}
			}

			WelrevelAssert.Assert(false);
			return IconType.Rectangle;
		}

		/// <summary>
		/// Returns a new Bitmap that the caller owns; for a type not listed here it asserts and
		/// returns null.
		/// </summary>
		public static Bitmap Create(IconType iconType, System.Drawing.Size size, System.Drawing.Color color)
		{
			switch (iconType)
			{
				case IconType.Rectangle: return CreateRectangle(size, color);
				case IconType.Ellipse: return CreateEllipse(size, color);
				case IconType.Cross: return CreateCross(size, color);
				case IconType.Triangle: return CreateTriangle(size, color);
				case IconType.SolidLine: return CreateSolidLine(size, color);
				case IconType.DashedLine: return CreateDashedLine(size, color);
				case IconType.DottedLine: return CreateDottedLine(size, color);
				case IconType.LineWithRectangle: return CreateLineWithMarker(iconType, size, color);
				case IconType.LineWithEllipse: return CreateLineWithMarker(iconType, size, color);
				case IconType.LineWithCross: return CreateLineWithMarker(iconType, size, color);
				default: break;
			}
			WelrevelAssert.Assert(false);
			return default(Bitmap);
		}

		private static Bitmap CreateRectangle(System.Drawing.Size size, System.Drawing.Color color)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.FillRectangle(new SolidBrush(color), 0, 0, size.Width, size.Height);
			}
			return result;
		}

		private static Bitmap CreateEllipse(System.Drawing.Size size, System.Drawing.Color color)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				// Shrinking by PenWidth leaves a 2-pixel empty strip along the right and bottom
				// edges.
				g.FillEllipse(new SolidBrush(color), 0, 0, size.Width - PenWidth, size.Height - PenWidth);
			}
			return result;
		}

		private static Bitmap CreateCross(System.Drawing.Size size, System.Drawing.Color color)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				using (Pen pen = new Pen(color, (float)CrossPenWidth))
				{
					pen.DashStyle = DashStyle.Solid;
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					// Two diagonals from corner to corner form the X.
					g.DrawLine(pen, 0, 0, size.Width, size.Height);
					g.DrawLine(pen, 0, size.Height, size.Width, 0);
				}
			}
			return result;
		}

		private static Bitmap CreateTriangle(System.Drawing.Size size, System.Drawing.Color color)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				using (Pen pen = new Pen(color, (float)PenWidth))
				{
					pen.DashStyle = DashStyle.Solid;
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					// Offsets are fixed pixels from the bottom-right corner, not scaled with size;
					// for 16x16 the vertices are (8,0), (14,14) and (0,14).
					Point[] trianglePoints =
					{
							new Point(size.Width / 2, size.Height - 16),
							new Point(size.Width -  2, size.Height - 2),
							new Point(size.Width - 16, size.Height - 2),
					};
					GraphicsPath trianglePath = new GraphicsPath();
					trianglePath.AddPolygon(trianglePoints);
					// Filling before outlining gives a solid triangle whose edges are widened by
					// the pen.
					g.FillPath(new SolidBrush(color), trianglePath);
					g.DrawPath(pen, trianglePath);
				}
			}
			return result;
		}

		private static Bitmap CreateSolidLine(System.Drawing.Size size, System.Drawing.Color color)
		{
			return CreateLine(size, color, DashStyle.Solid);
		}

		private static Bitmap CreateDashedLine(System.Drawing.Size size, System.Drawing.Color color)
		{
			return CreateLine(size, color, DashStyle.Dash);
		}

		private static Bitmap CreateDottedLine(System.Drawing.Size size, System.Drawing.Color color)
		{
			return CreateLine(size, color, DashStyle.Dot);
		}

		private static Bitmap CreateLine(System.Drawing.Size size, System.Drawing.Color color, DashStyle dashStyle)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			// Vertical center by integer division, e.g. height 13 gives row 6.
			int h2 = size.Height / 2;
			using (Graphics g = Graphics.FromImage(result))
			{
				using (Pen pen = new Pen(color, (float)PenWidth))
				{
					pen.DashStyle = dashStyle;
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					g.DrawLine(pen, 0, h2, size.Width, h2);
				}
			}
			return result;
		}

		private static Bitmap CreateLineWithMarker(IconType iconType, System.Drawing.Size size, System.Drawing.Color color)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			int h2 = size.Height / 2;
			// Example for 20x12: mx 5, my 3, mw 10, mh 6, so the marker spans (5,3) to (15,9) over
			// the line at row 6.
			int mx = (int)(size.Width * MarkerMarginPercentage);
			int my = (int)(size.Height * MarkerMarginPercentage);
			int mw = size.Width - mx * 2;
			int mh = size.Height - my * 2;

			using (Graphics g = Graphics.FromImage(result))
			{
				using (Pen pen = new Pen(color, (float)PenWidth))
				{
					pen.DashStyle = DashStyle.Solid;
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					// The line is drawn first so the marker covers its middle.
					g.DrawLine(pen, 0, h2, size.Width, h2);
					switch (iconType)
					{
						case IconType.LineWithRectangle: g.FillRectangle(new SolidBrush(color), mx, my, mw, mh); break;
						case IconType.LineWithEllipse: g.FillEllipse(new SolidBrush(color), mx, my, mw, mh); break;
						case IconType.LineWithCross:
							{
								// Widened only after the horizontal line is drawn, so the line
								// keeps PenWidth while the cross strokes use CrossPenWidth.
								pen.Width = (float)CrossPenWidth;
								int x2 = mw + mx;
								int y2 = mh + my;
								g.DrawLine(pen, mx, my, x2, y2);
								g.DrawLine(pen, mx, y2, x2, my);
								break;
							}
						default: break;
					}
				}
			}
			return result;
		}
	}
}
