using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using static DradeVio.Welrevel.Libs.Sensor.ViewModel.CalibrationControlViewModel;

namespace DradeVio.Welrevel.Libs.Sensor
{
  /// <summary>
  /// センサー処理プラグインから返却する、校正処理の結果を表すクラスです。
  /// </summary>
  public class CalibrationResult : ICalibrationResult
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="calibrationStep">校正ステップ情報。</param>
    public CalibrationResult(ICalibrationStep calibrationStep)
    {
      // The result starts as a failure with no exception, so the processing code must set
      // IsSuccess to true explicitly.
      this.calibrationStep = calibrationStep;
      this.Exception = null;
      this.IsSuccess = false;
    }

    /// <summary>
    /// 処理結果を取得または設定します。
    /// </summary>
    /// <value><c>true</c> if this instance is success; otherwise, <c>false</c>.</value>
    public bool IsSuccess { get; set; }

    /// <summary>
    /// 処理結果の例外情報を取得または設定します。
    /// </summary>
    /// <value>>The exception.</value>
    public WelrevelSensorException Exception { get; set; }

    /// <summary>
    /// The step is fixed at construction, while success and exception can change afterwards.
    /// </summary>
    private readonly ICalibrationStep calibrationStep;

    /// <summary>
    /// 校正ステップ情報を取得します。
    /// </summary>
    public ICalibrationStep CalibrationStep { get { return this.calibrationStep; } }
  }
}
