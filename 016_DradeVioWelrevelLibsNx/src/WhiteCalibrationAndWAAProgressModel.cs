/*
 * Estimates how long white calibration and wavelength correction take, and picks the text for the
 * progress label, from a calibration condition collection. The duration and the label both depend
 * on the measurement type of the collection's first condition. The duration also depends on how
 * many distinct UV conditions the collection holds. The progress view model builds its label text
 * from CreateCalibrationLabel.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 白色校正状態画面Model
    /// </summary>
    public class WhiteCalibrationAndWAAProgressModel
    {

        /// <summary>
        /// 白校実行時間の計算
        /// </summary>
        /// <param name="calibrationMeasurementConditionCollection"></param>
        /// <returns></returns>
        public int CalcWhiteCalibrationMsec(CalibrationMeasurementConditionCollection calibrationMeasurementConditionCollection)
        {
            int whiteCalibrationMsec = 0;
            var measuredType = GetMeasuredType(calibrationMeasurementConditionCollection);
            var uvConditions = GetUvConditions(calibrationMeasurementConditionCollection);

            // Transmittance is checked before the UV count, so it always gives 4300 ms whatever
            // the UV conditions are. Otherwise two or more distinct UV conditions give 19500 ms
            // and a single one gives 13200 ms.
            if (measuredType == MeasuredType.Transmittance)
            {
                whiteCalibrationMsec = 4300;
            }
            else if (uvConditions.Count() > 1)
            {
                whiteCalibrationMsec = 19500;
            }
            else
            {
                whiteCalibrationMsec = 13200;
            }
            return whiteCalibrationMsec;
        }

        /// <summary>
        /// 波長校正実行時間の計算
        /// </summary>
        /// <returns></returns>
        public int CalcWavelengthAAMsec()
        {
            // A fixed duration that does not depend on any condition.
            return 20000;
        }

        /// <summary>
        /// ラベル文字列生成
        /// </summary>
        /// <param name="calibrationMeasurementConditionCollection"></param>
        /// <returns></returns>
        public string CreateCalibrationLabel(CalibrationMeasurementConditionCollection calibrationMeasurementConditionCollection)
        {
            string lable = "";
            var measuredType = GetMeasuredType(calibrationMeasurementConditionCollection);
            if (measuredType == MeasuredType.Transmittance)
            {
                // Transmittance shows this fixed English text, and every other type gets the
                // localized loading string.
                lable = "Acquire Base Line...";
            }
            else
            {
                lable = TheGlobalization.Default.T(IDString.Loading);
            }

            return lable;
        }

        /// <summary>
        /// MeasureTypeを取得
        /// </summary>
        /// <param name="calibrationMeasurementConditionCollection"></param>
        /// <returns></returns>
        private MeasuredType GetMeasuredType(CalibrationMeasurementConditionCollection calibrationMeasurementConditionCollection)
        {
            // Only the first condition's type counts. First throws InvalidOperationException on an
            // empty collection, so both public callers need at least one condition.
            return calibrationMeasurementConditionCollection.First().MeasurementType;
        }

        /// <summary>
        /// UVConditionを取得
        /// </summary>
        /// <param name="calibrationMeasurementConditionCollection"></param>
        /// <returns></returns>
        private IEnumerable<UvCondition> GetUvConditions(CalibrationMeasurementConditionCollection calibrationMeasurementConditionCollection)
        {
            // Grouping by UvCondition yields each distinct value once, so three conditions sharing
            // two UV values give two keys. The query is lazy and only runs when Count is called.
            return calibrationMeasurementConditionCollection.GroupBy(x => x.UvCondition).Select(x => x.Key);
        }

    }
}
