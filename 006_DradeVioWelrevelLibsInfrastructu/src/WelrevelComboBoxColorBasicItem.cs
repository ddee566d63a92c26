/*
 * An immutable item that pairs a value with a color, a display string and a flag; IsDispColor is
 * the negation of that flag. Equals is not overridden, so two items compare by reference.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Basicの色表示でコンボボックスを実現する際の用途で使用。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class WelrevelComboBoxColorBasicItem<T>
    {
        private readonly T _value;
        private readonly Color _color;
        private readonly string _dispString;
        private readonly bool _isNoDispColor;

        /// <summary>
        /// isNoDispColor defaults to false, so IsDispColor is true unless the caller passes true
        /// here.
        /// </summary>
        public WelrevelComboBoxColorBasicItem(T value, Color color, string dispString, bool isNoDispColor = false)
        {
            _value = value;
            _color = color;
            _dispString = dispString;
            _isNoDispColor = isNoDispColor;
        }

        public T Value
        {
            get { return _value; }
        }

        public Color ColorBasic
        {
            get { return _color; }
        }

        public string DispString
        {
            get { return _dispString; }
        }

        public bool IsNoDispColor
        {
            get { return _isNoDispColor; }
        }

        public bool IsDispColor
        {
            get { return !IsNoDispColor; }
        }
    }
}
