namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public class CM17dConst
    {
        /// <summary>
        /// Stored and compared by name and number, so the existing values must stay as they are.
        /// </summary>
        public enum CM17dMeasurementAreaEnum
        {
            MAV = 0,    // 測定エリア＝5mm
            SAV = 1     // 測定エリア＝3mm
        };

        public enum CM17dSpecularComponentEnum
        {
            SCI = 0,    // 正反射成分込み
            SCE = 1,     // 正反射成分除去
            SCI_SCE = 2 // SCI+SCE同時測定
        };

       /// <summary>
       /// Values are not contiguous. Only 1 and 3 are defined, and casts from other numbers give
       /// undefined modes.
       /// </summary>
       public enum CM17dMeasurementModeEnum   // 測定モード
        {
            COLOR_ONLY = 1,    // 色
            OPACITY = 3     // 隠蔽率
        };

        /// <summary>
        /// Measuring modes of targets the CM-17d stores beyond the common SDK modes (0 to 3).
        /// </summary>
        public enum CM17dMeasurementModeSDK
        {
            SPEC_AND_COLOR = 4,
            SPEC_WITHOUT_UV_AND_COLOR = 5
        };
    }
}
