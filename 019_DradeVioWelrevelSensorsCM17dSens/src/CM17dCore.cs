/*
 * Creates and drives a CM-17d instrument connection through the CMMISDK adaptor, either on a real
 * COM port or as a demo instance with the SDK's offline mode switched on. Static members answer
 * fixed capability questions, such as backings, specular components, view finder and custom
 * indexes, without a live device. Instance overrides plug into AbstractCM17dSeries. They read and
 * set measurement conditions through base-class state (MeasurementArea, SpecularComponent,
 * MeasurementMode, IsOutputMinus), translate CM17dMeasurementCondition to and from the SDK job
 * step structs, and correct the measurement-area property in measured spectral data. Both
 * factories set the adaptor's offline mode before constructing the core.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Prism.Logging;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    ///     CM-17d シリーズとのコネクションを司ります。
    /// </summary>
    public class CM17dCore : AbstractCM17dSeries, ISensorViewFinder
    {
		/// <summary>
		/// Tolerance channels this device accepts; GetUsableToleranceIds yields these three in this
		/// order (L, A, B).
		/// </summary>
		private readonly IEnumerable<_CMMISDK_ToleranceId> _usableToleranceIds_V1_0 = new[]
			{
				_CMMISDK_ToleranceId.TOLERANCE_ID_L,
				_CMMISDK_ToleranceId.TOLERANCE_ID_A,
				_CMMISDK_ToleranceId.TOLERANCE_ID_B
			};


        /// <summary>
        /// Custom index set returned by GetSensorCustomIndexes. It is one static list shared by
        /// every caller and returned as is, so a caller that adds or removes entries changes the
        /// result for all later calls in the process.
        /// </summary>
        private static readonly List<SensorCustomIndexEnum> _sensorCustomIndexes_V1_0 = new List<SensorCustomIndexEnum>()
        {
            SensorCustomIndexEnum.NONE, SensorCustomIndexEnum.L,
               SensorCustomIndexEnum.A, SensorCustomIndexEnum.B, SensorCustomIndexEnum.C,
               SensorCustomIndexEnum.H, SensorCustomIndexEnum.HL, SensorCustomIndexEnum.HA,
               SensorCustomIndexEnum.HB,
               SensorCustomIndexEnum.X, SensorCustomIndexEnum.Y,
               SensorCustomIndexEnum.Z, SensorCustomIndexEnum.SX, SensorCustomIndexEnum.SY,
               SensorCustomIndexEnum.MH, SensorCustomIndexEnum.MV, SensorCustomIndexEnum.MC,
               SensorCustomIndexEnum.WI_E, SensorCustomIndexEnum.WI_C, SensorCustomIndexEnum.TINT_C,
               SensorCustomIndexEnum.YI_E, SensorCustomIndexEnum.YI_D, SensorCustomIndexEnum.B_ISO,
               SensorCustomIndexEnum.USER_E1,
               SensorCustomIndexEnum.USER_C1, SensorCustomIndexEnum.USER_E2, SensorCustomIndexEnum.USER_C2,
               SensorCustomIndexEnum.USER_E3, SensorCustomIndexEnum.USER_C3, SensorCustomIndexEnum.GLOSS8,
               SensorCustomIndexEnum.BLACKNESS,
               SensorCustomIndexEnum.JETNESS, SensorCustomIndexEnum.BLACKNESS_HUE,
               (SensorCustomIndexEnum) (-1), (SensorCustomIndexEnum) (-2), (SensorCustomIndexEnum) (-3),
               (SensorCustomIndexEnum) (-4), (SensorCustomIndexEnum) (-5), (SensorCustomIndexEnum) (-6),
               (SensorCustomIndexEnum) (-7), (SensorCustomIndexEnum) (-8), (SensorCustomIndexEnum) (-9),
               (SensorCustomIndexEnum) (-10), (SensorCustomIndexEnum) (-11),
               (SensorCustomIndexEnum) (-12), (SensorCustomIndexEnum) (-13),
               (SensorCustomIndexEnum) (-14), (SensorCustomIndexEnum) (-15), (SensorCustomIndexEnum) (-16),
               (SensorCustomIndexEnum) (-17), (SensorCustomIndexEnum) (-18), (SensorCustomIndexEnum) (-19), (SensorCustomIndexEnum) (-21), (SensorCustomIndexEnum) (-22), (SensorCustomIndexEnum) (-23), (SensorCustomIndexEnum) (-24), (SensorCustomIndexEnum) (-25), (SensorCustomIndexEnum) (-26), (SensorCustomIndexEnum) (-27), (SensorCustomIndexEnum) (-28), (SensorCustomIndexEnum) (-29), (SensorCustomIndexEnum) (-30), (SensorCustomIndexEnum) (-31),  (SensorCustomIndexEnum) (-32), (SensorCustomIndexEnum) (-35), (SensorCustomIndexEnum) (-36), (SensorCustomIndexEnum) (-37), (SensorCustomIndexEnum) (-38), (SensorCustomIndexEnum) (-39), (SensorCustomIndexEnum) (-40), (SensorCustomIndexEnum) (-41), (SensorCustomIndexEnum) (-42), (SensorCustomIndexEnum) (-43), (SensorCustomIndexEnum) (-44), (SensorCustomIndexEnum) (-45), (SensorCustomIndexEnum) (-46), (SensorCustomIndexEnum) (-47)
        };


        /// <summary>
        /// Connect and ConnectDemo build the core on a port name and a sensor mode.
        /// </summary>
        protected CM17dCore(string portName, SensorMode sensorMode)
            : base(portName, sensorMode)
        {
        }

        /// <summary>
        ///     指定された COM Port で CM17dCore インスタンスを返します。
        /// 
        /// * 測定機器と接続できない場合は null が返ってきます。
        /// </summary>
        /// <param name="comPortName"></param>
        /// <returns></returns>
        public static CM17dCore Connect(string comPortName)
        {
            // Declared outside the try so the catch block can dispose whatever was built before
            // the failure.
            CM17dCore core = null;

            try
            {
                // The offline switch is a static call on CmmisdkAdaptor, not tied to this
                // instance, so it is set before construction; ConnectDemo sets it ON, and
                // whichever factory ran last decides the mode.
                CmmisdkAdaptor.SetOfflineMode(_CMMISDK_OnOff.OFF);
                core = new CM17dCore(comPortName, SensorMode.Sensor());
                // Each path either returns this connected core or throws; the method has no path
                // that returns null.
                core.Connect();
                return core;
            }
            catch (WelrevelSensorException)
            {
                // Only WelrevelSensorException triggers cleanup; any other exception propagates
                // without disposing the partly built core. The null-conditional covers a failure
                // in the constructor itself.
                core?.Dispose();

                // A bare rethrow keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        ///     CM17dCore を非 COM の指定されたデバイス情報で作成します。
        /// </summary>
        /// <param name="sensorMode"></param>
        /// <returns></returns>
        public static CM17dCore ConnectDemo(SensorMode sensorMode)
        {
            CM17dCore core = null;

            try
            {
                // Demo connections run with offline mode ON, so no COM port is opened.
                CmmisdkAdaptor.SetOfflineMode(_CMMISDK_OnOff.ON);
                // The port name is synthesized as "DEMO-" followed by the sensor mode's id map
                // version, which lets demo instances for different modes have different names.
                core = new CM17dCore("DEMO-" + sensorMode.GetIdMapVer(), sensorMode);
                core.Connect();
                return core;
            }
            catch (WelrevelSensorException)
            {
                // Same cleanup rule as Connect: only WelrevelSensorException disposes the partly
                // built core before rethrowing.
                core?.Dispose();

                throw;
            }
        }

        /// <summary>
        /// An iterator, so the field is read lazily each time the result is enumerated rather than
        /// copied once.
        /// </summary>
        protected override IEnumerable<_CMMISDK_ToleranceId> GetUsableToleranceIds()
        {
            foreach (var current in this._usableToleranceIds_V1_0)
            {
                yield return current;
            }

        }

        /// <summary>
        /// A new condition object is returned on every call; nothing is cached here.
        /// </summary>
        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new CM17dCapabilityOnDeviceCondition();
        }

        /// <summary>
        /// 対象機器がサポートしている「測定幾何条件」を取得します。
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            // No geometry options are offered, so callers get an empty sequence rather than null.
            return Enumerable.Empty<Geometry>();
        }

        /// <summary>
        /// 対象機器がサポートしている「 紫外線条件」を取得します。
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            return Enumerable.Empty<UvCondition>();
        }

        /// <summary>
        /// 対象機器がサポートしている「用紙バック」を取得します。
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            // Exactly two opacity backings, black first, then white.
            return new[] { OpacityBacking.BlackBack, OpacityBacking.WhiteBack };
        }

        /// <summary>
        /// 対象機器がサポートしている「ヘイズ用バック」を取得します。
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            // Empty, which matches HasHaze below returning false.
            return Enumerable.Empty<HazeBacking>();
        }

        /// <summary>
        ///     ヘイズの測定が可能であるか？
        /// </summary>
        /// <returns></returns>
        public static bool HasHaze()
        {
            return false;
        }

        /// <summary>
        /// 対象機器がサポートしている「正反射」を取得します。
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            // The type is fully qualified because inside this class the bare name
            // SpecularComponent resolves to the inherited instance property used elsewhere in this
            // class.
            return new[] { Libs.Core.Property.SpecularComponent.SCI, Libs.Core.Property.SpecularComponent.SCE };
        }

        /// <summary>
        /// ユーザー校正を持つかどうか。
        /// </summary>
        /// <returns></returns>
        public static bool HasUserCalibration()
        {
            return true;
        }

        /// <summary>
        /// ユーザー校正のプレートIDを持つかどうか。
        /// </summary>
        /// <returns></returns>
        public static bool HasUserCalibrationPlateID()
        {
            return true;
        }

        /// <summary>
        /// Builds the capability set with an object initializer; any SensorCapability member not
        /// listed keeps the default its type gives it.
        /// </summary>
        protected override SensorCapability DecideCapability()
        {
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                UserCalibration = true,
                RemoteMeasurement = true,
                MeasurementCondition = true,
                MeasureReflectance = true,
                ViewFinder = true,
                InnerCamera = true,
                CanOperateInTriggerMode = true,
                ReadTarget = true,
                WriteTarget = true,
                TargetGrouping = true,
                UserIlluminant = true,
                ReadSample = true,
                DeleteSample = true,
                SetUserCalibrationID = true,
                PeriodicalCalibrationSetting = true,
                WaveLengthCorrection = true,
                UserIlluminantsSetting = true,
            };
        }

        /// <summary>
        /// Bluetooth 接続が可能かどうか？
        /// </summary>
        /// <returns></returns>
        public static bool HasBlutoothConnect()
        {
            return true;
        }

        /// <summary>
        /// 測定条件を機器から取得するメソッド
        /// </summary>
        /// <returns></returns>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // Refreshes the base-class condition properties from the device first, so the object
            // built below reflects the sensor and not stale values.
            this.ReadMeasurementConditionFromSensor();

            // Its result, if any, is not used here; it runs between the read and the snapshot.
            this.GetCalibrationStatus();

            // A snapshot of four base properties at this moment; later changes to the core do not
            // flow into the returned object.
            return new CM17dMeasurementCondition(this.MeasurementArea, this.SpecularComponent, this.MeasurementMode, this.IsOutputMinus);
        }

        /// <summary>
        /// 測定条件を機器に設定するメソッド
        /// </summary>
        /// <param name="measurementCondition"></param>
        [Execute]
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // Only CM17dMeasurementCondition is accepted. Other types fail the assertion before
            // the SDK is touched; the number after the message is an identifier passed to
            // WelrevelAssert.
            var md = measurementCondition as CM17dMeasurementCondition;
            // The number after the category string is an identifier passed to WelrevelAssert
            // alongside the message.
            WelrevelAssert.Assert(md != null, "CM-17d Support only CM17dMeasurementCondition!",
                "DradeVio Sensing", 216);

            // MeasurementArea from the condition is not passed on; only mode, specular component
            // and the minus-output flag go to the device.
            this.SetMeasurementConditionMain(md.MeasurementMode, md.SpecularComponent, md.IsOutputMinus);
        }

        protected override _CMMISDK_DataType ConvertDataTypeForReadLatestDataSpec(_CMMISDK_DataType dataType)
        {
            // Identity mapping: this device reads the latest data spec with the same data type it
            // was asked for.
            return dataType;
        }

        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // The rebuilder wraps the incoming data; Build at the end returns a result whether or
            // not any property was changed.
            var rebuilder = new PropertyModifyMeasuredDataRebuilder(data,
                DataAttribute.Measured);

            if (data.HasSpectrumData())
            {
                // 分光データが存在する場合は測定条件の測定領域をチェック
                // データに格納されているものと異なっていたら修正する
                // Hali Proto1 の修正対応
                IProperty prop;
                // Only the first spectrum's MeasurementArea property is inspected; if it differs,
                // the replacement is applied to spectrum and color data together.
                if (data.Spectrums.First().Properties.TryGetValue(PropertyCode.MeasurementArea,
                    out prop))
                {
                    var measurementArea = prop as MeasurementArea;
                    // Example: data carrying one area while the core's current MeasurementArea
                    // converts to another makes the core's converted value replace the stored one;
                    // equal values leave the data untouched.
                    if (measurementArea != null &&
                        measurementArea.Value !=
                        CM17dDataPropertyCreator.ConvertMeasurementArea(this.MeasurementArea, false).Value)
                    {
                        rebuilder.SetModifyPropertyForSpectrumAndColorData(prop,
                            CM17dDataPropertyCreator.ConvertMeasurementArea(this.MeasurementArea, false));
                    }
                }
            }

            return rebuilder.Build();
        }


        /// <summary>
        /// Reports that this device has no fixed UV measurement setting.
        /// </summary>
        protected override bool HasFixedMeasUv()
        {
            return false;
        }

        /// <summary>
        /// Always throws; paired with HasFixedMeasUv returning false above.
        /// </summary>
        protected override _CMMISDK_Uv GetFixedMeasUv(bool isSpectrum)
        {
            throw new NotSupportedException();
        }

        protected override CmmisdkDataBuilder.WaveLengthPatternEnum GetWaveLengthPattern()
        {
            // Prj1 仕様は CMit_C6 におけるパターン 1 相当。
            return CmmisdkDataBuilder.WaveLengthPatternEnum.WaveLengthFrom400To700Pitch10;
        }

        protected override ISensorAnalyzer GetSensorAnalyzer()
        {
            // Returns the shared singleton analyzer, not a new instance.
            return CM17dSensorAnalyzer.Instance;
        }


        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // Delegates to the same singleton analyzer returned by GetSensorAnalyzer.
            return CM17dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        public override void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition, out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            // Default job condition: MAV area, SCI, COLOR_ONLY mode and no minus output.
            defaultMeasurementCondition = new CM17dMeasurementCondition(CM17dConst.CM17dMeasurementAreaEnum.MAV,
                CM17dConst.CM17dSpecularComponentEnum.SCI, CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, false);

            // Primary default is 10 degree observer under D50; the secondary below keeps the 10
            // degree observer with illuminant A.
            defaultPrimaryObserverIlluminantCondition = new SensorObserverIlluminant(ObservationCondition.Primary, SensorObserverEnum.Deg10,
                SensorIlluminantEnum.D50);

            defaultSecondaryObserverIlluminantCondition = new SensorObserverIlluminant(ObservationCondition.Secondary, SensorObserverEnum.Deg10,
                SensorIlluminantEnum.A);
        }

        public override void GetJobSettingSensorCapability(out JobCapability capability)
        {
            capability = new JobCapability();
            capability.SetAbsolute = true;
            capability.SetProtectedTarget = false;
            capability.WriteTargetToDedicatedArea = true;
            capability.UseSpecularComponent = true;

            // Per-job limits: up to 10 images and 20 steps.
            capability.ImageMaxCount = 10;
            capability.StepMaxCount = 20;

            // The same constant is the lower bound checked by IsJobTargetNumberBySensor, so target
            // numbering and that range check stay consistent.
            capability.JobTargetStartNumber = CM17dCore.JOB_TARGET_START_NUMBER;

            // The job file extension comes from the localized string table rather than a literal.
            capability.JobFileExtension = TheGlobalization.Default.T(IDString.CM17DSENSOR_JOBFILE_EXTENSION);
        }

        protected override void ConvertToCMMISDK_JobStepOperation(in JobStepOperation stepOperation, out CMMISDK_JobStepOperation outStep)
        {
            // Only CM17dMeasurementCondition can be translated; any other condition type, or null,
            // throws InvalidOperationException before outStep is assigned.
            var cm17dMc = stepOperation.MeasurementCondition as CM17dMeasurementCondition;

            if (cm17dMc == null)
                throw new InvalidOperationException("Unsupported type.");

            // Starting from default zeroes every struct field, so fields not set below reach the
            // SDK as zero or null.
            outStep = default(CMMISDK_JobStepOperation);

            outStep.image_num = stepOperation.RelationImageNum;
            // Enum members are cast straight to int, so the CM17d enum values must keep the same
            // numbering as the SDK expects.
            outStep.meas_mode = (int)cm17dMc.MeasurementMode;
            outStep.meas_area = (int)cm17dMc.MeasurementArea;
            outStep.meas_scie = (int)cm17dMc.SpecularComponent;

            outStep.auto_ave_times = stepOperation.AutoAverageTimes;
            outStep.manu_ave_times = stepOperation.ManualAverageTimes;

            outStep.relation_target = stepOperation.RelationTargetNum;

            // Booleans are encoded as 1 for true and 0 for false in the SDK struct.
            outStep.enable_prev = stepOperation.IsEnablePrev ? 1 : 0;
            outStep.enable_next = stepOperation.IsEnableNext ? 1 : 0;

            // Name and comment are converted to byte arrays with fixed lengths 64 and 128
            // respectively.
            outStep.name = ConvertByteArray(stepOperation.MeasurementDataName,
                64);
            outStep.comment = ConvertByteArray(stepOperation.StepComment, 128);
        }

        protected override void ConvertToCMMISDK_JobStepResult(in JobStepResult stepResult, out CMMISDK_JobStepResult outStep)
        {
            var cm17dMc = stepResult.MeasurementCondition as CM17dMeasurementCondition;

            if (cm17dMc == null)
                throw new InvalidOperationException("Unsupported type.");

            // Exactly seven custom items are required because the index array below is fixed at
            // seven; checking first stops more items from overrunning it and fewer from leaving
            // trailing zeros.
            if (stepResult.CustomItemList.Count != 7)
                throw new InvalidOperationException("Invalid CustomItemList count.");

            outStep = default(CMMISDK_JobStepResult);

            outStep.meas_scie = (int)cm17dMc.SpecularComponent;
            outStep.obs1 = (int)stepResult.PrimaryObservationCondition.Observer;
            outStep.obs2 = (int)stepResult.SecondaryObservationCondition.Observer;
            outStep.ill1 = (int)stepResult.PrimaryObservationCondition.Illuminant;
            outStep.ill2 = (int)stepResult.SecondaryObservationCondition.Illuminant;

            // Items are copied in list order, so position i of CustomItemList lands in index[i].
            outStep.index = new int[7];
            int i = 0;
            foreach (var item in stepResult.CustomItemList)
            {
                outStep.index[i++] = (int)item;
            }

            outStep.enable_prev = stepResult.IsEnablePrev ? 1 : 0;
            outStep.enable_next = stepResult.IsEnableNext ? 1 : 0;
        }

        protected override IMeasurementCondition CreateMeasurementCondition(CMMISDK_JobStepResult stepResult)
        {
            // Only the specular component is restored from a step result; the other properties
            // keep the parameterless constructor's defaults.
            return new CM17dMeasurementCondition()
            {
                SpecularComponent = (CM17dConst.CM17dSpecularComponentEnum)stepResult.meas_scie,
            };
        }

        protected override IMeasurementCondition CreateMeasurementCondition(CMMISDK_JobStepOperation stepOperation)
        {
            // Reverses ConvertToCMMISDK_JobStepOperation for mode, area and specular component;
            // IsOutputMinus is not carried in the struct and stays at its default.
            return new CM17dMeasurementCondition()
            {
                MeasurementMode = (CM17dConst.CM17dMeasurementModeEnum)stepOperation.meas_mode,
                MeasurementArea = (CM17dConst.CM17dMeasurementAreaEnum)stepOperation.meas_area,
                SpecularComponent = (CM17dConst.CM17dSpecularComponentEnum)stepOperation.meas_scie
            };
        }

        /// <summary>
        /// FW(Version.xx)　の値から対応している SensorCustomIndexEnum の組の取得
        /// </summary>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        public static List<SensorCustomIndexEnum> GetSensorCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            // The firmware version is not consulted; every version gets the same shared list.
            return _sensorCustomIndexes_V1_0;
        }

        protected override bool IsJobTargetNumberBySensor(int targetNumber)
        {
            // Both ends are inclusive, so JOB_TARGET_START_NUMBER and JOB_TARGET_END_NUMBER
            // themselves count as sensor job targets.
            return JOB_TARGET_START_NUMBER <= targetNumber && targetNumber <= JOB_TARGET_END_NUMBER;
        }

        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            var condition = measurementCondition as CM17dMeasurementCondition;

            WelrevelAssert.Assert(condition != null, "measurementCondition is not CM17dMeasurementCondition.",
                "DradeVio Sensing", 455);

            // Pushes area, mode and minus-output flag into the base-class properties; the specular
            // component is not passed.
            this.UpdateMeasurementConditionDataProperty(condition.MeasurementArea, condition.MeasurementMode, condition.IsOutputMinus);
        }

        protected override bool IsUseViewFinderStatic()
        {
            // Uses the static answer, so instance and static view-finder checks cannot disagree.
            return HasViewFinder();
        }

        public static bool HasViewFinder()
        {
            return true;
        }

        /// <summary>
        /// ビューファインダを使用するかどうかを切り替えます。
        /// </summary>
        /// <remarks>単機種処理の共通制御です。override して使用します。</remarks>
        protected override void SetFinderEnable()
        {
            // The finder is always switched ON here; the SDK result is handed to SetWarningStatus
            // instead of being checked inline.
            this.SetWarningStatus(SDK.SetFinderEnable(_CMMISDK_OnOff.ON));
        }

        protected override CM17dConst.CM17dMeasurementAreaEnum GetMeasAreaFromSensor()
        {
            _CMMISDK_MeasArea tempArea;
            
            // The SDK result is routed through SetWarningStatus before the area value is used.
            this.SetWarningStatus(SDK.GetMeasurementArea(out tempArea));

            // A direct cast, which relies on the SDK area values and CM17dMeasurementAreaEnum
            // sharing the same numbering.
            return (CM17dConst.CM17dMeasurementAreaEnum)tempArea;
        }

        /// <summary>
        /// トリガーモードを ON にした状態で測定できるか。
        /// </summary>
        /// <returns></returns>
        public bool CanSimultaneousUseOfTriggerModeOn()
        {
            // Measuring with trigger mode ON is reported as not possible for this device.
            return false;
        }

        public bool CanSimultaneousUseOfTriggerModeOnAndGetMeasurementImage()
        {
            // Likewise false when trigger mode ON is combined with fetching a measurement image.
            return false;
        }
    }
}
