/*
 * Groups four margin values (left, right, top and bottom), each an HtNumericalValue reference that
 * can be read or replaced independently. The type does no arithmetic, validation or change
 * notification of its own.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtMargin
    {
        #region Private Variables
        private HtNumericalValue marginLeft;
        private HtNumericalValue marginRight;
        private HtNumericalValue marginTop;
        private HtNumericalValue marginBottom;
        #endregion Private Variables

        /// <summary>
        /// Four margins, each its own default value.
        /// </summary>
        public HtMargin()
            : this(new HtNumericalValue(), new HtNumericalValue(), new HtNumericalValue(), new HtNumericalValue())
        {
        }

        /// <summary>
        /// Arguments come in left, right, top, bottom order. Nothing rejects null. Passing one
        /// instance twice makes those margins share a value object, so editing one edits both.
        /// </summary>
        public HtMargin(HtNumericalValue left, HtNumericalValue right, HtNumericalValue top, HtNumericalValue bottom)
        {
            MarginLeft = left;
            MarginRight = right;
            MarginTop = top;
            MarginBottom = bottom;
        }

        /// <summary>
        /// The setter stores the reference as given, so the caller and the margin share the same
        /// value object.
        /// </summary>
        public HtNumericalValue MarginLeft
        {
            get
            {
                return marginLeft;
            }
            set
            {
                marginLeft = value;
            }
        }

        public HtNumericalValue MarginRight
        {
            get
            {
                return marginRight;
            }
            set
            {
                marginRight = value;
            }
        }

        public HtNumericalValue MarginTop
        {
            get
            {
                return marginTop;
            }
            set
            {
                marginTop = value;
            }
        }

        public HtNumericalValue MarginBottom
        {
            get
            {
                return marginBottom;
            }
            set
            {
                marginBottom = value;
            }
        }
    }
}
