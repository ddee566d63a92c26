using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using static System.Math;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    public class ColorSpaceTemplate
    {
        #region member variables

        /// <summary>
        /// Null until first requested. It is filled lazily by CreateEllipseLabColorSpaceTemplate or
        /// CropRectangleFromImage.
        /// </summary>
        private static Bitmap _staticColorSpaceBitmap = null;
        #endregion

        #region static props

        public static readonly int TemplateScale = 10;
        public static readonly int EllipseOffset = 10;
        public static readonly int BytesPerPixel = 3;
        public static readonly double ImageOffset = 0.5;
        /// <summary>
        /// The square template is 1000 by 1000 pixels.
        /// </summary>
        public static readonly int ColorSpaceWidth = 100 * TemplateScale;
        public static readonly int ColorSpaceHeight = 100 * TemplateScale;

        #endregion

        #region static methods
        /// <summary>
        /// Method will create the elliptical colorspace template once and keep it for later use.
        /// 
        /// The colorspace template will be a square 100 * TemplateScale pixels
        /// </summary>        
        public static void CreateEllipseLabColorSpaceTemplate()
        {
            // The template is built once on first use and shared afterwards. Callers receive
            // copies from the crop methods and must not dispose the shared instance.
            if (_staticColorSpaceBitmap == null)
            {
                _staticColorSpaceBitmap = CropColorSpaceToEllipse(ColorSpaceWidth, ColorSpaceHeight);
            }
        }
        public static Bitmap CropColorSpaceToEllipse(int width, int height)
        {
            // create Lab Bitmap
            var rectColorSpaceBitmap = CreateLabColorSpaceTemplate(width, height);
            // create ellipse from image
            var ellipseLabImage = ConvertRectangleToEllipse(width, height, rectColorSpaceBitmap);
            // The rectangular intermediate is owned and released here. Only the elliptical result
            // goes to the caller.
            rectColorSpaceBitmap.Dispose();
            return ellipseLabImage;
         }
        /// <summary>
        /// Generate template for color space visualization.
        /// a = x axis
        /// b = z axis (forward)
        /// h = y axis (up)
        /// </summary>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        public static Bitmap CreateLabColorSpaceTemplate(int width, int height)
        {
            // Null is returned for a zero or negative size instead of throwing.
            if (width <= 0 || height <= 0) return null;
            int originX = width / 2;
            int originY = height / 2;
            double x, y, phi, radscale;
            // Value is fixed at 0.75, so no channel exceeds 191.25.
            var lightness = 0.75;
            double redComponent = 0.0, blueComponent = 0.0, greenComponent = 0.0;
            // Each bitmap row must start on a 4-byte boundary. Example: width 5 gives 15 bytes
            // padded to 16, while width 1000 gives 3000, which is already aligned.
            var stride = (width * BytesPerPixel + 3) / 4 * 4; // 3 == 3 * 8Bit, rows padded to 4 bytes
            var rgbValues = new byte[stride * height];
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    x = j - originX;
                    y = i - originY;
                    // This is 0 at the centre and 1 at the inscribed circle's edge. It grows past
                    // 1 towards the corners (about 1.41), where GetAbRgb clamps it to full
                    // saturation.
                    radscale = Sqrt(x * x + y * y)/originX;                  // Distance as a fraction of the maximum size of the circle.
                    phi = Atan2(y, x);                                       // Calculate the angle of the coordinates to draw
                    // Atan2 gives -180..180 degrees, so 360 minus it lands in 180..540 and the
                    // next line folds it back to 0..360. This also reverses the direction the hue
                    // turns. Example: a pixel straight right of the centre gives 0, so phi is 360,
                    // which GetAbRgb treats as 0.
                    phi = 360.0 - phi * (180.0 / Math.PI);                   // change domain from -π−π  to 0360.0 degrees reverse
                    if (phi > 360.0) phi -= 360.0;                           // make sure domain is still 0360.0 degree                                      
                    GetAbRgb(phi, radscale, lightness, ref redComponent, ref greenComponent, ref blueComponent);
                    // Bytes are stored blue, green, red, which is the order Format24bppRgb uses in
                    // memory.
                    var index = (i * stride) + (j * 3);
                    rgbValues[index + 2] = Convert.ToByte(redComponent + ImageOffset);
                    rgbValues[index + 1] = Convert.ToByte(greenComponent + ImageOffset);
                    rgbValues[index] = Convert.ToByte(blueComponent + ImageOffset);
                }
            }
            return ImageFromByteArray(rgbValues, width, height, PixelFormat.Format24bppRgb);
        }
        /// <summary>
        /// Method shrinks rectangle bitmap by ellipse offset and puts it back in a bitmap with the size it had before
        /// XOO XOX
        /// XOO +++> XXXOO
        /// XOO      XooX
        ///          XXXXX
        /// </summary>
        /// <param name="width">Width of source Bitmap</param>
        /// <param name="height">height of source Bitmap</param>
        /// <param name="sourceBitmap">Source Bitmap</param>
        public static Bitmap ConvertRectangleToEllipse(int width, int height, Bitmap sourceBitmap)
        {
            // Pixels outside the ellipse stay as the new bitmap's initial transparent pixels.
            var ellipseBitmap = new Bitmap(width, height);            
            var ellipseSpaceWidth = width-EllipseOffset;
            var ellipseSpaceHeight = height - EllipseOffset;
            // Half the offset goes on each side, centring the ellipse. Example: 1000 px gives a
            // 990 px ellipse drawn at (5, 5).
            var posX = EllipseOffset / 2;
            var posY = EllipseOffset / 2;

            using (var tmpBmp = new Bitmap(ellipseSpaceWidth, ellipseSpaceHeight))
            {
                using (var tmpGd = Graphics.FromImage(tmpBmp))
                {
                    // The brush takes only the top-left region of the source, of size
                    // width-EllipseOffset by height-EllipseOffset, so the right and bottom edges
                    // are dropped rather than scaled.
                    using (var brush = new TextureBrush(sourceBitmap, new Rectangle(0, 0, ellipseSpaceWidth, ellipseSpaceHeight)))
                    {
                        //graphics settings
                        tmpGd.SmoothingMode = SmoothingMode.AntiAlias;
                        tmpGd.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        tmpGd.InterpolationMode = InterpolationMode.HighQualityBicubic;                    
                        // generate ellipse
                        tmpGd.FillEllipse(brush, tmpGd.VisibleClipBounds);                        
                    }
                }

                using (var gdEllipse = Graphics.FromImage(ellipseBitmap))
                {
                    gdEllipse.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gdEllipse.DrawImage(tmpBmp, posX, posY, tmpBmp.Width, tmpBmp.Height);
                }
            }

            return ellipseBitmap;
        }
        /// <summary>
        /// Crop portion from template bitmap. 
        /// If rectangle is out of bounds only existing parts of the bitmap will be returned fitting rectangle will always be returned
        /// </summary>
        /// <param name="rect">Rectangle that describes crop area</param>
        public static Bitmap CropRectangleFromImage(Rectangle rect)
        {
            if (_staticColorSpaceBitmap == null)
            {
                _staticColorSpaceBitmap = CropColorSpaceToEllipse(ColorSpaceWidth, ColorSpaceHeight);
            }
            
            return CropRectangleFromImage(rect, _staticColorSpaceBitmap);
        }
        /// <param name="rect">Rectangle that describes crop area</param>
        /// <param name="sourceBitmap">Source Bitmap</param>
        /// <returns>Crop portion from source bitmap.
        ///          If rectangle is out of bounds only existing parts of the bitmap will be returned fitting rectangle will always be returned
        /// </returns>
        public static Bitmap CropRectangleFromImage(Rectangle rect, Bitmap sourceBitmap)
        {                      
            // Clipping to the source bounds means a partly outside request returns only the
            // overlapping part, which is smaller than rect.
            var rectangle = Rectangle.Intersect(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), rect);

            // Null is returned when the request misses the source entirely. Callers must handle
            // that.
            if (rectangle.IsEmpty)
            {
                return null;
            }
            
            // The crop keeps the source pixel format, so transparency from the ellipse template
            // carries over.
            var bitmap = new Bitmap(rectangle.Width, rectangle.Height, sourceBitmap.PixelFormat);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(sourceBitmap, new Rectangle(0, 0, rectangle.Width, rectangle.Height), rectangle, GraphicsUnit.Pixel);
            }
            return bitmap;
        }
        /// <summary>
        /// Draws transparent image starting at startX and startY returns new bitmap
        /// </summary>
        /// <param name="startX">Startposition x</param>
        /// <param name="startY">Startposition y</param>
        /// <param name="width">image width</param>
        /// <param name="height">image height</param>
        /// <param name="sourceBitmap">source image</param>
        public static Bitmap DrawImage(int startX, int startY, int width, int height, Bitmap sourceBitmap)
        {
            var newBitmap = new Bitmap(width, height);
            using (var gfx = Graphics.FromImage(newBitmap))
            {
                gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The source is drawn at its own size. Anything past width or height is cut off,
                // and uncovered area stays transparent.
                gfx.DrawImage(sourceBitmap, startX, startY, sourceBitmap.Width, sourceBitmap.Height);
            }
            return newBitmap;
        }
        /// <summary>
        /// Helper method to check if value falls between a min and max value
        /// </summary>
        /// <param name="value">value to be checked</param>
        /// <param name="min">min value if value falls lower than min method will return min</param>
        /// <param name="max">max value if value falls higher than max method will return max</param>
        public static double CheckLimit(double value, double min, double max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        public static Bitmap ImageFromByteArray(byte[] byteArray, int width, int height, PixelFormat pixelFormat)
        {
            // https://stackoverflow.com/questions/465199/open-bitmap-from-byte-array-without-saving-it-to-disk/8565544#8565544
            // C# create Image from Byte Array without Saving image in Disk             
            var bitmap = new Bitmap(width, height, pixelFormat);
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            var byteAbs = Math.Abs(bmpData.Stride)*bmpData.Height;
            // Exactly |Stride| * Height bytes are copied. byteArray must be at least that long and
            // laid out with the same row stride as the bitmap.
            Marshal.Copy(byteArray, 0, bmpData.Scan0, byteAbs);
            bitmap.UnlockBits(bmpData);
            return bitmap;
        }

        /// <summary>
        /// Helper method to translate HSV to RGB
        /// </summary>
        /// <param name="h">hue</param>
        /// <param name="s">saturation</param>
        /// <param name="v">value</param>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        private static void GetAbRgb(double h, double s, double v,
                              ref double r, ref double g, ref double b)
        {
            // The lower limit is -1 rather than 0 so the grey marker survives the clamp.
            h = CheckLimit(h, -1.0, 360.0);
            s = CheckLimit(s, 0.0, 1.0);                       // check value is within the limits
            v = CheckLimit(v, 0.0, 1.0);    
            if (h > 360.0) h -= 360.0;                         // make shure hue is within 0-360                  
            // A hue of -1 marks grey. The earlier clamp keeps any lower hue at -1, so it also
            // comes out grey.
            if (s == 0.0 || h == -1.0)                         // achromatic (grey)            
                r = g = b = v * 255.0;            
            else
            {
                // 360 and 0 are the same hue. Mapping 360 to 0 keeps i within 0..3.
                if (h == 360.0) h = 0.0;
                // The hue circle is split into four 90-degree sectors, not the usual six. Example:
                // h = 45, s = 1, v = 0.75 gives i = 0 and f = 0.5, so r = 191.25, g = 95.625 and b
                // = 0.
                h /= 90.0;                                 // sector 0 to 3
                int i = (int)Math.Floor(h);
                double f = h - i;                              // fractional part of h
                double p = v * (1 - s);
                double q = v * (1 - s * f);
                double t = v * (1 - s * (1 - f));
                switch (i)
                {
                    case 0: { r = v * 255.0; g = t * 255.0; b = p * 255.0; break; }
                    case 1: { r = q * 255.0; g = v * 255.0; b = p * 255.0; break; }
                    case 2: { r = p * 255.0; g = q * 255.0; b = t * 255.0; break; }
                    case 3: { r = t * 255.0; g = p * 255.0; b = q * 255.0; break; }
                    default: break;   
                }
            }
            // Clamping keeps every channel within the byte range expected by Convert.ToByte in the
            // caller.
            r = CheckLimit(r, 0.0, 255.0);
            g = CheckLimit(g, 0.0, 255.0);
            b = CheckLimit(b, 0.0, 255.0);
        }
        #endregion
    }
}
