/*
 * Runs calibration, measurement-condition, measurement and trigger-mode operations on a
 * CM-700d-series sensor over a serial link, and reports the model's fixed capabilities through
 * static methods. Most operations build a serial command object, run it through
 * _serialCommandRunner, pass its response code to CommandResponseValidate, and then copy received
 * fields into bindable properties or into the shared _status, _warnings and _calibrationDateTable
 * state. Trigger mode turns remote status on with SWS and starts a background task.
 * EndSensorTriggerMeasurementMode must follow it, because it cancels that task before turning
 * remote status off. Dispose writes the current measurement condition back to the device and
 * releases the runner last.
 */
using Atrributes = DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using MethodDecorator.Fody.Interfaces;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;
using Res = DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.Resources;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase,
                                                         ISensor,
                                                         ISensorInspection
    {

        public CM700dMeasurementTypeEnum MeasCondMode { get; set; }
        
        /// <summary>
        /// Like the area, waiting-time and averaging properties below, this has a private setter
        /// that goes through SetProperty, so bindings are notified only when the value changes.
        /// ReadMeasurementConditionFromSensor fills these from the device.
        /// </summary>
        public CM700dMeasurementModeEnum MeasurementMode
        {
            get { return _measurementMode; }
            private set { SetProperty(ref _measurementMode, value); }
        }

        [Execute]
        public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        public CM700dMeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            private set { SetProperty(ref _measurementArea, value); }
        }

        public Int32 WaitingTime
        {
            get { return _waitingTime; }
            private set { SetProperty(ref _waitingTime, value); }
        }

        public Int32 AutoAverageTimes
        {
            get { return _autoAverageTimes; }
            private set { SetProperty(ref _autoAverageTimes, value); }
        }
        /// <summary>
        /// Average times for CMSA.  View as "Average times" 
        /// Only use in CMSA
        /// </summary>
        public Int32 AutoAverageTimesForStore
        {
            get { return _autoAverageTimesStore; }
            // The setter is internal, unlike its neighbours, so other types in the assembly can
            // set it. Dispose sends this value, not AutoAverageTimes, as the auto-average
            // argument.
            internal set { SetProperty(ref _autoAverageTimesStore, value); }
        }

        public Int32 ManualAverageTimes
        {
            get { return _manualAverageTimes; }
            private set { SetProperty(ref _manualAverageTimes, value); }
        }

        public WhiteCalibrationPlateId WhiteCalibrationPlateId
        {
            get { return _whiteCalibrationPlateId; }
        }

        public static IEnumerable<SensorCategory> GetSensorCategories()
        {
            // A new single-item list is built on each call.
            return new List<SensorCategory>()
            {
                SensorCategory.SensorCategory_d8
            };
        }

        public Boolean UnderAppCommandInTriggerMeasurementProcess { get; set; } = false;
        #region Static Methods

        /// <summary>
        /// These static flags return constants, so callers can query the model's features without
        /// an instance. This model is handheld, with reflectance, opacity, user calibration and
        /// Bluetooth, and without SDK, viewfinder, transmittance, gloss, haze or a user plate ID.
        /// </summary>
        public static Boolean IsUseSdkStatic()
        {
            return false;
        }

        public static Boolean IsUseViewFinderStatic()
        {
            return false;
        }

        public static InstrumentTypeEnum InstrumentType()
        {
            return InstrumentTypeEnum.Handy;
        }

        public static Boolean HasReflectance()
        {
            return true;
        }
        public static Boolean HasTransmittance()
        {
            return false;
        }
        public static Boolean HasGloss()
        {
            return false;
        }
        public static Boolean HasOpacity()
        {
            return true;
        }
        public static Boolean HasHaze()
        {
            return false;
        }

        public static Boolean HasUserCalibration()
        {
            return true;
        }

        public static Boolean HasUserCalibrationPlateID()
        {
            return false;
        }

        public static Boolean HasBlutoothConnect()
        {
            return true;
        }
        public static Boolean HasWhiteCalibrationForCR400()
        {
            return false;
        }
        /// <summary>
        /// The argument is ignored, which matches IsUseViewFinderStatic returning false.
        /// </summary>
        public void SetMeasurementSampleImageSaved(Boolean isImageSaved)
        {
            // do nothing
        }
        #endregion

        public Boolean IsDemo
        {
            get
            {
                return false;
            }
        }
        public GlossCalibrationPlateId GlossCalibrationPlateId
        {
            get
            {
                // Gloss is not supported here (HasGloss is false), so reading this property always
                // throws.
                throw new NotSupportedException();
            }
        }

        public Bitmap FinderImage
        {
            get
            {
                // There is no viewfinder image, so this getter always throws.
                throw new NotSupportedException();
            }
        }
        public Boolean IsNeedAdditionalTriggerMeasurement
        {
            get
            {
                return false;
            }
        }

        public Boolean IsInstrumentSettings
        {
            get
            {
                return false;
            }
        }

        public Int32 IsLowLightThreshold { get; set; }

        public Boolean IsInstrumentInitialization
        {
            get
            {
                return false;
            }
        }

        public Boolean IsUserIndexSetting
        {
            get
            {
                return false;
            }
        }

        public Boolean IsShowUserCalibration
        {
            get
            {
                return true;
            }
        }

        public Boolean IsDecreaseInLight { get; set; }
        public Boolean IsDecreaseInLightMessage { get; set; }
        public DateTime IsDecreaseInLightTime { get; set; }

        protected static void CallDispose(ISensor sensor, Serial serial)
        {
            // Both arguments may be null. The sensor is disposed before the serial port is closed
            // and then disposed.
            if (sensor != null)
            {
                sensor.Dispose();
            }

            if (serial != null)
            {
                serial.Close();
                serial.Dispose();
            }
        }
        public void Dispose()
        {
            // The current condition is sent back to the device and the display is cleared. Any
            // exception is logged and not rethrown, so the finally block still releases the
            // runner. The runner is disposed last because those two commands need it.
            TheLogger.AnalyseDebug(String.Empty);
            try
            {
                this.SetMeasurementCondition(
                    this.MeasurementArea,
                    this.MeasurementMode,
                    this.WaitingTime,
                    this.AutoAverageTimesForStore,
                    this.ManualAverageTimes);
                this.DisplayClear(out _);
            }
            catch (System.Exception exception)
            {
                TheLogger.Error(exception.Message);
            }
            finally
            {
                _serialCommandRunner.Dispose();
            }
        }

        public void DiposeForCheckPort()
        {
            // Only the runner is released; no condition is restored and the display is not
            // cleared.
            TheLogger.AnalyseDebug(String.Empty);
            try
            {

            }
            finally
            {
                _serialCommandRunner.Dispose();
            }
        }
        /// <summary>
        /// Execute "DarkCalibration" command of CM-700d
        /// </summary>
        [Execute]
        public void DarkCalibration()
        {
            var cmd = new ZRC_Command();

            // The timeout is 30 * 1000, which is 30000, instead of the default that
            // GetUserCalibrationMode and the measurement commands use.
            _serialCommandRunner.Execute(cmd, 30 * 1000);

            // On a non-error response, the calibration time is stored in both _status and the date
            // table. The lamp warning is reset to NoWarning unless it is already at Warning, so a
            // Warning level stays set.
            if (!cmd.Recv_ResponseCode.IsError)
            {
                this._status.LastDarkCalibration = DateTime.Now;
                this._calibrationDateTable.UpdateDarkCalibrationDate(this._status.LastDarkCalibration);

                if (this._warnings.LampPowerForColorIsLow != SensorWarning.Warning)
                {
                    this._warnings.LampPowerForColorIsLow = SensorWarning.NoWarning;
                }
            }

            // The 500 ms pause comes before status is polled. Validation runs after StatusUpdate,
            // so status is refreshed even when the response is an error.
            Thread.Sleep(500);
            this.StatusUpdate();
            // On RES_OK the validator receives the command's resource label. On any other response
            // it receives the raw ASCII response code.
            this.CommandResponseValidate(
                (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII) == CM700dConst.RES_OK
                ? Res.Command_ZRC
                : (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Execute "WhiteCalibration" command of CM-700d
        /// </summary>
        [Execute]
        public void WhiteCalibration()
        {
            var cmd = new CAL_Command();

            // This follows DarkCalibration but uses CAL and the white-calibration date.
            _serialCommandRunner.Execute(cmd, 30 * 1000);

            if (!cmd.Recv_ResponseCode.IsError)
            {
                this._status.LastWhiteCalibration = DateTime.Now;
                this._calibrationDateTable.UpdateWhiteCalibrationDate(this._status.LastWhiteCalibration);

                if (this._warnings.LampPowerForColorIsLow != SensorWarning.Warning)
                {
                    this._warnings.LampPowerForColorIsLow = SensorWarning.NoWarning;
                }
            }

            Thread.Sleep(500);
            this.StatusUpdate();
            this.CommandResponseValidate(
                (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII) == CM700dConst.RES_OK
                ? Res.Command_CAL
                : (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
        }

        [Execute]
        public void UserCalibration()
        {
            var cmd = new USC_Command();
            // Unlike the dark and white calibrations, a successful user calibration leaves the
            // lamp warning untouched.
            this._serialCommandRunner.Execute(cmd, 30 * 1000);

            if (!cmd.Recv_ResponseCode.IsError)
            {
                this._status.LastUserCalibration = DateTime.Now;
                this._calibrationDateTable.UpdateWhiteCalibrationDate(this._status.LastWhiteCalibration);
            }

            Thread.Sleep(500);
            this.StatusUpdate();
            this.CommandResponseValidate(
                (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII) == CM700dConst.RES_OK
                ? Res.Command_CAL
                : (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
        }

        public void GlossCalibration()
        {
            // This always throws, in line with HasGloss returning false.
            throw new InvalidOperationException();
        }

        public Boolean IsActiveAnnualCalibrationInvoke()
            => _isActiveAnnualCalibrationInvoke;

        /// <summary>
        /// Execute "USR" command of CM-700d
        /// </summary>
        [Execute]
        public CM700dUserCalibrationModeEnum GetUserCalibrationMode()
        {
            TheLogger.AnalyseDebug(String.Empty);
            {
                var cmd = new USR_Command();

                // This uses the runner's default timeout, and the raw response code is validated
                // with no label.
                this._serialCommandRunner.Execute(cmd);

                this.CommandResponseValidate(
                    (cmd.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));

                // User calibration mode counts as on only when USR reports On.
                this.UserCalibrationModeUpdate(cmd.Recv_UserCalibrationStatus.Value == USR_UserCalibrationStatusEnum.On);

                // The device enum value is cast directly, so this relies on
                // USR_UserCalibrationStatusEnum and CM700dUserCalibrationModeEnum having the same
                // numeric values.
                return (CM700dUserCalibrationModeEnum)cmd.Recv_UserCalibrationStatus.Value;
            }
        }

        [Execute]
        public void SetMeasurementCondition(
                CM700dMeasurementAreaEnum measuermentArea,
                CM700dMeasurementModeEnum measurementMode,
                int waitingTime,
                int autoAverageTimes,
                int manualAverageTimes)
        {
            TheLogger.AnalyseDebug(String.Empty);
            {
                // This overload takes the values directly and differs from the abstract overload
                // that takes an IMeasurementCondition. Dispose uses this one.
                this.SetMeasurementConditionMain(measuermentArea, measurementMode, waitingTime, autoAverageTimes, manualAverageTimes);
            }
        }

        /// <summary>
        /// Because it is permitted in remote mode, this can run while trigger measurement mode is
        /// active.
        /// </summary>
        [Execute(PermissionInRemoteMode = Atrributes.ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void ReadMeasurementConditionFromSensor()
        {
            TheLogger.AnalyseDebug(String.Empty);
            var cmdCPR = new CPR_Command();
            this._serialCommandRunner.Execute(cmdCPR);

            this.CommandResponseValidate(
                (cmdCPR.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));

            // Area goes through ConvertToCM700dMeasurementArea, while mode is a direct enum cast
            // of the received value.
            this.MeasurementArea = this.ConvertToCM700dMeasurementArea(cmdCPR.Recv_MeasCondArea.Value);
            this.MeasurementMode = (CM700dMeasurementModeEnum)cmdCPR.Recv_MeasCondMode.Value;
            this.WaitingTime = cmdCPR.Recv_WaitingTime.Value;
            this.AutoAverageTimes = cmdCPR.Recv_AutoAverage.Value;
            this.ManualAverageTimes = cmdCPR.Recv_ManualAverageCount.Value;
        }

        /// <summary>
        /// Execute "MES","MDR" command of CM-700d
        /// </summary>
        /// <returns>MeasuredData</returns>
        [Execute]
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            {
                #region 測定を開始
                // MES Start is validated before any readout. WaitUntilCommandAvailable then holds
                // the MDR reads until the device accepts commands again.
                var cmdMES = new MES_Command();
                cmdMES.Send_MeasurementControl.Value = MES_MeasurementControlEnum.Start;
                this._serialCommandRunner.Execute(cmdMES);

                this.CommandResponseValidate(
                    (cmdMES.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
                #endregion

                #region wait until command availible
                WaitUntilCommandAvailable();
                #endregion

                #region 測定値取得
                var commandsMDR = new List<ISerialCommand>();
                // One MDR read is run and validated per entry from GetMeasCondModeList, and each
                // result is kept in order for BuildMeasuredData.
                foreach (var item in GetMeasCondModeList())
                {
                    var cmdMDR = new MDR_Command();
                    cmdMDR.Send_MeasCondMode.Value = item;
                    this._serialCommandRunner.Execute(cmdMDR);

                    this.CommandResponseValidate(
                    (cmdMDR.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
                    commandsMDR.Add(cmdMDR);
                }

                // The readings are combined with the current info, status, warnings and
                // MeasurementArea.
                var measuredData = this.BuildMeasuredData(commandsMDR, this._info, this._status, this._warnings, this.MeasurementArea);

                return measuredData;
                #endregion
            }
        }

        /// <summary>
        /// Execute "SWS" command of CM-700d
        /// </summary>
        [Execute]
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError)
        {
            {
                // The flag is set before SWS is sent. If a sensor exception occurs, it is cleared
                // and the exception rethrown, so no callbacks or task are set up.
                this._status.IsRemoteTriggerMode = true;
                try

                {

                    ExecuteSWS(SWS_RemoteStatusEnum.ON);

                    // Trigger data already pending on the device is read and not passed to any
                    // callback, and SWS ON is then sent again.
                    if (IsTriggerDataExist())
                    {
                        GetRemoteMeasuredData();

                        ExecuteSWS(SWS_RemoteStatusEnum.ON);
                    }
                }
                catch (Libs.Sensor.Exceptions.WelrevelSensorException)
                {
                    _status.IsRemoteTriggerMode = false;
                    throw;
                }
                // Callbacks are stored before the task starts, so RemoteThread can see them.
                this._onRemoteMeasured = onMeasured;
                this._onRemoteMeasuredError = onMeasuredError;

                // The task is created with the token, so it will not run if cancellation happens
                // before Start.
                this._remoteCts = new CancellationTokenSource();
                this._taskRemote = new Task(this.RemoteThread, this._remoteCts.Token);
                this._taskRemote.Start();
            }
        }

        /// <summary>
        /// Execute "SWS" command of CM-700d
        /// </summary>
        [Execute(PermissionInRemoteMode = Atrributes.ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void EndSensorTriggerMeasurementMode()
        {
            {
                // StartSensorTriggerMeasurementMode must have run first, because _remoteCts and
                // _taskRemote are set there. Wait blocks until RemoteThread returns, and the using
                // block disposes the source afterwards.
                using (var cts = this._remoteCts)
                {
                    this._remoteCts.Cancel();
                    this._taskRemote.Wait();
                }

                // Remote status is turned off only after the background task has ended.
                this.ExecuteSWS(SWS_RemoteStatusEnum.OFF);

                // Trigger data still pending is delivered through _onRemoteMeasured before the
                // callbacks are cleared.
                if (this.IsTriggerDataExist())
                {
                    var data = this.GetRemoteMeasuredData();
                    this._onRemoteMeasured(data);
                }

                this._onRemoteMeasured = null;
                this._onRemoteMeasuredError = null;

                this._status.IsRemoteTriggerMode = false;
            }
        }

        /// <summary>
        /// Execute "DRA" command of CM-7000d
        /// </summary>
        /// <param name="envNumber"></param>
        [Execute]
        public CM700dEnvironmentConditionData GetEnvironmentCondition(
            EnvironmentCondition_KeyNumberEnum envNumber)
        {
            // The result of the shared lookup is cast to the CM-700d data type.
            return (CM700dEnvironmentConditionData)GetEnvironmentConditionMain(envNumber);
        }

        /// <summary>
        /// The out list is always a new list. The return value equals the number of keys in
        /// _environmentConditionAllKeyNumberList, so an empty key list gives 0.
        /// </summary>
        [Execute]
        public Int32 GetEnvironmentConditionCondAll( out List<CM700dEnvironmentConditionData> envCondDataList)
        {
            //### Create return list
            envCondDataList = new List<CM700dEnvironmentConditionData>();

            CM700dEnvironmentConditionData envCondData;
            //### Get Object for each number
            foreach (var envNumber in this._environmentConditionAllKeyNumberList)
            {
                // Keys are read one at a time in list order, so the results keep that order.
                envCondData = GetEnvironmentConditionMain(envNumber);

                //### Add object to ReturnList
                envCondDataList.Add(envCondData);
            }

            //### Get list.count
            return envCondDataList.Count;
        }
        /// <summary>
        /// Execute "DRS" command of CM-7000d
        /// </summary>
        [Execute]
        public void SetEnvironmentCondition(CM700dEnvironmentConditionData updateEcData)
        {
            SetEnvironmentConditionMain(updateEcData);
        }

        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            // This always throws; target lookup here goes through ReadTarget instead.
            throw new InvalidOperationException();
        }

        [Execute]
        public Target ReadTarget(TargetInfo info)
        {
            return this.ReadTargetMain(info);
        }

    }
}
