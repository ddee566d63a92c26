/*
 * Combines several single-shot sensor measurements into one averaged MeasuredData through an
 * AverageDataBuilder in Auto mode. Execute takes every shot itself, with a PointerLedResetter
 * around the run, and reports the running shot count. ExecuteForRemoteTrigger starts from a shot
 * the caller already took and adds the rest. Before every shot, both methods call
 * CheckMeasurementArea, which ends the run with an exception if an area-detecting sensor's area
 * changes.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor
{
  /// <summary>
  /// 自動平均測色を行うクラスです。
  /// </summary>
  public class AutoAverageMeasurement
  {
    /// <summary>
    /// 自動平均測色を行います。
    /// </summary>
    /// <param name="sensor">センサー。</param>
    /// <param name="autoAverageTimes">平均回数。</param>
    /// <param name="onMeasured">１つの測定終了時に呼ばれるイベントハンドラ。</param>
    /// <returns>測定データ。</returns>
    public MeasuredData Execute(ISensor sensor, int autoAverageTimes, System.Action<int> onMeasured = null)
    {
      // データ処理属性を決定する
      DataAttribute attribute = (sensor.Mode.Mode == SensorModeEnum.Demo ? DataAttribute.DemoAveraged : DataAttribute.Averaged);
      // Demo-mode sensors get DemoAveraged, and every other mode gets Averaged.
      AverageDataBuilder builder = new AverageDataBuilder(AverageDataBuilder.AverageMethod.Auto, attribute);

      // The resetter is disposed when this block exits, whether through the return or through an
      // exception from any shot.
      using (var resetter = new PointerLedResetter(sensor, true))
      {
        try
        {
          //  平均測定の指示灯は初回から点灯
          (sensor as ISensorPointerLed)?.SetCurrentDocumentPointerLedStatus(false, false);

          // 指定回数測定を行う
          for (int i = 0; i < autoAverageTimes; i++)
          {
            // On every pass this is handed the zero-based shot index, before the area check and
            // the shot.
            resetter.SetPointerLedOff(i);

            //UV、UVCut自動測定の為、測定毎に3NM1コマンドを送信し、帰ってきた[MeasurementArea]が前回と同じであるか判定
            CheckMeasurementArea(sensor);

            // Only the shot and its AddData are timed here, at Debug level, with the shot index in
            // the label.
            using (new WelrevelLoggingStopwatch("average_measurement_index:"+i.ToString(), LogLevel.Debug))
            {
              MeasuredData oneShotData = OneShotMeasurement.Execute(sensor);
              builder.AddData(oneShotData);
            }

            // The handler gets the count of finished shots, so with autoAverageTimes 3 it receives
            // 1, 2 and 3. If autoAverageTimes is zero or negative, the loop is skipped and Build
            // runs with no data added.
            onMeasured?.Invoke(i + 1);
          }

          return builder.Build();
        }
        catch (System.Exception)
        {
          throw;
        }
      }
    }
    /// <summary>
    /// 自動平均測色（リモートトリガ用）を行います。
    /// </summary>
    /// <param name="sensor">センサー。</param>
    /// <param name="autoAverageTimes">平均回数。</param>
    /// <param name="onMeasured">１つの測定終了時に呼ばれるイベントハンドラ。</param>
    /// <returns>測定データ。</returns>
    public MeasuredData ExecuteForRemoteTrigger(ISensor sensor, int autoAverageTimes, MeasuredData firstdata, System.Action onMeasured = null)
    {
      // データ処理属性を決定する
      AverageDataBuilder builder = new AverageDataBuilder(AverageDataBuilder.AverageMethod.Auto, DataAttribute.Averaged);
      // The caller's first shot counts toward the total. The attribute is Averaged even for a
      // demo-mode sensor, unlike in Execute.
      builder.AddData(firstdata);

      // With autoAverageTimes 5 the loop takes 4 more shots, giving 5 data in all, and no pointer
      // LED handling is done here.
      try
      {
        // "測定回数-最初測定分"の回数だけ測定を行う
        for (int i = 0; i < (autoAverageTimes - 1); i++)
        {
          //UV、UVCut自動測定の為、測定毎に3NM1コマンドを送信し、帰ってきた[MeasurementArea]が前回と同じであるか判定
          CheckMeasurementArea(sensor);

          MeasuredData oneShotData = OneShotMeasurement.Execute(sensor);
          builder.AddData(oneShotData);

          onMeasured?.Invoke();
        }

        return builder.Build();
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    ///測定毎に3NM1コマンドを送信し、帰ってきた[MeasurementArea]が前回と同じであるか判定
    /// </summary>
    /// <param name="sensor">センサー。</param>
    void CheckMeasurementArea(ISensor sensor)
    {
      // Sensors without area detection skip this check entirely.
      if (sensor is IAutoDetectMeasurementArea sensorMeasurementArea)
      {
        //サブスキャンのモードを取得する(AUTO)
        var previousArea = sensorMeasurementArea.GetCurrentMeasurementArea();
        //　　　　　　　　サブスキャンのモード(AUTO)からセンサが選出される
        var currentArea = sensorMeasurementArea.DetectMeasurementArea();

        // The area read before detection is compared with the newly detected one, and any
        // difference stops the averaging run.
        if (previousArea != currentArea)
        {
          //サブスキャンのモード(Auto)、かつ途中でセンサーが切り替わった場合例外を投げる
          throw new WelrevelWrongInstMeasurementConditionException("測定エリアが測定途中で変更されました。");
        }
      }
    }
  }
}
