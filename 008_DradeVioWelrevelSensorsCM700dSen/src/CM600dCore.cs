/*
 * Opens a serial link to a CM600dCore device and exposes it through the shared
 * AbstractCM700dSeries base and the ISensor interface. Connect opens the port at 9600 baud, 8 data
 * bits, no parity, one stop bit and no handshake, wraps it in a SerialCommandRunner, then runs a
 * fixed start-up sequence of reads and settings; SearchDevice opens the same port only long enough
 * to read the identification. The overrides narrow the base class to reflectance, one measurement
 * area, two geometries and firmware 1.23.5 or later. The explicit ISensor members forward to
 * same-named class members.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using Serial = DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial;
using EncodedStrings = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
  /// <summary>
  /// Class for CM-600d.
  /// </summary>
  public class CM600dCore : AbstractCM700dSeries, ICM600dCore, ISensor
  {

    #region Member

    /// <summary>
    /// Maps the TPR measurement-area enum to the device enum; filled once by the static constructor
    /// and only read afterwards.
    /// </summary>
    private static readonly Dictionary<TPR_MeasCondAreaEnum, CM700dConst.CM700dMeasurementAreaEnum> _measCondAreaToMeasurementArea;

    #endregion

    #region Construct/Destruct

    //static constructor.
    static CM600dCore()
    {
      // Holds a single entry, so MAV is the only TPR area that translates.
      _measCondAreaToMeasurementArea = new Dictionary<TPR_MeasCondAreaEnum, CM700dConst.CM700dMeasurementAreaEnum>
      {
        { TPR_MeasCondAreaEnum.MAV, CM700dConst.CM700dMeasurementAreaEnum.MAV }
      };
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="serialCommandRunner">It is uniquely used in this sensor. Instance of SerialCommandRunner</param>
    private CM600dCore(SerialCommandRunner serialCommandRunner)
      : base(serialCommandRunner)
    {
    }

    #endregion

    #region Method

    /// <summary>
    /// Connect with the COM port specified by port name and return instance.
    /// </summary>
    /// <param name="port">port name</param>
    /// <param name="receiveTimeoutMsec">receive timeout msec default 5000</param>
    /// <returns>SpMCoreInstance</returns>
    public static CM600dCore Connect(string port, int receiveTimeoutMsec = 5000, bool retryFlg = true)
    {
      TheLogger.AnalyseDebug("", EncodedStrings.C0g6cNfKm(2006), EncodedStrings.C0g6cNfKm(2024), 43);

      // Rejects a zero or negative timeout before any port is opened; 5000 passes, 0 does not.
      WelrevelAssert.Assert(receiveTimeoutMsec > 0, EncodedStrings.C0g6cNfKm(2006), EncodedStrings.C0g6cNfKm(2024), 44);

      // Both locals start null so the catch block can release whatever was created before the
      // failure.
      CM600dCore returnValue = null;
      Serial serialAccessor = null;
      try
      {
        serialAccessor = new Serial(portName: port,
                                            baudRate: 9600,
                                            parity: Serial.Parity.None,
                                            dataBits: 8,
                                            stopBits: Serial.StopBits.One,
                                            handshake: Serial.Handshake.None);

        // The port must be open before the runner is built, since every command below goes through
        // it.
        serialAccessor.Open();

        TheLogger.AnalyseDebug("", EncodedStrings.C0g6cNfKm(2006), EncodedStrings.C0g6cNfKm(2024), 55);

        // Each instance gets its own runner, and CanCommunicate is set before the first command is
        // sent.
        returnValue = new CM600dCore(new SerialCommandRunner(serialAccessor, receiveTimeoutMsec));
        ((SensorStatus)returnValue.Status).CanCommunicate = true;

        // The identification is read first and the firmware check runs straight after it, before
        // any measurement setting is touched.
        returnValue.GetSensorIdentification();
        returnValue.IsPassedFirmwareVersion();

        // The user-calibration mode and the current measurement condition are read from the device
        // before later steps use MeasurementArea, MeasurementMode, WaitingTime and
        // ManualAverageTimes.
        returnValue.GetUserCalibrationMode();
        returnValue.ReadMeasurementConditionFromSensor();

        // Periodic-calibration info is read before the calibration date table is set and the
        // status updated.
        returnValue.ReadPeriodicCalibrationInfo();

        returnValue.SetCalibrationDateTable();

        returnValue.StatusUpdate();

        returnValue.SetPropertyWhiteCalibrationPlateIdAndData();

        // Keeps the auto-average count read from the device before the call below passes a fixed 1
        // as its fourth argument.
        returnValue.AutoAverageTimesForStore = returnValue.AutoAverageTimes;

        // Writes back the area, mode, waiting time and manual average count just read, so only the
        // fourth argument differs from the device's state.
        returnValue.SetMeasurementCondition(returnValue.MeasurementArea,
                                            returnValue.MeasurementMode,
                                            returnValue.WaitingTime,
                                            1,
                                            returnValue.ManualAverageTimes);

        // The illuminant list is fetched last; only after it succeeds is the instance returned.
        returnValue.GetAvailableIlluminantList();
        return returnValue;
      }
      catch (WelrevelSensorException)
      {
        // returnValue is still null if the failure came before the instance was assigned, so both
        // objects are handed over for release.
        CallDispose(returnValue, serialAccessor);

        if (retryFlg)
        {
          // Retries exactly once: the nested call passes retryFlg false, so a second
          // WelrevelSensorException is rethrown to the caller instead of recursing again.
          return CM600dCore.Connect(port, receiveTimeoutMsec, false);
        }
        // Reached on the nested attempt, where retryFlg is false; e.g. two failures in a row
        // surface the second exception.
        throw;
      }
    }

    /// <summary>
    /// SearchDevice
    /// 指定したポート名でのデバイス検索を行います。
    /// </summary>
    /// <param name="port">port name</param>
    /// <param name="receiveTimeoutMsec">receive timeout msec default 5000</param>
    /// <param name="deviceInfo">out Device information</param>
    /// <returns>true:DeviceFound / false:NotFound</returns>
    public static bool SearchDevice(string port, out ISensorInfo deviceInfo, int receiveTimeoutMsec = 5000)
    {
      // Same setup as Connect but without the retry or the start-up sequence beyond
      // identification.
      CM600dCore returnValue = null;
      Serial serialAccessor = null;
      try
      {
        serialAccessor = new Serial(portName: port,
                                            baudRate: 9600,
                                            parity: Serial.Parity.None,
                                            dataBits: 8,
                                            stopBits: Serial.StopBits.One,
                                            handshake: Serial.Handshake.None);
        serialAccessor.Open();

        returnValue = new CM600dCore(new SerialCommandRunner(serialAccessor, receiveTimeoutMsec));
        ((SensorStatus)returnValue.Status).CanCommunicate = true;
        // Only the identification is read; it fills Info, which becomes the out value.
        returnValue.GetSensorIdentification();

        deviceInfo = returnValue.Info;
        // The instance and port are released before returning true, so a later Connect on this
        // port opens it afresh.
        returnValue.DiposeForCheckPort();
        serialAccessor.Dispose();
        serialAccessor.Close();
        return true;
      }
      catch (System.IO.IOException)
      {
        // An I/O failure while opening or talking to the port means no device; the out value is
        // null.
        deviceInfo = null;
        return false;
      }
      catch (WelrevelSensorException)
      {
        // Reached only after the instance exists, because the constructor and the opening of the
        // port raise no WelrevelSensorException here; the port and instance are released before
        // reporting not found.
        returnValue.DiposeForCheckPort();
        serialAccessor.Dispose();
        serialAccessor.Close();
        deviceInfo = null;
        return false;
      }
    }

    /// <summary>
    /// Get usable SpecularComponent list
    /// </summary>
    /// <returns>SpecularComponent list</returns>
    public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
    {
      // Two specular components, SCI and SCE, are offered.
      return new SpecularComponent[] { SpecularComponent.SCI, SpecularComponent.SCE };
    }

    /// <summary>
    /// Get usable UvCondition list
    /// </summary>
    /// <returns>UvCondition list</returns>
    public static IEnumerable<UvCondition> GetAvailableUvConditions()
    {
      // No UV conditions are offered; callers get an empty sequence, never null.
      return Enumerable.Empty<UvCondition>();
    }

    /// <summary>
    /// Get usable Geometry list
    /// </summary>
    /// <returns>Geometry list</returns>
    public static IEnumerable<Geometry> GetAvailableGeometries()
    {
      // The static geometry list is empty, while the protected GetUsableGeometries below yields
      // two entries.
      return Enumerable.Empty<Geometry>();
    }

    /// <summary>
    /// GetOpacityBacking
    /// 不透視反射、不透視透過の白黒背景を取得する
    /// </summary>
    /// <remarks>現在は暫定的に白背景黒背景に固定。</remarks>
    /// <returns>OpacityBacking</returns>
    public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
    {
      // Both black and white opacity backings are offered.
      return new OpacityBacking[] { OpacityBacking.BlackBack, OpacityBacking.WhiteBack };
    }

    /// <summary>
    /// GetHazeBacking
    /// ヘイズの背景を取得する
    /// </summary>
    /// <remarks>現在は固定で「なし」</remarks>
    /// <returns>HazeBacking</returns>
    public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
    {
      // No haze backing is offered.
      return Enumerable.Empty<HazeBacking>();
    }

    #endregion

    #region AbstractSpMCore Override

    protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
    {
      // Reflectance is the only measured type.
      yield return MeasuredType.Reflectance;
    }

    protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
    {
      // MAV_8mm is the only measurement area, in line with the single MAV entry in the area map.
      yield return Libs.Core.Property.MeasurementArea.MAV_8mm;
    }

    protected override IEnumerable<Geometry> GetUsableGeometries()
    {
      // Two geometries are usable: di8 and de8.
      yield return Geometry.Geo_di8;
      yield return Geometry.Geo_de8;
    }

    protected override IEnumerable<UvCondition> GetUsableUvConditions()
    {
      // Reuses the static list so the public and internal UV lists cannot differ.
      return GetAvailableUvConditions();
    }

    /// <summary>
    /// Grossモードが使用可能かどうか判定する
    /// </summary>
    /// <returns>true:yes,false:no</returns>
    protected override bool IsUsableGross()
    {
      // Gloss use depends only on HasGloss.
      return HasGloss();
    }

    /// <summary>
    /// ファームウェアバージョンによる機能使用可否判定
    /// </summary>
    /// <param name="deviceFirmwareVersion">ファームウェアバージョン</param>
    /// <returns>true:使用可能 / false:使用不可</returns>
    protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
    {
      //  CM-5/CM-25M/CM-26d/CM-700d対応Firmwareはバージョン１.２３.５からとなるため
      //  それより下のバージョンは実行させない。
      if (deviceFirmwareVersion.CompareTo(new DeviceFirmwareVersion(1, 23, 5, "")) < 0)
      {
        //  ファームウェアバージョンが１.２３．４以下は非対応とする
        return false;
      }
      // E.g. 1.23.4 compares below 1.23.5 and is refused; 1.23.5 compares equal and 1.24.0 higher,
      // and both pass.
      return true;
    }

    /// <summary>
    /// TPR_MeasCondArea -> CM700dMeasurementArea
    /// </summary>
    /// <param name="measCondArea">TPR MeasCondArea</param>
    /// <returns>CM700dMeasurementAreaEnum</returns>
    internal override CM700dConst.CM700dMeasurementAreaEnum GetMeasCondAreaToMeasurementArea(TPR_MeasCondAreaEnum measCondArea)
    {
      // Any key other than MAV is not in the map, so the Dictionary indexer throws
      // KeyNotFoundException.
      return _measCondAreaToMeasurementArea[measCondArea];
    }

    /// <summary>
    /// 測定条件を取得する
    /// </summary>
    /// <remarks>指定したMeasuredDataから測定条件(IMeasurementCondition)に変換する</remarks>
    /// <param name="measuredData">測定データ</param>
    /// <returns>IMeasurementCondition</returns>
    protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
    {
      // Conversion from measured data is delegated to the shared CM600dSensorAnalyzer instance.
      return CM600dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
    }

    /// <summary>
    /// 指定した測定条件をセットする
    /// </summary>
    /// <remarks>測定データをIMeasurementConditionに変換してセットする</remarks>
    /// <param name="measurementCondition">測定条件</param>
    public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
    {
      CM600dMeasurementCondition cm600dMeasurementCondition = measurementCondition as CM600dMeasurementCondition;
      // Only a CM600dMeasurementCondition is accepted; any other type, or null, fails this
      // assertion.
      WelrevelAssert.Assert(cm600dMeasurementCondition != null, EncodedStrings.C0g6cNfKm(692), EncodedStrings.C0g6cNfKm(2024), 226);

      // Area and mode come from the argument; waiting time and both average counts come from the
      // instance's current values.
      this.SetMeasurementConditionMain(cm600dMeasurementCondition.MeasurementArea,
                                       cm600dMeasurementCondition.MeasurementMode,
                                       this.WaitingTime,
                                       this.AutoAverageTimes,
                                       this.ManualAverageTimes);
    }

    /// <summary>
    /// Get a sensor name from a variation for internal.
    /// </summary>
    internal override DeviceModel GetSensorName(DeviceVariation variation)
    {
      // Any variation that is not a CM600d is refused with ConnectFailedSensorException, which the
      // identification path can raise during connection.
      if (!CM700dDeviceVariationUtils.IsCM600d(variation))
        throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)EncodedStrings.C0g6cNfKm(2150)));

      return new DeviceModel(EncodedStrings.C0g6cNfKm(2198));
    }

    internal override CM700dConst.CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea)
    {
      // Plain enum cast by underlying numeric value; no lookup table is used for CPR areas.
      return (CM700dConst.CM700dMeasurementAreaEnum)measCondArea;
    }

    internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM700dConst.CM700dMeasurementAreaEnum measurementArea)
    {
      // Reverse conversion, also a cast by numeric value.
      return (CPS_MeasCondAreaEnum)measurementArea;
    }

    /// <summary>
    /// Decide SensorCapability.
    /// </summary>
    /// <returns>SensorCapability</returns>
    protected override SensorCapability DecideCapability()
    {
      // Every flag is fixed true except UserCalibration, which follows HasUserCalibration; flags
      // not set here keep their default values.
      return new SensorCapability
      {
        DarkCalibration = true,
        WhiteCalibration = true,
        UserCalibration = HasUserCalibration(),
        MeasureReflectance = true,
        RemoteMeasurement = true,
        MeasurementCondition = true,
        ReadTarget = true,
        WriteTarget = true,
        ReadSample = true,
        DeleteSample = true,
        PeriodicalCalibrationSetting = true,
        TriggerModeOption = true,
        CanOperateInTriggerMode = true
      };
    }

    /// <summary>
    /// Decide SensorCapabilityOnDeviceCondition.
    /// </summary>
    /// <returns>SensorCapabilityOnDeviceCondition</returns>
    protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
    {
      // Returns a new default condition object on each call.
      return new SensorCapabilityOnDeviceCondition();
    }

    #endregion

    #region Original

    /// <summary>
    /// 測定モードを取得する
    /// </summary>
    /// <param name="measurementCondition">測定条件</param>
    /// <returns>測定モード</returns>
    protected override CM700dConst.CM700dMeasurementModeEnum GetMeasurementMode(IMeasurementCondition measurementCondition)
    {
      // A null condition or one of another type gives NONE instead of throwing.
      if (measurementCondition == null || !(measurementCondition is CM600dMeasurementCondition))
        return CM700dConst.CM700dMeasurementModeEnum.NONE;

      // The type test above guarantees this cast is not null.
      var meas = measurementCondition as CM600dMeasurementCondition;
      return meas.MeasurementMode;
    }

    /// <summary>
    /// 実際にセンサーに設定された測定条件を読み出して、測定条件(IMeasurementConditionかDictionaryか)を返す。
    /// </summary>
    public override IMeasurementCondition ReadAndGetMeasurementCondition()
    {
      // Reads from the device first, so the properties used below reflect its current state rather
      // than cached values.
      this.ReadMeasurementConditionFromSensor();

      // Builds a new condition object from area, mode and MeasCondMode after the read.
      return new CM600dMeasurementCondition(this.MeasurementArea, this.MeasurementMode, this.MeasCondMode);
    }

    #endregion

    #region デモモードの使用可否を取得

    /// <summary>
    /// デモモードが使用可能かどうかを判定する
    /// </summary>
    /// <returns>true:yes, false:no</returns>
    public static bool CanUseDemoMode()
    {
      // Demo mode is allowed regardless of any device state.
      return true;
    }

    /// <summary>
    /// 必要に応じて測定データを変更
    /// </summary>
    /// <param name="data">自動平均解除測定データ</param>
    /// <returns>変更後の測定データ</returns>
    public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
    {
      // do nothing.
      return data;
    }
    #endregion

    #region ISensor Member

    ///<inheritdoc/>
    void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
    {
      // Explicit ISensor implementations forward to the class's own members, passing in arguments
      // by read-only reference.
      this.SetWhiteCalibrationData(condition, whiteCalId, in data);
    }

    ///<inheritdoc/>
    void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
    {
      this.SetUserCalibrationData(condition, userCalId, in data);
    }

    ///<inheritdoc/>
    void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
    {
      this.ReadJobInfo(in jobNum, out jobInfo);
    }

    ///<inheritdoc/>
    void ISensor.ClearJobInfo(in int jobNum)
    {
      this.ClearJobInfo(in jobNum);
    }

    ///<inheritdoc/>
    void ISensor.WriteJobHeader(in JobInfo jobInfo)
    {
      this.WriteJobHeader(in jobInfo);
    }

    ///<inheritdoc/>
    void ISensor.WriteJobStep(int jobNum, in IJobStep step)
    {
      // The job number is passed by value; only the step is passed by read-only reference.
      this.WriteJobStep(jobNum, in step);
    }

    ///<inheritdoc/>
    void ISensor.WriteJobImage(int jobNum, in JobImage image)
    {
      this.WriteJobImage(jobNum, in image);
    }

    #endregion
  }
}
