namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public partial class HtAxis
    {
        /// <summary>
        /// Initializes a new instance of <see cref="HtAxis"/> class with the default range 0 to 10
        /// and a default value label.
        /// </summary>
        public HtAxis()
            : this(null, null, new HtAxisLabel())
        {
        }
    }
}
