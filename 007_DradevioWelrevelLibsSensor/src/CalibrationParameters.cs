/*
 * Bundles what a sensor plugin may use during calibration: a callback for an unexpected sensor
 * disconnect, a calibration history store and a last-calibration-date holder. The parameterless
 * constructor supplies defaults, and the other constructor stores its arguments as given. All
 * three values are readonly and exposed only through getters.
 */
using DradeVio.Welrevel.Libs.Core;
using System;

namespace DradeVio.Welrevel.Libs.Sensor
{
  /// <summary>
  /// センサー処理プラグインに引き渡される、校正処理に利用できるパラメータを表すクラスです。
  /// </summary>
  public class CalibrationParameters
  {
    private readonly Action irregularSensorDisconnectProcess;
    private readonly ICalibrationHistories calibrationHistories;
    private readonly LastCalibrationDate lastCalibrationDate;

    /// <summary>
    /// 初期化を行います。
    /// </summary>
    public CalibrationParameters()
    {
      // デフォルトの処理
      this.irregularSensorDisconnectProcess = () => { };

      // The defaults are a callback that does nothing, plus new history and date instances created
      // separately for each object.
      this.calibrationHistories = new CalibrationHistories();
      this.lastCalibrationDate = new LastCalibrationDate();
    }

    /// <summary>
    /// 初期化を行います。
    /// </summary>
    /// <param name="irregularSensorDisconnectProcess">不意のセンサー切断が起きた時の処理</param>
    /// <param name="calibrationHistories">校正履歴データ保存用クラスのインタフェースを継承したクラス</param>
    /// <param name="lastCalibrationDate">校正履歴から最終校正日データ保存用クラスのインタフェースを継承したクラス</param>
    public CalibrationParameters(Action irregularSensorDisconnectProcess, ICalibrationHistories calibrationHistories, LastCalibrationDate lastCalibrationDate)
    {
      // The arguments are stored without null checks, so a null argument makes the matching
      // property return null.
      this.irregularSensorDisconnectProcess = irregularSensorDisconnectProcess;
      this.calibrationHistories = calibrationHistories;
      this.lastCalibrationDate = lastCalibrationDate;
    }
    /// <summary>
    /// 不意のセンサー切断時の処理を取得します。
    /// </summary>
    /// <value>The irregular sensor disconnect process.</value>
    public Action IrregularSensorDisconnectProcess { get { return this.irregularSensorDisconnectProcess; } }

    /// <summary>
    /// 校正履歴データ保存用クラスのインタフェースを継承したクラスを取得します
    /// </summary>
    public ICalibrationHistories CalibrationHistories { get { return this.calibrationHistories; } }

    /// <summary>
    /// 最終校正日データ保存用クラスのインタフェースを継承したクラスを取得します
    /// </summary>
    public LastCalibrationDate LastCalibrationDate { get { return this.lastCalibrationDate; } }
  }
}
