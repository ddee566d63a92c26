/*
 * Value type pairing one X with two Y values, all defaulting to 0; nothing checks their order, so
 * Y1 may exceed Y2.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
	public struct HtRangePoint
    {
        public HtRangePoint(double x = 0.0, double y1 = 0.0, double y2 = 0.0)
        {
            X = x;
            Y1 = y1;
            Y2 = y2;
        }
        
        #region Public Functions
		public double X { get; set; }

		public double Y1 { get; set; }

		public double Y2 { get; set; }
        #endregion Public Functions
    }
}
