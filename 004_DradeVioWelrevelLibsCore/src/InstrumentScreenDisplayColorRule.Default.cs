namespace DradeVio.Welrevel.Libs.Core
{
    public partial class InstrumentScreenDisplayColorRule
    {
        /// <summary>
        /// The default rule: black text on a white background.
        /// </summary>
        public InstrumentScreenDisplayColorRule() : this(System.Drawing.Color.Black, System.Drawing.Color.White)
        {
        }
    }
}
