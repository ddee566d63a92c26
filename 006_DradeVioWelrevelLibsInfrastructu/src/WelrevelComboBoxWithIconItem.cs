/*
 * An immutable item that pairs a value with a Bitmap and a display string. The bitmap is held by
 * reference and is neither copied nor disposed here, so its owner manages its lifetime.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class WelrevelComboBoxWithIconItem<T>
    {
        private readonly T _value;
        private readonly Bitmap _bitmapImage;
        private readonly string _dispString;

        public WelrevelComboBoxWithIconItem(T value, Bitmap bitmapImage, string dispString)
        {
            _value = value;
            _bitmapImage = bitmapImage;
            _dispString = dispString;
        }

        public T Value
        {
            get { return _value; }
        }

        public Bitmap BitmapImage
        {
            get { return _bitmapImage; }
        }

        public string DispString
        {
            get { return _dispString; }
        }
    }
}
