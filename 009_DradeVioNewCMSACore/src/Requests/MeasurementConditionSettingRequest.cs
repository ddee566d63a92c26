/*
 * Bundles the instrument parameters, measurement condition, sensor plugin and sensor for a
 * measurement-condition step. IsCompleted and ForceDisconnect are outputs for the handler to set.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class MeasurementConditionSettingRequest : IWelrevelRequest
    {
        public MeasurementConditionSettingRequest(InstrumentMeasurementParameters instrumentMeasurementParameters,
                                                  IMeasurementCondition measurementCondition,
                                                  ISensorPlugin sensorPlugin,
                                                  ISensor sensor)
        {
            // None of the four inputs is null-checked. Only InstrumentMeasurementParameters can be
            // replaced afterwards; the other three are fixed for the request's lifetime.
            InstrumentMeasurementParameters = instrumentMeasurementParameters;
            MeasurementCondition = measurementCondition;
            SensorPlugin = sensorPlugin;
            Sensor = sensor;

            // ForceDisconnect is not assigned here, so it starts at the default false along with
            // IsCompleted.
            IsCompleted = false;
        }

        /// <summary>
        /// 分光測色計パラメータを取得
        /// </summary>
        public InstrumentMeasurementParameters InstrumentMeasurementParameters { get; set; }

        /// <summary>
        /// 測定条件を取得
        /// </summary>
        public IMeasurementCondition MeasurementCondition { get; }

        /// <summary>
        /// 分光測色計プラグイン
        /// </summary>
        public ISensorPlugin SensorPlugin { get; }

        /// <summary>
        /// 分光測色計のインターフェイス
        /// </summary>
        public ISensor Sensor { get; }

        /// <summary>
        /// 結果が入っているかを示す値
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// 切断するか
        /// </summary>
        public bool ForceDisconnect { get; set; }
    }
}
