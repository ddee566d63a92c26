namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// SENSOR_CATEGORY定数クラス
    /// </summary>
    public class SensorCategoryConst
    {
        // SENSOR_CATEGORY

        /// <summary> SENSOR_CATEGORY 定数 </summary>
        public const int TYPE_UNKNOWN = 0;
        /// <summary> SENSOR_CATEGORY 定数 </summary>
        public const int TYPE_D8 = 1;
        /// <summary> SENSOR_CATEGORY 定数 </summary>
        public const int TYPE_D0 = 2;
        /// <summary> SENSOR_CATEGORY 定数 </summary>
        public const int TYPE_45_0 = 3;
        /// <summary> SENSOR_CATEGORY 定数 </summary>
        public const int TYPE_MULTI_ANGLE_M3 = 4;
        /// <summary> SENSOR_CATEGORY 定数 </summary>
        public const int TYPE_MULTI_ANGLE_M6 = 5;    
    }
}
