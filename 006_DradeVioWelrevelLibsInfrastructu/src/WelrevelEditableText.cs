/*
 * Bundles the values for an editable single-line text item: the text, a length limit, a width, and
 * flags for a clear button, hint text, read-only mode and background. The constructor only copies
 * its arguments into properties, and the setters neither check values nor notify listeners. The
 * optional parameters default to no clear button, an empty hint, editable, and background shown.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class WelrevelEditableText
    {
        /// <summary>
        /// The parameters match WelrevelEditableRichText's constructor without dispLines. The two
        /// classes are independent, so a new shared member must be added to both.
        /// </summary>
        public WelrevelEditableText(string value, int maxLength, double width, bool showClearButton = false, string hintText = "", bool isReadOnly = false, bool isShowBackground = true)
        {
            this.Value = value;
            this.MaxLength = maxLength;
            this.ShowClearButton = showClearButton;
            this.HintText = hintText;
            this.IsReadOnly = isReadOnly;
            this.IsShowBackground = isShowBackground;
            this.Width = width;
        }

        private string value;

        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

        private string hintText;

        public string HintText
        {
            get
            {
                return this.hintText;
            }

            set
            {
                this.hintText = value;
            }
        }

        private bool showClearButton;

        public bool ShowClearButton
        {
            get
            {
                return this.showClearButton;
            }

            set
            {
                this.showClearButton = value;
            }
        }

        private int maxLength;

        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }

            set
            {
                this.maxLength = value;
            }
        }

        private bool isReadOnly;

        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                this.isReadOnly = value;
            }
        }

        private bool isShowBackground;

        public bool IsShowBackground
        {
            get
            {
                return this.isShowBackground;
            }

            set
            {
                this.isShowBackground = value;
            }
        }

        private double width;

        public double Width
        {
            get
            {
                return this.width;
            }

            set
            {
                this.width = value;
            }
        }
    }
}
