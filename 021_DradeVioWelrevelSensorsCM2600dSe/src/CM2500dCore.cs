/*
 * Opens a serial connection to a color-measuring instrument and exposes what that model supports:
 * measurement options, calibration capabilities, list items per color space and
 * measurement-condition handling. Connect builds the instance, runs setup, loads white calibration
 * plate data and checks the firmware version. A failure raising WelrevelSensorException releases
 * the instance and serial port, then retries once. Static Get/Has methods return fixed option
 * lists that need no connection. The overrides narrow what the inherited base accepts, and
 * measurement conditions must be CM2500dMeasurementCondition objects.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2500dに共通の処理を集めたクラスです。
    /// </summary>
    public class CM2500dCore : AbstractCM2600dSeries, ICM2500dCore
    {
        /// <summary>
        /// Private so that instances come only from Connect, which opens the serial port and runs
        /// setup before returning one.
        /// </summary>
        private CM2500dCore(SerialCommandRunner serialCommandRunner) : base(serialCommandRunner)
        {
        }

        /// <summary>
        /// 指定のポートに接続し、CM2500dCoreのインスタンスを生成します。
        /// </summary>
        public static CM2500dCore Connect(string port, int receiveTimeoutMsec = 5 * 1000, bool retryFlg = true)
        {
            // Debug log marking the start of the connection sequence; the empty first argument is
            // passed through as given.
            TheLogger.AnalyseDebug("", "connect begin");
            // A receive timeout of zero or less fails this assertion before any port is opened.
            WelrevelAssert.Assert(receiveTimeoutMsec > 0);
            // Declared outside the try so the catch block can release whatever was created before
            // the failure; either may still be null there.
            CM2500dCore instance = null;
            Serial serial = null;
            try
            {
                var rtsFlg = true;
                // 9600 baud, 8 data bits, no parity, one stop bit, no handshake, with the RTS flag
                // set to true.
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, rtsFlg);
                serial.Open();
                TheLogger.AnalyseDebug("", "opened serial");

                // The command runner wraps the opened port and applies the receive timeout to each
                // response it waits for.
                instance = new CM2500dCore(new SerialCommandRunner(serial, receiveTimeoutMsec));
                // Setup runs first, then the white calibration plate data is loaded, then the
                // firmware check; a WelrevelSensorException from any of these steps leads to the
                // cleanup and retry below.
                instance.SetUp();
                instance.SetPropertyWhiteCalibrationPlateIdAndData();

                // The boolean result is not inspected here, so only an exception from this call
                // can stop the connection.
                instance.IsPassedFirmwareVersion();

                return instance;
            }
            catch (WelrevelSensorException)
            {
                // Cleanup runs before any retry, so the second attempt can open the same port
                // again.
                CM2500dCore.CallDispose(instance, serial);
                if (retryFlg)
                {
                    // The retry passes false, so there are at most two attempts in total and the
                    // recursion cannot go deeper. Exceptions other than WelrevelSensorException are
                    // not caught here and skip this cleanup.
                    return Connect(port, receiveTimeoutMsec, false);
                }
                else
                {
                    // A bare throw keeps the original stack trace once the single retry has also
                    // failed.
                    throw;
                }
            }
        }

        /// <summary>
        /// Static and fixed: both specular component modes are offered whether or not a device is
        /// connected.
        /// </summary>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            return new[]
            {
                Libs.Core.Property.SpecularComponent.SCI,
                Libs.Core.Property.SpecularComponent.SCE
            };
        }

        /// <summary>
        /// 蛍光条件一覧を取得する
        /// </summary>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            // An empty sequence, so no UV condition choices are offered for this model.
            return Enumerable.Empty<UvCondition>();
        }

        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            // No geometry choices are offered through this static list.
            return Enumerable.Empty<Geometry>();
        }

        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            // Both opacity backings are offered.
            return new[]
            {
                OpacityBacking.BlackBack,
                OpacityBacking.WhiteBack
            };
        }

        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            // No haze backing choices are offered.
            return Enumerable.Empty<HazeBacking>();
        }
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            // The inherited base accepts only reflectance measurements for this model.
            yield return MeasuredType.Reflectance;
        }

        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            // A single measurement area is usable.
            yield return Libs.Core.Property.MeasurementArea.MAV_8mm;
        }

        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            // The usable geometries are the two d/8 variants yielded here.
            yield return Geometry.Geo_di8;
            yield return Geometry.Geo_de8;
        }

        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            // Delegates to the static list, so the usable UV conditions match the available ones
            // and are also empty.
            return GetAvailableUvConditions();
        }

        protected override bool IsUsableGross()
        {
            // The result comes from the static HasGloss check and not from instance state.
            return CM2500dCore.HasGloss();
        }

        protected override int CalEnabledOn()
        {
            return 1100; // 11時間
        }

        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // Condition extraction is delegated to the shared analyzer singleton.
            return CM2500dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        /// <summary>
        /// This and the next two methods report fixed capabilities: user calibration yes, a user
        /// calibration plate ID and Bluetooth connection no.
        /// </summary>
        public static bool HasUserCalibration()
        {
            return true;
        }

        public static bool HasUserCalibrationPlateID()
        {
            return false;
        }

        public static bool HasBlutoothConnect()
        {
            return false;
        }

        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as cast yields null for any other condition type, and the assertion then rejects
            // it.
            var c = measurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(c != null);

            // Only area, specular component and mode come from the caller; the UV condition and UV
            // cut are fixed to Full and Zero_Copy.
            SetMeasurementConditionMain(c.MeasurementArea, c.SpecularComponent, CM2600dConst.CM2600dUvConditionEnum.Full,
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy, c.MeasCondMode);
        }

        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            // Fixed instrument code for this class.
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2500d;
        }

        public static IEnumerable<SensorCategory> GetSensorCategories()
        {
            // A list with a single category.
            return new List<SensorCategory>()
            {
                SensorCategory.SensorCategory_d8,                
            };
        }

        internal override DeviceModel GetDeviceName(IDR_Command idrCommand)
        {
            //機種名（図表/デバイス名）:CM-2500c
            const int CM2500C_ID = 13;
            // Product ID and ROM version are read as ints from the received identification
            // command.
            int id = (int)idrCommand.Recv_ProductName.Value;
            int firmVer = (int)idrCommand.Recv_ROMVersion.Value;
            // 機種名（図表/デバイス名）が CM-2500c( = 13) でないか、
            // ファームウェアバージョンが 300 以上で 400 <= x < 500 でなかったら例外
            if (id != CM2500C_ID || ((firmVer < 400 || 500 <= firmVer) && 300 <= firmVer))
            {
                // The message text is looked up by key in the default globalization table.
                throw new ConnectFailedSensorException(TheGlobalization.Default.T("W025E"));
            }

            // When the checks pass, the reported model name is this fixed string.
            return new DeviceModel("CM-2500d");
        }

        protected override SensorCapability DecideCapability()
        {
            // Only the flags listed are set to true; every other capability keeps its default
            // value.
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                BothWhiteAndUserCalibration = true,
                MeasureReflectance = true,
                RemoteMeasurement = true,
                MeasurementCondition = true,
                ReadTarget = true,
                WriteTarget = true,
                DeleteTargetAll = true,
                ReadSample = true,
                UserCalibration = true,
                PeriodicalCalibrationSetting = true,
            };
        }
        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            // A new instance is created on each call.
            return new SensorCapabilityOnDeviceCondition();
        }

        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // Reading from the device first refreshes the MeasurementArea, SpecularComponent and
            // MeasCondMode values used on the next line.
            ReadMeasurementConditionFromSensor();
            return new CM2500dMeasurementCondition(MeasurementArea, SpecularComponent, MeasCondMode);
        }

        protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Every firmware version is accepted here; the version bounds are enforced in
            // GetDeviceName.
            return true;
        }

        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            // Same rule as SetMeasurementCondition: any other condition type fails the assertion.
            var c = measurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(c != null);

            // Unlike SetMeasurementCondition, this passes no UV values, only area, specular
            // component and mode.
            UpdateMeasurementConditionDataProperty(c.MeasurementArea, c.SpecularComponent, c.MeasCondMode);
        }

        public override List<ListItemCode> GetListItemCodes(EnvironmentCondition_ColorSpaceEnum colorSpace)
        {
            // A fresh list on each call; a color space with no matching case leaves it empty after
            // the first switch.
            var items = new List<ListItemCode>();
            switch (colorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                    {
                        items.Add(ListItemCode.Lab_a);
                        items.Add(ListItemCode.Lab_b);
                        items.Add(ListItemCode.Lab_L);
                        items.Add(ListItemCode.Delta_E1976);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                    {
                        items.Add(ListItemCode.Lab_a);
                        items.Add(ListItemCode.LCh_C);
                        items.Add(ListItemCode.LCh_h);
                        items.Add(ListItemCode.Delta_E1976);
                    }
                    break;
                // Both CMC ratios produce the same four items.
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                    {
                        items.Add(ListItemCode.Lab_a);
                        items.Add(ListItemCode.LCh_C);
                        items.Add(ListItemCode.LCh_h);
                        items.Add(ListItemCode.CMC_lc);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.XYZ:
                    {
                        items.Add(ListItemCode.XYZ_X);
                        items.Add(ListItemCode.XYZ_Y);
                        items.Add(ListItemCode.XYZ_Z);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                    {
                        items.Add(ListItemCode.Lab_a);
                        items.Add(ListItemCode.LCh_C);
                        items.Add(ListItemCode.LCh_h);
                        items.Add(ListItemCode.Delta_E94);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.HunterLab:
                    {
                        items.Add(ListItemCode.LabHunter_a);
                        items.Add(ListItemCode.LabHunter_b);
                        items.Add(ListItemCode.LabHunter_L);
                        items.Add(ListItemCode.Delta_EHunter);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.Yxy:
                    {
                        items.Add(ListItemCode.XYZ_Y);
                        items.Add(ListItemCode.xy_x);
                        items.Add(ListItemCode.xy_y);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313:
                    {
                        items.Add(ListItemCode.WI_ASTM_E313_73);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.WI_CIE:
                    {
                        items.Add(ListItemCode.WI_CIE1982);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_E313:
                    {
                        items.Add(ListItemCode.YI_ASTM_D1925);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925:
                    {
                        items.Add(ListItemCode.YI_ASTM_E313_73);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.B_ISO_2470:
                    {
                        items.Add(ListItemCode.B_ASTM_E313_73);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.WG_TVGG:
                    {
                        items.Add(ListItemCode.Tint_Ganz);
                        items.Add(ListItemCode.WI_Ganz);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.WI_Tint_CIE:
                    {
                        items.Add(ListItemCode.WI_CIE1982);
                        items.Add(ListItemCode.Tint_CIE);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                    {
                        items.Add(ListItemCode.Lab_a);
                        items.Add(ListItemCode.Lab_b);
                        items.Add(ListItemCode.Lab_L);
                        items.Add(ListItemCode.Delta_E00);
                    }
                    break;
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    {
                        items.Add(ListItemCode.Lab_a);
                        items.Add(ListItemCode.LCh_C);
                        items.Add(ListItemCode.LCh_h);
                        items.Add(ListItemCode.Delta_E00);
                    }
                    break;
            }

            //【共通DBの項目名「E」：E】を追加
            switch (colorSpace)
            {
                // Appends TargetName after the first switch's items for color-difference spaces
                // only; Lab_E yields Lab_a, Lab_b, Lab_L, Delta_E1976, TargetName, five items,
                // while XYZ yields its three items without TargetName.
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    {
                        items.Add(ListItemCode.TargetName);
                    }
                    break;
            }

            return items;
        }

        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Measured data is returned unchanged.
            return data;
        }

        internal override TDS_SpecularComponentEnum GetGeometry(MeasuredData measuredData)
        {
            // A different analyzer singleton from GetMeasurementCondition is used here to read the
            // properties.
            var analyzer = CM2500cSensorAnalyzer.Instance;
            // This default stands when no SCI or SCE value is found, for example when the data
            // holds no specular component property.
            var specularComponentEnum = TDS_SpecularComponentEnum.MavSci;
            bool incExcIncCompo = false, incExcExcCompo = false;
            // Each specular component value present sets one flag; repeated values set the same
            // flag again and change nothing.
            foreach (var spEnum in analyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Select(x => x.Value))
            {
                switch (spEnum)
                {
                    case SpecularComponentEnum.SCI:
                        incExcIncCompo = true;
                        break;
                    case SpecularComponentEnum.SCE:
                        incExcExcCompo = true;
                        break;
                }
            }
            if (incExcIncCompo && incExcExcCompo)
            {
                //incExcIncCompo  incExcExcCompo   return value
                //---------------------------------------------
                //true              true            MavSciSce
                specularComponentEnum = TDS_SpecularComponentEnum.MavSciSce;
            }
            else if (incExcIncCompo && !incExcExcCompo)
            {
                //true              false           MavSci
                specularComponentEnum = TDS_SpecularComponentEnum.MavSci;
            }
            else if (!incExcIncCompo && incExcExcCompo)
            {
                //false             true            MavSce
                specularComponentEnum = TDS_SpecularComponentEnum.MavSce;
            }

            return specularComponentEnum;
        }

        #region ISensor

        /// <summary>
        /// Explicit interface implementations forward to the inherited methods; the in modifier
        /// passes arguments by read-only reference.
        /// </summary>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            SetWhiteCalibrationData(condition, whiteCalId, in data);
        }
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            SetUserCalibrationData(condition, userCalId, in data);
        }

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            ReadJobInfo(in jobNum, out jobInfo);
        }

        void ISensor.ClearJobInfo(in int jobNum)
        {
            ClearJobInfo(in jobNum);
        }

        void ISensor.WriteJobHeader(in JobInfo jobInfo)
        {
            WriteJobHeader(in jobInfo);
        }

        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
        {
            WriteJobStep(jobNum, in step);
        }

        void ISensor.WriteJobImage(int jobNum, in JobImage image)
        {
            WriteJobImage(jobNum, in image);
        }
        #endregion

        #region 段階補正で使うデータ
        /// <summary>
        /// The UV setting reported for this data is always Normal, whatever the measured data
        /// holds.
        /// </summary>
        internal override TDS_MeasUVEnum GetUvCondition(MeasuredData measuredData)
        {
            return TDS_MeasUVEnum.Normal;
        }
        #endregion
    }
}
