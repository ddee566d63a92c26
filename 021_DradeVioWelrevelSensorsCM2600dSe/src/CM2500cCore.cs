/*
 * Provides the CM-2500c spectrophotometer sensor on top of the CM2600d-series base class. Connect
 * is the only way to build an instance. It opens the serial port, wraps it in a
 * SerialCommandRunner, and runs setup, the white calibration plate property and the firmware check
 * on the new core, retrying once when a WelrevelSensorException is thrown. The remaining overrides
 * fix what this model offers: reflectance only, the 7 mm area, 45/0 geometry, empty specular, UV,
 * opacity and haze lists, and fixed SCI and full UV settings whenever a measurement condition is
 * written. GetListItemCodes maps each colour space to its list items and appends TargetName for
 * colour-difference spaces.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using Prism.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 分光色差計(CM-2500c)にアクセスするためのコアクラス
    /// </summary>
    public class CM2500cCore : AbstractCM2600dSeries, ISensor, ICM2500cCore
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serialCommandRunner">シリアルコマンド実行クラス</param>
        private CM2500cCore(SerialCommandRunner serialCommandRunner) : base(serialCommandRunner)
        {
        }

        /// <summary>
        /// CM-2500c への接続処理
        /// </summary>
        /// <param name="port">ポート</param>
        /// <param name="receiveTimeoutMsec">受信タイムアウト[msec]</param>
        /// <param name="retryFlg">接続リトライ(1回)を行うか</param>
        /// <returns></returns>
        public static CM2500cCore Connect(string port, int receiveTimeoutMsec = 5000, bool retryFlg = true)
        {
            TheLogger.AnalyseDebug(string.Format("CM2500cCore.Connect(port: {0}, receiveTimeoutMsec: {1}, retryFlg: {2})", port, receiveTimeoutMsec, retryFlg));

            // A zero or negative timeout is stopped here, before any port is opened, so it never
            // reaches the SerialCommandRunner.
            WelrevelAssert.Assert(receiveTimeoutMsec > 0);

            // Both locals are declared outside the try so the catch can hand them to CallDispose.
            // Either one is still null if the exception is thrown before it is created, for
            // example when com.Open fails and core was never built.
            CM2500cCore core = null;
            Serial com = null;
            try
            {
                var isOverlapped = true;
                // Line settings are 9600 baud, no parity, 8 data bits, one stop bit and no
                // handshake.
                com = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, isOverlapped);
                com.Open();

                TheLogger.AnalyseDebug("Create CM2500cCore.");
                // The constructor is private, so this is the only place an instance is created,
                // and it always owns the runner built over the port just opened.
                core = new CM2500cCore(new SerialCommandRunner(com, receiveTimeoutMsec));
                // These three calls run in this order on the new core. Any WelrevelSensorException
                // from them, or from opening the port, goes to the catch below, which releases the
                // core and the port.
                core.SetUp();
                core.SetPropertyWhiteCalibrationPlateIdAndData();
                core.IsPassedFirmwareVersion();
                return core;
            }
            catch (WelrevelSensorException)
            {
                // This runs before the retry, so the second attempt opens the port fresh after the
                // first one has been released.
                CallDispose(core, com);
                // The recursive call passes false for retryFlg, which allows at most two attempts.
                // With the default true, a failed first attempt calls Connect once more, and if
                // that call also fails its own catch rethrows.
                if (retryFlg)
                {
                    return Connect(port, receiveTimeoutMsec, false);
                }
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        /// <inheritdoc/>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            // The empty result means no specular component can be chosen on this model.
            // SetMeasurementCondition always sends SCI to the base instead.
            return Enumerable.Empty<SpecularComponent>();
        }

        /// <inheritdoc/>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            // Empty, and GetUsableUvConditions returns this same sequence, so no UV condition is
            // offered either way.
            return Enumerable.Empty<UvCondition>();
        }

        /// <inheritdoc/>
        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            return Enumerable.Empty<Geometry>();
        }

        /// <summary>
        /// CM-2500c は不透明度バッキングをサポートしていないので、空リストを返す
        /// </summary>
        /// <returns>不透明度バッキング</returns>
        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            return Enumerable.Empty<OpacityBacking>();
        }

        /// <inheritdoc/>
        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            return Enumerable.Empty<HazeBacking>();
        }

        /// <inheritdoc/>
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            // This is the only measured type yielded, so the base sees a one-element sequence.
            yield return MeasuredType.Reflectance;
        }

        /// <inheritdoc/>
        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            // The 7 mm area is the only measurement area yielded.
            yield return Libs.Core.Property.MeasurementArea._7mm;
        }

        /// <inheritdoc/>
        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            // 45/0 is the only geometry yielded, which matches the single 45/0 entry in
            // GetSensorCategories.
            yield return Geometry.Geo_45_0;
        }

        /// <inheritdoc/>
        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            return GetAvailableUvConditions();
        }

        /// <summary>
        /// Gloss の有効性を取得
        /// </summary>
        /// <returns>Gloss が有効であれば true を返す。無効であれば false を返す。</returns>
        protected override bool IsUsableGross()
        {
            // Gloss usability is not fixed here. It is whatever HasGloss reports.
            return HasGloss();
        }

        /// <inheritdoc/>
        protected override int CalEnabledOn()
        {
            return 1100;
        }

        /// <summary>
        /// 測定条件を取得
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <returns>測定条件</returns>
        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // Decoding the condition from measured data is delegated to the shared
            // CM2500cSensorAnalyzer instance.
            return CM2500cSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        /// <inheritdoc/>
        public static bool HasUserCalibration()
        {
            // This stays consistent with DecideCapability, which sets UserCalibration to false.
            return false;
        }

        /// <inheritdoc/>
        public static bool HasUserCalibrationPlateID()
        {
            return false;
        }

        /// <inheritdoc/>
        public static bool HasBlutoothConnect()
        {
            return false;
        }

        /// <inheritdoc/>
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as cast gives null for any condition that is not a CM2500cMeasurementCondition,
            // including null itself, so the assert on the next line catches a wrong type before
            // any field is read.
            var condition = measurementCondition as CM2500cMeasurementCondition;
            WelrevelAssert.Assert(condition != null);
            // Only the area and the mode come from the caller. Specular component SCI, UV
            // condition Full and UV cut Zero_Copy are always passed as fixed values.
            base.SetMeasurementConditionMain(condition.MeasurementArea, CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvCutEnum.Zero_Copy, condition.MeasCondMode);
        }

        /// <inheritdoc/>
        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2500c;
        }

        /// <inheritdoc/>
        public static IEnumerable<SensorCategory> GetSensorCategories()
        {
            // A new one-element list is built on every call, so callers may modify it without
            // affecting later results.
            return new List<SensorCategory>() { SensorCategory.SensorCategory_45_0 };
        }

        internal override DeviceModel GetDeviceName(IDR_Command idrCommand)
        {
            // The device is accepted only when the product name code is exactly 13 and the ROM
            // version is at least 500. For example, product 13 with ROM 499, or any other product
            // code with ROM 600, throws ConnectFailedSensorException with a localised message.
            if (idrCommand.Recv_ProductName.Value != 13
                || idrCommand.Recv_ROMVersion.Value < 500)
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T("このセンサはサポートされていません。"));
            }
            return new DeviceModel("CM-2500c"); // 機種文字列を格納
        }

        /// <inheritdoc/>
        protected override SensorCapability DecideCapability()
        {
            // UserCalibration is the only capability turned off. All the others listed here are
            // enabled.
            return new SensorCapability()
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                MeasureReflectance = true,
                RemoteMeasurement = true,
                MeasurementCondition = true,
                ReadTarget = true,
                WriteTarget = true,
                DeleteTargetAll = true,
                ReadSample = true,
                UserCalibration = false,
                PeriodicalCalibrationSetting = true,
            };
        }

        /// <inheritdoc/>
        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }

        /// <inheritdoc/>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // The read comes first, and the returned condition is then built from the
            // MeasurementArea and MeasCondMode properties as they stand after that read.
            base.ReadMeasurementConditionFromSensor();
            return new CM2500cMeasurementCondition(this.MeasurementArea, this.MeasCondMode);
        }

        /// <inheritdoc/>
        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            var condition = measurementCondition as CM2500cMeasurementCondition;
            WelrevelAssert.Assert(condition != null);
            // Unlike SetMeasurementCondition, this goes to the property update path of the base
            // class and does not call SetMeasurementConditionMain.
            base.UpdateMeasurementConditionDataProperty(condition.MeasurementArea, condition.MeasCondMode);
        }

        /// <inheritdoc/>
        protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // A version that compares lower than 5.11.0 (with an empty fourth part) is rejected.
            // 5.11.0 itself, or anything that compares higher, is accepted.
            if (deviceFirmwareVersion.CompareTo(new DeviceFirmwareVersion(5, 11, 0, "")) < 0)
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // The same instance is returned without change, so no model-specific correction is
            // applied to measured data.
            return data;
        }

        /// <inheritdoc/>
        public override List<ListItemCode> GetListItemCodes(EnvironmentCondition_ColorSpaceEnum colorSpace)
        {
            // A colour space with no case below leaves this list empty. It can then gain only the
            // TargetName entry from the range check after the switch.
            var codes = new List<ListItemCode>();
            switch (colorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.Lab_E: { // Lab(E*)
                        codes.Add(ListItemCode.Lab_L);
                        codes.Add(ListItemCode.Lab_a);
                        codes.Add(ListItemCode.Lab_b);
                        codes.Add(ListItemCode.Delta_E1976);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.LCh_E: { // LCh(E*)
                        codes.Add(ListItemCode.Lab_L);
                        codes.Add(ListItemCode.LCh_C);
                        codes.Add(ListItemCode.LCh_h);
                        codes.Add(ListItemCode.Delta_E1976);
                        break;
                    }

                // CMC 1:1 and 2:1 share one item set. The ratio does not change the columns, only
                // the difference term CMC_lc.
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1: // LCh(CMC1:1)
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1: { // LCh(CMC2:1)
                        codes.Add(ListItemCode.Lab_L);
                        codes.Add(ListItemCode.LCh_C);
                        codes.Add(ListItemCode.LCh_h);
                        codes.Add(ListItemCode.CMC_lc);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.XYZ: { //XYZ
                        codes.Add(ListItemCode.XYZ_X);
                        codes.Add(ListItemCode.XYZ_Y);
                        codes.Add(ListItemCode.XYZ_Z);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94: { // LCh(CIE94)
                        codes.Add(ListItemCode.Lab_L);
                        codes.Add(ListItemCode.LCh_C);
                        codes.Add(ListItemCode.LCh_h);
                        codes.Add(ListItemCode.Delta_E94);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.HunterLab: { // Hunter-Lab
                        codes.Add(ListItemCode.LabHunter_L);
                        codes.Add(ListItemCode.LabHunter_a);
                        codes.Add(ListItemCode.LabHunter_b);
                        codes.Add(ListItemCode.Delta_EHunter);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.Yxy: { // Yxy
                        codes.Add(ListItemCode.XYZ_Y);
                        codes.Add(ListItemCode.xy_x);
                        codes.Add(ListItemCode.xy_y);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313: { // Whiteness ASTM E313
                        codes.Add(ListItemCode.WI_ASTM_E313_73);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.WI_CIE: { // Whiteness CIE
                        codes.Add(ListItemCode.WI_CIE1982);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_E313: { // Yellowness ASTM E313
                        codes.Add(ListItemCode.YI_ASTM_E313_73);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925: { // Yellowness ASTM D1925
                        codes.Add(ListItemCode.YI_ASTM_D1925);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.B_ISO_2470: { // Brightness ISO 2470
                        codes.Add(ListItemCode.Brightness_ISO_2470);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.WG_TVGG: { // Wintergreen(Tungsten GG)
                        codes.Add(ListItemCode.WI_Ganz);
                        codes.Add(ListItemCode.Tint_Ganz);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.WI_Tint_CIE: { // Whiteness(CIE) Tint
                        codes.Add(ListItemCode.WI_CIE1982);
                        codes.Add(ListItemCode.Tint_CIE);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00: { // Lab(CIE00)
                        codes.Add(ListItemCode.Lab_L);
                        codes.Add(ListItemCode.Lab_a);
                        codes.Add(ListItemCode.Lab_b);
                        codes.Add(ListItemCode.Delta_E00);
                        break;
                    }

                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00: { // LCh(CIE00)
                        codes.Add(ListItemCode.Lab_L);
                        codes.Add(ListItemCode.LCh_C);
                        codes.Add(ListItemCode.LCh_h);
                        codes.Add(ListItemCode.Delta_E00);
                        break;
                    }
            }

            // 色差を含むものなら、テンプレート番号が必要
            if (colorSpace >= EnvironmentCondition_ColorSpaceEnum.Lab_E && colorSpace <= EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1
                || colorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CIE94
                || colorSpace >= EnvironmentCondition_ColorSpaceEnum.Lab_CIE00 && colorSpace <= EnvironmentCondition_ColorSpaceEnum.LCh_CIE00) // L*a*b* CIE00, L*C*h CIE00
            {
                // The first and last checks compare enum values, so they rely on the declaration
                // order of EnvironmentCondition_ColorSpaceEnum. Any member declared between Lab_E
                // and LCh_CMC2_1, or between Lab_CIE00 and LCh_CIE00, also gets TargetName. For
                // example, Lab_E ends with L, a, b, Delta_E1976 and TargetName, five items in
                // total.
                codes.Add(ListItemCode.TargetName);
            }
            return codes;
        }

        internal override TDS_SpecularComponentEnum GetGeometry(MeasuredData measuredData)
        {
            // The measured data is ignored here, and MavSci is always returned as the geometry.
            return TDS_SpecularComponentEnum.MavSci;
        }

        internal override TDS_MeasUVEnum GetUvCondition(MeasuredData measuredData)
        {
            // The measured data is ignored here as well, and the UV condition is always Normal.
            return TDS_MeasUVEnum.Normal;
        }

        #region  ISensor Interface Methodd

        /// <inheritdoc/>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
            => SetWhiteCalibrationData(condition, whiteCalId, in data);

        /// <inheritdoc/>
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
            => SetUserCalibrationData(condition, userCalId, in data);

        /// <inheritdoc/>
        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
            => ReadJobInfo(in jobNum, out jobInfo);

        /// <inheritdoc/>
        void ISensor.ClearJobInfo(in int jobNum)
            => ClearJobInfo(in jobNum);

        /// <inheritdoc/>
        void ISensor.WriteJobHeader(in JobInfo jobInfo)
            => WriteJobHeader(in jobInfo);

        /// <inheritdoc/>
        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
            => WriteJobStep(jobNum, in step);

        /// <inheritdoc/>
        void ISensor.WriteJobImage(int jobNum, in JobImage image)
            => WriteJobImage(jobNum, in image);

        #endregion

    }
}
