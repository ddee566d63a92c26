using System;
using DradeVio.Welrevel.Libs.Sensor;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2300d側の固有処理のインターフェースクラス
    /// </summary>
    public interface ICM2300dCore : ISensor, IDisposable
    {
        #region Public Property

        /// <summary>
        /// 測定領域の取得
        /// </summary>
        CM2600dMeasurementAreaEnum MeasurementArea { get; }

        /// <summary>
        /// 測定に含める光の取得
        /// </summary>
        CM2600dSpecularComponentEnum SpecularComponent { get; }

        /// <summary>
        /// UV条件の取得
        /// </summary>
        CM2600dUvConditionEnum UvCondition { get; }

        /// <summary>
        /// UVカットの取得
        /// </summary>
        CM2600dUvCutEnum UvCut { get; }

        #endregion
    }
}
