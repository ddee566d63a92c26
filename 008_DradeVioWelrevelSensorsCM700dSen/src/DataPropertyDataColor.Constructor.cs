using DradeVio.Welrevel.Libs.Core;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM-700dの測定値データ格納用データ管理構造体
    /// </summary>
    partial class DataPropertyDataColor
    {
        /// <summary>
        /// Colour values of one specular component: DataValue holds the three values under the
        /// first illuminant (0 to 2), then the three under the second (3 to 5).
        /// </summary>
        public DataPropertyDataColor(CM700dSpecularComponentEnum SpecularComponent, int TDR_ColorSpace, ObserverEnum Observer,
            IlluminantEnum Illuminant1, double ColorValue1, double ColorValue2, double ColorValue3,
            IlluminantEnum Illuminant2, double ColorValue4, double ColorValue5, double ColorValue6)
            : base(SpecularComponent, new[] { ColorValue1, ColorValue2, ColorValue3, ColorValue4, ColorValue5, ColorValue6 })
        {
            _colorSpace = TDR_ColorSpace;
            _observer = Observer;
            _illuminant = Illuminant1;
            _illuminant2 = Illuminant2;
        }
    }
}
