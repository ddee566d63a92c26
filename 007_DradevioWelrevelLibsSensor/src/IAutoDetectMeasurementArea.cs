using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 測定エリアの自動検出
    /// </summary>
    public interface IAutoDetectMeasurementArea
    {
        /// <summary>
        /// 測定エリアを検出し、測定条件に反映します
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <returns>測定エリアを反映した測定条件</returns>
        IMeasurementCondition DetectMeasurementArea(IMeasurementCondition measurementCondition);

        /// <summary>
        /// 測定エリアを検出します
        /// </summary>
        /// <returns>測定エリア</returns>
        MeasurementArea DetectMeasurementArea();

        /// <summary>
        /// 現在の測定エリアを取得します
        /// </summary>
        /// <returns>測定エリア</returns>
        MeasurementArea GetCurrentMeasurementArea();
    }
}
