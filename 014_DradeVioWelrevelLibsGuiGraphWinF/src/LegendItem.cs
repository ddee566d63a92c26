/*
 * A Label that paints a legend icon in a square at its left edge and shows the series text to its
 * right, cut off with an ellipsis.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
   public class LegendItem : Label
   {
      private Image _dataImage;
      private Rectangle _imageRectangle;

      public LegendItem(Image image, string text, Font textFont, int fontSizeInPixel, int stringMaxWidth, int margin)
      {
         // With fontSizeInPixel 12 and margin 4, w and h are 16, so the item is 16 plus
         // stringMaxWidth wide and the 16-pixel left padding keeps the text clear of the icon.
         int w = fontSizeInPixel + margin;
         int h = fontSizeInPixel + margin;
         Size = new Size(w + stringMaxWidth, h);
         MaximumSize = new Size(w + stringMaxWidth, h);
         Padding = new Padding(w, 0, 0, 0);

         // もとのフォントを引数で受け取って作成する場合、なぜか描画結果が小さくなるので、
         // わざわざ作るようつくるようにしている
         Font = new Font(textFont.FontFamily, textFont.SizeInPoints, textFont.Style);
         AutoSize = false;
         Text = text;
         AutoEllipsis = true;
         ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         _imageRectangle = new Rectangle(0, 0, fontSizeInPixel, fontSizeInPixel);
         _dataImage = image;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         if (_dataImage != null)
         {
            e.Graphics.DrawImage(_dataImage, _imageRectangle);
         }

         base.OnPaint(e);
      }
   }
}
