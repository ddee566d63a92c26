namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 分光反射率測定器で使用するデータ構造
    /// </summary>
    public class WaveData
    {
        /// <summary>
        /// Holds the wavelength in nm, despite the name. It is set from the constructor's
        /// wavelength argument.
        /// </summary>
        private readonly double frequency;
        /// <summary>
        /// 波長[nm]
        /// </summary>
        public double Frequency { get { return frequency; } }

        private readonly double pointX;
        /// <summary>
        /// 波長の反射率を計算するX成分の係数
        /// </summary>
        public double PointX { get { return pointX; } }

        private readonly double pointY;
        /// <summary>
        /// 波長の反射率を計算するY成分の係数
        /// </summary>
        public double PointY { get { return pointY; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="wavelength">波長[nm]</param>
        /// <param name="x">XYZ演算のX係数</param>
        /// <param name="y">XYZ演算のY係数</param>
        public WaveData(double wavelength, double x, double y)
        {
            // Values are stored as given, without range checks, and cannot change after
            // construction.
            this.pointX = x;
            this.pointY = y;
            this.frequency = wavelength;
        }
    } //end of class
} //end of namespace
