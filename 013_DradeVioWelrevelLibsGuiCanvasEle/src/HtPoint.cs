/*
 * Mutable X/Y value type whose copies are independent; both the default-valued constructor and new
 * HtPoint() give (0, 0).
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
	public struct HtPoint
    {
        public HtPoint(double x = 0.0, double y = 0.0)
        {
            this.X = x;
            this.Y = y;
        }
        
        #region Public Functions
        public double X { get; set; }
        public double Y { get; set; }
        #endregion Public Functions
    }
}
