/*
 * Ends the remote trigger mode, polls the sensor for triggered measurements, and writes targets,
 * job headers, job images and job steps to the device through _sdk, also reading job headers and
 * images back. Nearly every SDK result code goes straight to SetWarningStatus. Target writes and
 * updates follow one sequence: ClearTargetInfo (plus LoadTargetInfo for an update), then property,
 * data, colour, tolerance and parametric calls, then SaveTargetInfo with the target number. The
 * calls in between take no target number, so they act on whatever target is currently staged. The
 * polling loop and EndSensorTriggerMeasurementMode share _remoteCts, _taskRemote and the two
 * remote callbacks.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static DradeVio.Welrevel.Libs.Sensor.Cmmisdk.CmmisdkAdaptor;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public abstract partial class AbstractCM17dSeries : BindableBase, ISensor, IDisposable, ISensorWavelengthCorrection, ISensorInspection
    {
        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void EndSensorTriggerMeasurementMode()
        {
            ResultCodeEnum result;
            try
            {
                // A second call skips the cancel and the wait, because the source is already
                // cancelled, but it still runs the SDK reset below.
                if (!_remoteCts.IsCancellationRequested)
                {
                    _remoteCts.Cancel();
                    // Waits only while the task reports Running; in any other status the method
                    // goes on without blocking.
                    if (_taskRemote.Status == TaskStatus.Running)
                    {
                        _taskRemote.Wait();
                    }
                }
            }
            catch (OperationCanceledException ex)
            {
                TheLogger.Error(ex.Message, nameof(EndSensorTriggerMeasurementMode));
                TheLogger.Error(ex.StackTrace, nameof(EndSensorTriggerMeasurementMode));
                throw;
            }
            catch (AggregateException ex)
            {
                foreach (Exception ex2 in ex.InnerExceptions)
                {
                    TheLogger.Error(ex2.Message, nameof(EndSensorTriggerMeasurementMode));
                }
                throw;
            }
            result = _sdk.SetTriggerModeOFF();
            SetWarningStatus(result);
            // Restores the auto average count saved before remote mode, with a floor of 1. For
            // example, a saved 0 or -1 becomes 1, and a saved 5 stays 5.
            result = _sdk.SetAutoAverageTimes((_autoAverageTimesSensorBefore < 1) ? 1 : _autoAverageTimesSensorBefore);
            SetWarningStatus(result);
            // Both callbacks are cleared only after the loop has stopped, so the loop never sees
            // them go null partway through.
            _onRemoteMeasured = null;
            _onRemoteMeasuredError = null;
            _status.IsRemoteTriggerMode = false;
        }

        /// <summary>
        /// Polls the sensor every 250 ms until remoteToken is cancelled, and sends each triggered
        /// measurement to _onRemoteMeasured. It is async void, so callers cannot await it; its
        /// errors are either logged here or passed to _onRemoteMeasuredError.
        /// </summary>
        private async void RemoteMeasureTask(CancellationToken remoteToken)
        {
            try
            {
                // This check sits inside the try, but neither catch below handles
                // NotSupportedException.
                if (_onRemoteMeasured == null)
                {
                    throw new NotSupportedException("onRemoteMeasure == null");
                }
                do
                {
                    // Checked before the delay as well, so a cancel issued between iterations ends
                    // the loop without another 250 ms wait.
                    remoteToken.ThrowIfCancellationRequested();
                    await TaskUtils.DelayAsync(TimeSpan.FromMilliseconds(250.0), remoteToken);
                    MeasuredData tempMeasuredData;
                    ResultCodeEnum resultCode = _sdk.IsTriggerData(out var isTriggerData);
                    // In a do-while, continue jumps to the cancellation condition, so an idle poll
                    // loops back to the delay. The result code is passed to SetWarningStatus only
                    // when trigger data is present.
                    if (isTriggerData == _CMMISDK_OnOff.OFF)
                    {
                        continue;
                    }
                    SetWarningStatus(resultCode);
                    tempMeasuredData = GetMeasuredData(true);
                    // The callback runs on a pool task under the same token, and
                    // TaskUtils.RunSynchronous is given that task before the next poll.
                    TaskUtils.RunSynchronous(Task.Run(delegate
                    {
                        _onRemoteMeasured(tempMeasuredData);
                    }, remoteToken));
                }
                while (remoteToken.IsCancellationRequested == false);
            }
            catch (OperationCanceledException ex)
            {
                TheLogger.Error(ex.Message, "RemoteMeasureTask");
                TheLogger.Error(ex.StackTrace, "RemoteMeasureTask");
                return;
            }
            catch (AggregateException ex)
            {
                // Every branch in this body returns, breaks or throws, so only the first inner
                // exception is ever examined and logged.
                foreach (Exception ex2 in ex.InnerExceptions)
                {
                    TheLogger.Error(ex2.Message, "RemoteMeasureTask");
                    // A runtime error goes to the error callback, if one is registered, and is not
                    // rethrown.
                    if (ex2 is WelrevelRuntimeException ex3 && _onRemoteMeasuredError != null)
                    {
                        _onRemoteMeasuredError(ex3);
                        return;
                    }
                    // Breaks, which rethrows the whole AggregateException below, when the inner
                    // exception is not a cancellation or is a cancellation of remoteToken itself.
                    // A cancellation from any other token is thrown on its own.
                    if (!(ex2 is OperationCanceledException ex4) || !(ex4.CancellationToken != remoteToken))
                    {
                        break;
                    }
                    throw ex4;
                }
                throw;
            }
        }

        public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void UserCalibration()
        {
            try
            {
                ResultCodeEnum resultCode = _sdk.UserCalibration(out var dateTime);
                // The time is stored before SetWarningStatus sees the result code.
                _status.LastUserCalibration = dateTime;
                SetWarningStatus(resultCode);
                GetCalibrationStatus();
            }
            catch (CalibrationUnexecutedSensorException ex)
            {
                // The status is refreshed before the exception is rethrown, so it matches the
                // device even when calibration fails. The message, message id and error code carry
                // over unchanged.
                GetCalibrationStatus();
                throw new WhiteCalibrationUnexecutedSensorException(ex.Message, ex.MessageId, ex.ErrorCode);
            }
            catch (CalibrationIncorrectProcedureSensorException ex2)
            {
                GetCalibrationStatus();
                throw new WhiteCalibrationIncorrectProcedureSensorException(ex2.Message, ex2.MessageId, ex2.ErrorCode);
            }
            catch (WelrevelSensorException)
            {
                // Any other sensor exception passes through with its type intact; it is not
                // remapped.
                throw;
            }
        }

        public int ReadCalibrationInterval()
        {
            throw new NotSupportedException();
        }

        public void WriteCalibrationInterval(int interval)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public virtual void WriteJobHeader(in JobInfo jobInfo)
        {
            ConvertToCMMISDK_JobInfo(in jobInfo, out var outStep);
            ResultCodeEnum result = _sdk.SetJobInfo(jobInfo.JobNum, outStep);
            SetWarningStatus(result);
            CMMISDK_Uuid value = new CMMISDK_Uuid
            {
                uuid = jobInfo.JobId
            };
            result = _sdk.SetJobId(jobInfo.JobNum, value);
            SetWarningStatus(result);
        }

        [Execute]
        public virtual void WriteJobImage(int jobNum, in JobImage image)
        {
            ConvertToCMMISDK_JobImage(in image, out var outStep);
            // The converted image is passed by ref, as SetJobImage requires, and is stored under
            // image.ImageNum within job jobNum.
            ResultCodeEnum result = _sdk.SetJobImage(jobNum, image.ImageNum, ref outStep);
            SetWarningStatus(result);
        }

        [Execute]
        public virtual void WriteJobStep(int jobNum, in IJobStep step)
        {
            // Chooses the SDK call from the step's runtime type. An IJobStep that is neither an
            // operation nor a result is not written, and no error is raised.
            if (step is JobStepOperation stepOperation)
            {
                ConvertToCMMISDK_JobStepOperation(in stepOperation, out var outStep);
                ResultCodeEnum result = _sdk.SetJobStepForOperation(jobNum, stepOperation.StepNum, outStep);
                SetWarningStatus(result);
            }
            else if (step is JobStepResult stepResult)
            {
                ConvertToCMMISDK_JobStepResult(in stepResult, out var outStep2);
                ResultCodeEnum result = _sdk.SetJobStepForResult(jobNum, stepResult.StepNum, outStep2);
                SetWarningStatus(result);
            }
        }

        [Execute]
        public void WriteTarget(Target target, int targetNumber, int[] groupList)
        {
            // When targetNumber is -1, this resolves to the lowest unused number. For example,
            // saved targets 1, 2 and 4 give 3.
            int resolvedTargetNumber = GetTargetNumber(targetNumber);
            // An automatically chosen number can exceed the device limit when every slot is taken.
            // In that case the write is refused as an invalid target number, as WriteTargetForJob does.
            if (resolvedTargetNumber > Status.MaximumTargetCount)
            {
                throw new InvalidParameterSensorException(Resources.SensorError, Resources.InvalidTargetNumber, Resources.InvalidTargetNumberFor17d);
            }
            WriteTargetMain(target, resolvedTargetNumber, groupList);
        }

        public void WriteTargetLegacy(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList)
        {
            // Refuses the update when IsDupulicateTargetUuidMain reports a conflict for this
            // number and UUID, and throws the exception that call built.
            if (IsDupulicateTargetUuidMain(targetNumber, measuredDataUUID, out var isDupulicateTargetUuidException))
            {
                throw isDupulicateTargetUuidException;
            }
            UpdateTargetMain(targetNumber, name, bankToleranceCollection, groupList);
        }

        /// <summary>
        /// Builds a complete target from the Target model and stores it under targetNumber,
        /// replacing whatever the device held in that slot.
        /// </summary>
        private void WriteTargetMain(Target target, int targetNumber, int[] groupList)
        {
            // The device's function capability is queried once and cached in
            // _capabilityOfFunction. Later writes reuse the cached value for the builder.
            if (!_capabilityOfFunction.HasValue)
            {
                CMMISDK_Capability functionalTem = default;
                ResultCodeEnum result = _sdk.GetCapabilityOfFunction(out functionalTem);
                SetWarningStatus(result);
                _capabilityOfFunction = functionalTem;
            }
            CmmisdkDataBuilder cmmisdkDataBuilder = new CmmisdkDataBuilder().CapabilityOfFunction(_capabilityOfFunction.Value).Target(target);
            if (groupList != null)
            {
                cmmisdkDataBuilder.GroupList(groupList);
            }
            // Clears the staged target, so nothing from an earlier load or write leaks into this
            // one.
            SetWarningStatus(_sdk.ClearTargetInfo());
            CMMISDK_TargetPropertyAll targetPropertyAll = cmmisdkDataBuilder.BuildTargetPropertyAll();
            // On models with a fixed UV setting, the measurement UV value chosen by the builder is
            // replaced. The replacement depends on whether the target carries spectrum data.
            if (HasFixedMeasUv())
            {
                targetPropertyAll.meas_uv = (int)GetFixedMeasUv(target.Data.HasSpectrumData());
            }
            // Passes the specular component built above back into the builder, so the data, colour
            // and tolerance sets built later use the same setting.
            cmmisdkDataBuilder.SpecularComponent((_CMMISDK_SpecularComponent)targetPropertyAll.meas_scie);
            // When the target's UUID already exists on the device, the properties are rebuilt with
            // an automatically numbered UUID rather than rejected. This replaces targetPropertyAll
            // in full.
            if (IsDupulicateTargetUuidMain(targetNumber, target.Data.UUID, out var _))
            {
                targetPropertyAll = cmmisdkDataBuilder.BuildTargetPropertyAllWithAutomaticNumberingUuid();
            }
            SetWarningStatus(_sdk.SetTargetPropertyAll(targetPropertyAll));
            // One SetTargetData call is made for each data set the builder produces for the
            // device's wavelength pattern.
            foreach (CmmisdkDataBuilder.TargetData targetData in cmmisdkDataBuilder.BuildTargetData(GetWaveLengthPattern()))
            {
                SetWarningStatus(_sdk.SetTargetData(targetData.DataType, targetData.Data));
            }
            int colorDataCount = 0;
            List<SensorUserIlluminantInfo> userIlluminantInfos = new List<SensorUserIlluminantInfo>();
            // With no user-illuminant document data, an empty list is passed, so the builder gets
            // no user illuminant definitions.
            if (_userIlluminantInfoDocumentData != null)
            {
                userIlluminantInfos = _userIlluminantInfoDocumentData;
            }
            foreach (CmmisdkDataBuilder.TargetDataColor colorData in cmmisdkDataBuilder.BuildTargetDataColor(userIlluminantInfos, _availableIlluminants, null))
            {
                // Only colour entries whose ObsIll is 0 or 1 are sent; the builder's other entries
                // are skipped.
                if (colorData.ObsIll <= 1)
                {
                    SetWarningStatus(_sdk.SetTargetDataColor(colorData.DataType, colorData.ObsIll, colorData.ColorCond, colorData.Data));
                    colorDataCount++;
                }
            }
            // Registers each observer/illuminant pair with the builder before tolerances are
            // built. USER1 to USER3 also carry the GUID of the matching user illuminant from the
            // document data.
            foreach (SensorObserverIlluminant observerIlluminant in ReadObservationIlluminantsMain())
            {
                string userIlluminantGuid = null;
                if (observerIlluminant.Illuminant == SensorIlluminantEnum.USER1 || observerIlluminant.Illuminant == SensorIlluminantEnum.USER2 || observerIlluminant.Illuminant == SensorIlluminantEnum.USER3)
                {
                    userIlluminantGuid = _userIlluminantInfoDocumentData.Where((SensorUserIlluminantInfo x) => x.IlluminantNo == observerIlluminant.Illuminant).FirstOrDefault().GUID;
                }
                cmmisdkDataBuilder.ObserverIlluminant(observerIlluminant, userIlluminantGuid);
            }
            List<_CMMISDK_ToleranceId> toleranceIds = new List<_CMMISDK_ToleranceId>();
            foreach (CmmisdkDataBuilder.TargetTolerance tolerance in cmmisdkDataBuilder.BuildTargetTolerances())
            {
                // Tolerances with ObsIll -1 are neither written nor added to the selected list.
                if (tolerance.ObsIll != -1)
                {
                    SetWarningStatus(_sdk.SetToleranceForTarget(tolerance.ToleranceType, tolerance.ObsIll, tolerance.ToleranceId, tolerance.ToleranceData));
                    toleranceIds.Add(tolerance.ToleranceId);
                }
            }
            CMMISDK_ToleranceList toleranceList = default(CMMISDK_ToleranceList);
            // The selected-tolerance list has 14 fixed slots. Duplicate ids collapse, any past 14
            // are dropped, and unused slots stay 0. For example, ids 3, 3, 5 give {3, 5, 0, …}.
            toleranceList.selected = new int[14];
            int[] distinctToleranceIds = toleranceIds.Distinct().Cast<int>().ToArray();
            int selectedCount = ((distinctToleranceIds.Length <= toleranceList.selected.Length) ? distinctToleranceIds.Length : toleranceList.selected.Length);
            Array.Copy(distinctToleranceIds, toleranceList.selected, selectedCount);
            SetWarningStatus(_sdk.SetSelectedToleranceForTarget(toleranceList));
            foreach (CmmisdkDataBuilder.TargetToleranceParametricCoefficient coefficient in cmmisdkDataBuilder.BuildTargetParametricCoefficients())
            {
                SetWarningStatus(_sdk.SetParametricForTarget(coefficient.ToleranceType, coefficient.ParametricId, coefficient.ParametricCoef));
            }
            // Nothing is stored under targetNumber until this call; all the earlier Set calls only
            // fill the staged target.
            SetWarningStatus(_sdk.SaveTargetInfo(targetNumber));
            // The cached dictionary is dropped after every completed write, so it is not reused
            // with the old target contents.
            _existsUserIlluminantInTargetDataColorDic = null;
        }

        /// <summary>
        /// Loads the stored target, changes only what the arguments supply and saves it back under
        /// the same number. A null name, group list or tolerance collection keeps the stored value.
        /// </summary>
        private void UpdateTargetMain(int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList)
        {
            CmmisdkDataBuilder cmmisdkDataBuilder = new CmmisdkDataBuilder();
            if (bankToleranceCollection != null)
            {
                cmmisdkDataBuilder.BankToleranceCollection(bankToleranceCollection);
            }
            if (groupList != null)
            {
                cmmisdkDataBuilder.GroupList(groupList);
            }
            SetWarningStatus(_sdk.ClearTargetInfo());
            // Loading after the clear puts the device's stored copy in the staging area, so the
            // property read below gets the current values.
            SetWarningStatus(_sdk.LoadTargetInfo(targetNumber));
            CMMISDK_TargetPropertyAll data = default;
            ResultCodeEnum result = _sdk.GetTargetPropertyAll(out data);
            SetWarningStatus(result);
            // These flags are rebuilt from the stored measurement settings, so the tolerances
            // built below match how the target was measured.
            cmmisdkDataBuilder.IsOpacity(data.meas_mode == 3);
            cmmisdkDataBuilder.IsUvSettings(data.meas_uv == 7);
            cmmisdkDataBuilder.SpecularComponent((_CMMISDK_SpecularComponent)data.meas_scie);
            if (name != null)
            {
                data.name = cmmisdkDataBuilder.BuildDataNameArray(name);
            }
            if (groupList != null)
            {
                data.group_list = groupList;
            }
            if (bankToleranceCollection != null)
            {
                data.warning_level = cmmisdkDataBuilder.BuildWarningLevel();
            }
            result = _sdk.SetTargetPropertyAll(data);
            SetWarningStatus(result);
            List<_CMMISDK_ToleranceId> toleranceIds = new List<_CMMISDK_ToleranceId>();
            if (bankToleranceCollection != null)
            {
                foreach (SensorObserverIlluminant observerIlluminant in ReadObservationIlluminantsMain())
                {
                    string userIlluminantGuid = null;
                    if (observerIlluminant.Illuminant == SensorIlluminantEnum.USER1 || observerIlluminant.Illuminant == SensorIlluminantEnum.USER2 || observerIlluminant.Illuminant == SensorIlluminantEnum.USER3)
                    {
                        userIlluminantGuid = _userIlluminantInfoDocumentData.Where((SensorUserIlluminantInfo x) => x.IlluminantNo == observerIlluminant.Illuminant).FirstOrDefault().GUID;
                    }
                    cmmisdkDataBuilder.ObserverIlluminant(observerIlluminant, userIlluminantGuid);
                }
                cmmisdkDataBuilder.BankToleranceCollection(bankToleranceCollection);
                // Unlike WriteTargetMain, every tolerance the builder yields is written here, with
                // no ObsIll filter.
                foreach (CmmisdkDataBuilder.TargetTolerance tolerance in cmmisdkDataBuilder.BuildTargetTolerances())
                {
                    result = _sdk.SetToleranceForTarget(tolerance.ToleranceType, tolerance.ObsIll, tolerance.ToleranceId, tolerance.ToleranceData);
                    SetWarningStatus(result);
                    toleranceIds.Add(tolerance.ToleranceId);
                }
            }
            // When bankToleranceCollection is null the selected tolerance list is not written, so
            // the stored list stays in place.
            CMMISDK_ToleranceList toleranceList = default(CMMISDK_ToleranceList);
            toleranceList.selected = new int[14];
            int[] distinctToleranceIds = toleranceIds.Distinct().Cast<int>().ToArray();
            int selectedCount = ((distinctToleranceIds.Length <= toleranceList.selected.Length) ? distinctToleranceIds.Length : toleranceList.selected.Length);
            Array.Copy(distinctToleranceIds, toleranceList.selected, selectedCount);
            if (bankToleranceCollection != null)
            {
                result = _sdk.SetSelectedToleranceForTarget(toleranceList);
                SetWarningStatus(result);
            }
            foreach (CmmisdkDataBuilder.TargetToleranceParametricCoefficient coefficient in cmmisdkDataBuilder.BuildTargetParametricCoefficients())
            {
                result = _sdk.SetParametricForTarget(coefficient.ToleranceType, coefficient.ParametricId, coefficient.ParametricCoef);
                SetWarningStatus(result);
            }
            result = _sdk.SaveTargetInfo(targetNumber);
            SetWarningStatus(result);
        }

        /// <summary>
        /// Reads a job's header: its name (every zero byte removed, then ASCII-decoded), its loop
        /// flag (step_loop equal to 1), its step count and its id. A NoDataSensorException at any
        /// point, including the id read after the header was parsed, gives an empty job with no
        /// steps instead.
        /// </summary>
        private void GetJobInfoHeader(int jobNum, out JobInfo jobInfo, out int stepCount)
        {
            CMMISDK_JobInfo outStep = default;
            CMMISDK_Uuid jobId = default;
            try
            {
                ResultCodeEnum result = _sdk.GetJobInfo(jobNum, out outStep);
                SetWarningStatus(result);
                bool stepLoop = outStep.step_loop == 1;
                jobInfo = new JobInfo(jobNum, Encoding.ASCII.GetString(outStep.name.Where((byte x) => x != 0).ToArray()), stepLoop);
                stepCount = outStep.step_count;
                result = _sdk.GetJobId(jobNum, out jobId);
                SetWarningStatus(result);
                jobInfo.SetJobId(ref jobId.uuid);
            }
            catch (NoDataSensorException)
            {
                jobInfo = new JobInfo(jobNum, string.Empty, loop: false);
                stepCount = 0;
            }
        }

        /// <summary>
        /// Scans every device image slot of the job. Non-empty images are appended to
        /// jobInfo.ImageList, and imageNumberPairs maps each device slot to that image's list
        /// index.
        /// </summary>
        private void GetJobImageList(int jobNum, ref JobInfo jobInfo, out Dictionary<int, int> imageNumberPairs)
        {
            imageNumberPairs = new Dictionary<int, int>();
            CMMISDK_JobImage jobImage = default;
            for (int i = 0; i < JOB_IMAGE_MAX_COUNT; i++)
            {
                try
                {
                    ResultCodeEnum result = _sdk.GetJobImage(jobNum, i, out jobImage);
                    SetWarningStatus(result);
                    if (!IsEmptyJobImage(jobImage))
                    {
                        ConvertJobImageToBitmap(jobImage, out var outImage);
                        // Images are renumbered densely from the list's current count. For
                        // example, slots 0 (empty), 1 and 2 give list indexes 0 and 1 when the
                        // list starts empty.
                        int count = jobInfo.ImageList.Count;
                        jobInfo.ImageList.Add(new JobImage(count, Encoding.ASCII.GetString(jobImage.name.Where((byte x) => x != 0).ToArray()), outImage));
                        imageNumberPairs.Add(i, count);
                    }
                    else
                    {
                        // Empty slots map to JOB_IMAGE_MAX_COUNT, which no real list index
                        // reaches. A slot that raises NoDataSensorException gets no entry at all.
                        imageNumberPairs.Add(i, JOB_IMAGE_MAX_COUNT);
                    }
                }
                catch (NoDataSensorException)
                {
                }
            }
        }

        /// <summary>
        /// An image counts as empty only when its name, with zero bytes removed, is empty and every
        /// pixel in its width by height area is 0.
        /// </summary>
        private bool IsEmptyJobImage(CMMISDK_JobImage jobImage)
        {
            bool result = true;
            if (!string.IsNullOrEmpty(Encoding.ASCII.GetString(jobImage.name.Where((byte x) => x != 0).ToArray())))
            {
                result = false;
            }
            else
            {
                for (int i = 0; i < jobImage.height; i++)
                {
                    int rowStart = i * jobImage.width;
                    for (int j = 0; j < jobImage.width; j++)
                    {
                        if (jobImage.data[rowStart + j] != 0)
                        {
                            result = false;
                            // This break leaves only the row loop; later rows are still scanned,
                            // but result stays false.
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// An explicit number is returned unchanged. For -1, the saved numbers other than 0 are
        /// sorted, and the first gap counting up from 1 is returned; saved 1, 2, 3 give 4.
        /// </summary>
        private int GetTargetNumber(int targetNumber)
        {
            if (targetNumber != -1)
            {
                return targetNumber;
            }
            CMMISDK_SavedTargetList data = default;
            ResultCodeEnum result = _sdk.GetSavedTargetList(out data);
            SetWarningStatus(result);
            int freeNumber = 1;
            foreach (int savedNumber in data.list.Where((int x) => x != 0).OrderBy((int x) => x))
            {
                if (savedNumber != freeNumber)
                {
                    break;
                }
                freeNumber++;
            }
            return freeNumber;
        }

        /// <summary>
        /// Copies the packed pixel data row by row into a new bitmap. Red and green are masked and
        /// shifted out of each value, and blue is masked only.
        /// </summary>
        private void ConvertJobImageToBitmap(CMMISDK_JobImage jobImage, out Bitmap outImage)
        {
            outImage = new Bitmap(jobImage.width, jobImage.height);
            int packedPixel;
            // The bitmap is locked as 24bpp RGB, so three bytes are written per pixel in B, G, R
            // order.
            BitmapData bitmapData = outImage.LockBits(new Rectangle(0, 0, outImage.Width, outImage.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                IntPtr scan = bitmapData.Scan0;
                for (int i = 0; i < jobImage.height; i++)
                {
                    int sourceRowStart = i * jobImage.width;
                    // Bitmap rows start at multiples of Stride, which can include padding, while
                    // the source rows are packed at width.
                    int bitmapRowStart = bitmapData.Stride * i;
                    for (int j = 0; j < jobImage.width; j++)
                    {
                        packedPixel = jobImage.data[sourceRowStart + j];
                        Color color = Color.FromArgb((packedPixel & MASK_RED) >> SHIFT_DIGIT_NUM_RED, (packedPixel & MASK_GREEN) >> SHIFT_DIGIT_NUM_GREEN, packedPixel & MASK_BLUE);
                        int pixelOffset = j * IMAGE_ADDRESS_POSITION_ADJUSTMENT + bitmapRowStart;
                        Marshal.WriteByte(scan, pixelOffset, color.B);
                        Marshal.WriteByte(scan, pixelOffset + 1, color.G);
                        Marshal.WriteByte(scan, pixelOffset + 2, color.R);
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the bitmap even if a pixel write throws.
                outImage.UnlockBits(bitmapData);
            }
        }
    }
}
