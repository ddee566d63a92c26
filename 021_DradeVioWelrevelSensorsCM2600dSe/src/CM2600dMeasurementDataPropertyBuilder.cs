/*
 * Turns the list of per-measurement records received from the sensor into one MeasuredData result,
 * adding a spectrum only for records that a visibility table marks for output. Static tables keyed
 * by measurement mode and data index give the data count, the specular component and the UV
 * condition for each index. A fourth table, keyed by the record's own specular component, UV
 * condition and index, decides which records become spectra. BuildMeasuredData takes one timestamp
 * and one measurement area for the whole batch, then fills each kept spectrum with its data,
 * properties, geometry and calibration date. A separate helper parses a dotted date-and-time
 * comment into a DateTime.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 測定データプロパティビルダクラス.
    /// </summary>
    internal class CM2600dMeasurementDataPropertyBuilder
    {
        /// <summary>
        /// Demo機の場合にのみ使用する強制的に指定するDataAttribute.
        /// </summary>
        private DataAttribute? _forceDataAttribute;

        /// <summary>
        /// 測定モードに応じた測定データ個数ディクショナリ.
        /// </summary>
        private static readonly Dictionary<CM2600dConst.CM2600dMeasurementModeEnum, int> _dataCountDictionary = new Dictionary<CM2600dConst.CM2600dMeasurementModeEnum, int>
        {
            {CM2600dConst.CM2600dMeasurementModeEnum.SCI          , 1},
            {CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE      , 2},
            {CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut   , 2},
            {CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut, 4},
            {CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust, 3},
            {CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 6}
        };

        /// <summary>
        /// 測定モード+測定データ番号に応じたUV条件ディクショナリ.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dMeasurementModeEnum, int>, UvCondition> _uvConditionDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dMeasurementModeEnum, int>, UvCondition>
        {
            // data1
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI                                  , 0), UvCondition.Full},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE                              , 0), UvCondition.Full}, 
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut                           , 0), UvCondition.Full}, 
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 0), UvCondition.Full}, 
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust                 , 0), UvCondition.Full}, 
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 0), UvCondition.Full},

            // Full
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE                              , 1), UvCondition.Full},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 1), UvCondition.Full},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 1), UvCondition.Full},
            // Cut400
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut                           , 1), UvCondition.Cut400},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 2), UvCondition.Cut400},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 3), UvCondition.Cut400},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 3), UvCondition.Cut400},
            // Others
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust                 , 1), UvCondition.Cut400},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust                 , 2), UvCondition.Adjust},

            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 2), UvCondition.Cut400},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 4), UvCondition.Adjust},

            // data6
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 5), UvCondition.Adjust},
        };

        /// <summary>
        /// 測定モード+測定データ番号に応じたSpecular Componentディクショナリ.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dMeasurementModeEnum, int>, SpecularComponent> _specularComponentDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dMeasurementModeEnum, int>, SpecularComponent>
        {
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI                                  , 0), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE                              , 0), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut                           , 0), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 0), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust                 , 0), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 0), SpecularComponent.SCI},

            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE                              , 1), SpecularComponent.SCE},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut                           , 1), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 1), SpecularComponent.SCE},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust                 , 1), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 1), SpecularComponent.SCE},

            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 2), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust                 , 2), SpecularComponent.SCI},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 2), SpecularComponent.SCI},

            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut                , 3), SpecularComponent.SCE},
            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 3), SpecularComponent.SCE},

            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 4), SpecularComponent.SCI},

            {Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 5), SpecularComponent.SCE},
        };

        /// <summary>
        /// 測定条件到着測定データ対応ディクショナリ.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dUvConditionEnum, int>, bool> _measurementConditionToVisibleMeasuredDataDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dUvConditionEnum, int>, bool>
        {
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Full     , 0), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Cut      , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Cut      , 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 1), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 2), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut , 0), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut , 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust , 0), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust , 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust , 2), true},

            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full     , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full     , 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Cut      , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Cut      , 1), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Cut      , 2), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Cut      , 3), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 1), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 2), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 3), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 4), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Adjust   , 5), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut , 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut , 2), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut , 3), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 2), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 3), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 4), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE    , CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 5), true},

            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Full     , 0), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Full     , 1), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Cut      , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Cut      , 1), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Cut      , 2), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Cut      , 3), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Adjust   , 0), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Adjust   , 1), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Adjust   , 2), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Adjust   , 3), false},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Adjust   , 4), true},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dUvConditionEnum.Adjust   , 5), true},
        };

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        internal CM2600dMeasurementDataPropertyBuilder()
        {
        }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="forceDataAttribute">Demo機の場合にのみ使用する強制的に指定するDataAttribute</param>
        private CM2600dMeasurementDataPropertyBuilder(DataAttribute forceDataAttribute)
        {
            // Once set, this value is returned by GetDataAttribute for every later
            // BuildMeasuredData call on this instance, whatever attribute the caller passes in.
            _forceDataAttribute = forceDataAttribute;
        }

        /// <summary>
        /// Demo機用のインスタンスを作成.
        /// </summary>
        /// <returns>CM-2600dのCM2600dMeasurementDataPropertyBuilderクラスのインスタンス</returns>
        internal static CM2600dMeasurementDataPropertyBuilder CreateInstanceForDemo()
        {
            // The forced attribute is DataAttribute.Measured, so the builder created for every
            // spectrum from this instance gets Measured.
            return new CM2600dMeasurementDataPropertyBuilder(DataAttribute.Measured);
        }

        /// <summary>
        /// 測定データ作成.
        /// </summary>
        /// <param name="measurementReceiveDataList">読込み用測定データリスト</param>
        /// <param name="info">センサー情報</param>
        /// <param name="status">センサー状態</param>
        /// <param name="warnings">センサー警告状態</param>
        /// <param name="measurementArea">測定エリア</param>
        /// <param name="measurementMode">測定モード</param>
        /// <returns>測定データ</returns>
        internal MeasuredData BuildMeasuredData(List<CM2600dMeasurementReceiveData> measurementReceiveDataList, SensorInfo info, SensorStatus status, SensorWarningStatus warnings, CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dMeasurementModeEnum measurementMode)
        {
            //　データビルダ生成
            var builder = new CM2600dDataBuilder(GetDataAttribute(DataAttribute.Measured), info, warnings);

            // Reassigned at the top of each loop pass to the record at the current index.
            CM2600dMeasurementReceiveData measurementReceiveData;
            // TryGetValue overwrites this on every pass. When the key is missing, TryGetValue sets
            // the out value to false, so after the assert the record is skipped rather than added.
            bool ret = false;
            // Read once before the loop, so every spectrum in this result carries exactly the same
            // measurement time even if the loop takes a while.
            var d = DateTimeOffset.Now; // 測定データ作成時に一度だけ取得

            // A single properties object is shared by every NewSpectrum call below, so area and
            // time are set here once and are identical for all spectra.
            CM2600dDataBuilder.MeasuredDataProperties measuredDataProperties = new CM2600dDataBuilder.MeasuredDataProperties();

            // For the IsCM2500c variation the area is fixed at 7 mm and the measurementArea
            // argument is ignored.
            if (CM2600dDeviceVariationUtils.IsCM2500c(info))
            {
                measuredDataProperties.MeasurementArea = MeasurementArea._7mm;
                measuredDataProperties.MeasurementDateTime = d;
            }
            else
            {
                // Only MAV maps to the 8 mm area. Any other enum value, not just the small-area
                // one, falls through to SAV_3mm.
                measuredDataProperties.MeasurementArea = (measurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV) ? MeasurementArea.MAV_8mm : MeasurementArea.SAV_3mm;
                measuredDataProperties.MeasurementDateTime = d;
            }

            // The loop index serves both as the list position and as the data number in every
            // table lookup. The list order must therefore match the order the device reports for
            // the mode, for example index 1 being the SCE record in SCI_SCE mode.
            for (var dataNumber = 0; dataNumber < measurementReceiveDataList.Count; dataNumber++)
            {
                measurementReceiveData = measurementReceiveDataList[dataNumber];

                // The key uses the record's own specular component and UV condition, not
                // measurementMode. Example: a record reporting SCE with Full at index 1 maps to
                // true and is kept. The same record at index 0 maps to false and is skipped. An
                // SCI with Cut record is kept only at index 1.
                if (_measurementConditionToVisibleMeasuredDataDictionary.TryGetValue(Tuple.Create(measurementReceiveData.SpecularComponent, measurementReceiveData.UvCondition, dataNumber), out ret) == false)
                {
                    // ディクショナリに無い測定条件は見つからなかったにする.
                    WelrevelAssert.Assert2(false, nameof(CM2600dMeasurementDataPropertyBuilder), @"The measure condition was not found.", @"CM2600dMeasurementDataPropertyBuilder.cs", 177);
                }

                // A false entry means this index is not shown for the record's condition, so no
                // spectrum, property or calibration lookup is produced for it.
                if (ret == false)
                {
                    continue;
                }

                // The calibration type affects only the calibration date lookup at the end of the
                // loop. User mode selects the user calibration history, and any other mode selects
                // the white one.
                var calibrationType = status.IsUserCalibrationMode ? CalibrationHistory.CalibrationTypeEnum.User : CalibrationHistory.CalibrationTypeEnum.White;

                var uvCut = ConvertUvCut(measurementReceiveData.UvCut);

                // The specular component comes from the mode table for this index, not from the
                // record. For the IsCM2500c variation it is NotAvailable regardless of mode.
                var specularComponent = BuildSpecularComponent(measurementMode, dataNumber, info);

                // The UV condition also comes from the mode table. Example: SCI_SCICut at index 1
                // gives Cut400, and SCI_SCICut_SCIAdjust at index 2 gives Adjust. An index missing
                // from the table asserts and yields null.
                var uvCondition = BuildUvCondition(measurementMode, dataNumber);

                if (CM2600dDeviceVariationUtils.IsCM2300d(info) || CM2600dDeviceVariationUtils.IsCM2500c(info) || CM2600dDeviceVariationUtils.IsCM2500d(info))
                {
                    var UV = UvCondition.None;
                }
                // Creates one new spectrum per kept record. It uses the shared area and time, and
                // a user-calibration flag that follows status.
                var sp = builder.NewSpectrum(measuredDataProperties, status.IsUserCalibrationMode ? SensorUserCalibrationMode.True : SensorUserCalibrationMode.False);

                // This passes the record's raw sensor UV cut setting. For Cut400 the first four
                // points of the record's own array are overwritten in place before being attached.
                sp.Data(BuildSpectrumWavelengthData(measurementReceiveData.ReflectanceValueArray, uvCondition, measurementReceiveData.UvCut));

                // NotAvailable is not attached as a property. It is still passed on to
                // CreateGeometry and to the calibration date lookup below.
                if (specularComponent != SpecularComponent.NotAvailable)
                {
                    sp.Property(specularComponent);
                }

                sp.Property(uvCondition);

                // The same warning state is converted and attached to every spectrum in the batch.
                sp.Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()));

                // Geometry depends on the device variation first and the specular component
                // second; see CreateGeometry.
                sp.Property(CreateGeometry(info, specularComponent));

                // The lookup key combines instrument name and serial, the calibration type, the
                // shared area, and this spectrum's specular component and UV condition. The result
                // is nullable and is wrapped as it stands.
                sp.Property(new CalibratedDate(GetCalibrationDate(status.CalibrationHistories, info.Name.Value, info.Serial.Value, calibrationType, measuredDataProperties.MeasurementArea, specularComponent, uvCondition)));
            }

            // Build runs once, after every record has been examined, so the result holds only the
            // spectra added for kept records.
            return builder.Build();
        }

        /// <summary>
        /// 測定データ個数を返します.
        /// </summary>
        /// <param name="measurementMode">測定モード</param>
        /// <returns>測定データ個数</returns>
        internal int MeasurementDataCount(CM2600dConst.CM2600dMeasurementModeEnum measurementMode)
        {
            // Stays 0 when the mode is not in the table, because TryGetValue sets the out value to
            // its default on failure. Example: SCI_SCE_SCICut_SCECut gives 4, and an unlisted mode
            // gives 0 after the assert.
            int count = 0;

            if (_dataCountDictionary.TryGetValue(measurementMode, out count) == false)
            {
                WelrevelAssert.Assert2(false, nameof(CM2600dMeasurementDataPropertyBuilder), @"An illegal measurement mode.", @"CM2600dMeasurementDataPropertyBuilder.cs", 219);
            }

            return count;
        }

        /// <summary>
        /// Specular Componentを返します.
        /// </summary>
        /// <param name="measurementMode">測定モード</param>
        /// <param name="dataNumber">データ番号</param>
        /// <param name="info">センサー情報</param>
        /// <returns>Specular Component</returns>
        internal SpecularComponent BuildSpecularComponent(CM2600dConst.CM2600dMeasurementModeEnum measurementMode, int dataNumber, SensorInfo info)
        {
            // Starts as null. A failed TryGetValue also leaves null, so an unknown mode and index
            // pair returns null after the assert.
            SpecularComponent specularComponent = null;

            // This check runs before the table lookup, so for the IsCM2500c variation the table is
            // never consulted and any index is accepted.
            if (CM2600dDeviceVariationUtils.IsCM2500c(info))
            {
                specularComponent = SpecularComponent.NotAvailable;
            }
            else if (_specularComponentDictionary.TryGetValue(Tuple.Create(measurementMode, dataNumber), out specularComponent) == false)
            {
                // ディクショナリに無い場合はアサート.
                WelrevelAssert.Assert2(false, nameof(CM2600dMeasurementDataPropertyBuilder), @"The specularComponent not found.", @"CM2600dMeasurementDataPropertyBuilder.cs", 241);
            }

            return specularComponent;
        }

        /// <summary>
        /// UV条件を返します.
        /// </summary>
        /// <param name="measurementMode">測定モード</param>
        /// <param name="dataNumber">データ番号</param>
        /// <returns>UV条件</returns>
        internal UvCondition BuildUvCondition(CM2600dConst.CM2600dMeasurementModeEnum measurementMode, int dataNumber)
        {
            // Left null when the key is absent. Example: SCI at index 1 has no entry, so after the
            // assert null is returned to the caller.
            UvCondition uvCondition = null;

            if (_uvConditionDictionary.TryGetValue(Tuple.Create(measurementMode, dataNumber), out uvCondition) == false)
            {
                WelrevelAssert.Assert2(false, nameof(CM2600dMeasurementDataPropertyBuilder), @"The uvCondition not found.", @"CM2600dMeasurementDataPropertyBuilder.cs", 258);

            }

            return uvCondition;
        }

        /// <summary>
        /// コメントから測定日時を変換します.
        /// </summary>
        /// <param name="comment">コメント</param>
        /// <param name="version">センサー内部FWバージョン</param>
        /// <param name="sensorLanguage">センサー記号言語(0：国際記号 1：日本記号)</param>
        /// <param name="measuredDate">測定時刻</param>
        /// <returns>true = 変換成功</returns>
        internal bool ConvertCommentToMeasuredDate(string comment, DeviceFirmwareVersion version, int sensorLanguage, out DateTime measuredDate)
        {
            //デフォルト値
            measuredDate = DateTime.Now;
            //取得する各パラメータ
            int year = 0;
            // Each field starts at 0. hour and minute keep that 0 when the time part cannot be
            // split into exactly two pieces.
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;

            //コメントのセパレートを抜いた個数を取得する
            int separatorCount = comment.Count(c => c == '.');

            // Only comments with exactly two or four dots are parsed. In both cases only the first
            // three dot-separated fields are read, and the third holds the last date field
            // followed by a space and the time.
            switch (separatorCount)
            {
                case 2:
                case 4:
                    // With two or four dots the split yields three or five elements, so index 2
                    // always exists here.
                    string[] commentArray1 = comment.Split('.');
                    // Element 0 of this split is the last date field and element 1 is the time
                    // text. Any further space-separated text is not read.
                    string[] commentArray2 = commentArray1[2].Split(' ');
                    // For firmware below 1.21.00 "00", the field order is chosen by whether the
                    // first field has exactly four characters. The year is then used as written,
                    // with no century added.
                    if(version.CompareTo(new DeviceFirmwareVersion(1, 21, 00, @"00")) < 0)
                    {
                        if (!ConvertCommentToDateYMD(commentArray1, commentArray2, commentArray1[0].Length == 4, ref year, ref month, ref day))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // For newer firmware the field order follows the language setting: 1
                        // selects year-first, and any other value selects day-first.
                        if (!ConvertCommentToDateYMD(commentArray1, commentArray2, sensorLanguage == 1, ref year, ref month, ref day))
                        {
                            return false;
                        }
                        // Two-digit years are widened here. Example: 95 becomes 1995, and 15
                        // becomes 2015.
                        year += year > 90 ? 1900 : 2000;
                    }

                    // The third dot-separated field must contain a space followed by the time,
                    // otherwise false is returned.
                    if (commentArray2.Length < 2)
                    {
                        return false;
                    }
                    // Only a time with exactly one colon is parsed. A part that int.TryParse
                    // rejects becomes 0, so an unreadable time still yields a date at 00:00 rather
                    // than failing.
                    string[] commentArray3 = commentArray2[1].Split(':'); // 時間文字列を分割準備
                    if (commentArray3.Length == 2)
                    {
                        int.TryParse(commentArray3[0], out hour);
                        int.TryParse(commentArray3[1], out minute);
                    }
                    // Out-of-range values such as month 13 or day 0 make the DateTime constructor
                    // throw ArgumentOutOfRangeException instead of returning false.
                    measuredDate = new DateTime(year, month, day, hour, minute, 0);
                    return true;

                // For any other dot count, false is returned and measuredDate keeps the
                // DateTime.Now set at the start.
                default:
                    return false; // パース不能状態
            }

        }

        /// <summary>
        /// コメントを年月日に変換します.
        /// </summary>
        /// <param name="commentArray1">コメントを分割した1列目</param>
        /// <param name="commentArray2">コメントを分割した2列目</param>
        /// <param name="isJapanese">言語が日本語かどうか</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <returns>true = 変換成功</returns>
        private bool ConvertCommentToDateYMD(string[] commentArray1, string[] commentArray2, bool isJapanese, ref int year, ref int month, ref int day)
        {
            // With a comment of the form "aa.bb.cc hh:mm", year-first order reads year aa, month
            // bb and day cc. Day-first order reads day aa, month bb and year cc. The month always
            // comes from the second field.
            if (isJapanese)
            {
                // Each failed parse returns false at once and the caller then returns false as
                // well, so partly filled year, month and day values are never used.
                if (!int.TryParse(commentArray1[0], out year))
                {
                    return false;
                }

                if (!int.TryParse(commentArray1[1], out month))
                {
                    return false;
                }

                if (!int.TryParse(commentArray2[0], out day))
                {
                    return false;
                }
            }
            else
            {
                // In day-first order the year is the date part of the third field, the text before
                // its first space.
                if (!int.TryParse(commentArray2[0], out year))
                {
                    return false;
                }

                if (!int.TryParse(commentArray1[1], out month))
                {
                    return false;
                }

                if (!int.TryParse(commentArray1[0], out day))
                {
                    return false;
                }
            }

            // This confirms only that all three fields are integers. Ranges are not checked here.
            return true;
        }

        /// <summary>
        /// スペクトラムのデータ部分の作成.
        /// UV Cut400nmの場合は、先頭4点を書き換えた分光データにする
        /// </summary>
        /// <param name="data">10nm間隔の計算済分光測色データ</param>
        /// <param name="uvCondition">UV条件</param>
        /// <param name="uvCut">UVカット設定</param>
        /// <returns>スペクトラムのデータ部分</returns>
        private double[] BuildSpectrumWavelengthData(double[] data, UvCondition uvCondition, CM2600dConst.CM2600dUvCutEnum uvCut)
        {
            // Cut400だった場合はデータを書き換える
            if (uvCondition == UvCondition.Cut400)
            {
                // Indexes 0 to 3 are the four points before index 4, which the existing note marks
                // as 400 nm. The array must therefore hold at least five values. Example: with
                // Wavelength_Copy and data[4] = 0.52, all four become 0.52; with any other setting
                // they become 0.
                for(int i = 0; i < 4; i++)
                {
                    // UVカット設定が「波長を0」の場合は400nm未満が0
                    // UVカット設定が「波長をコピー」の場合は400nm未満を400nmの値にする
                    if (uvCut == CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy)
                    {
                        // [4]=400nm
                        data[i] = data[4];
                    }
                    else
                    {
                        data[i] = 0;
                    }
                }
            }

            // The same array instance is returned, so the caller's record array holds the
            // rewritten values too.
            return data;
        }

        /// <summary>
        /// 測定幾何条件の返却.
        /// </summary>
        /// <param name="info">センサー情報</param>
        /// <param name="speclarConponent">正反射処理</param>
        /// <returns>測定幾何条件</returns>
        private Geometry CreateGeometry(SensorInfo info, SpecularComponent speclarConponent)
        {
            // The variation check comes first, so the IsCM2500c variation always gets 45/0
            // whatever specular component is passed.
            if(CM2600dDeviceVariationUtils.IsCM2500c(info))
            {
                return Geometry.Geo_45_0;
            }

            // SCI gives di:8 and SCE gives de:8. Any other value, such as NotAvailable, falls
            // through to Geo_Applicable.
            if (speclarConponent == SpecularComponent.SCI)
            {
                return Geometry.Geo_di8;
            }
            else if (speclarConponent == SpecularComponent.SCE)
            {
                return Geometry.Geo_de8;
            }
            else
            {
                return Geometry.Geo_Applicable;
            }

        }
        
        /// <summary>
        /// デモ機の場合は、指定したDataAttributeを、デモ機でない場合はdataAttributeをを返します.
        /// </summary>
        /// <param name="dataAttribute">DataAttribute</param>
        /// <returns>DataAttribute</returns>
        private DataAttribute GetDataAttribute(DataAttribute dataAttribute)
        {
            // 強制的に設定する場合
            if (_forceDataAttribute.HasValue)
            {
                // A forced value, set only by the demo constructor, overrides the argument.
                return _forceDataAttribute.Value;
            }

            // デモ機でない(=設定未設定)場合はdataAttributeをを返す
            return dataAttribute;
        }

        /// <summary>
        /// キャリブレーション日付を取得.
        /// </summary>
        /// <param name="histories">キャリブレーション履歴</param>
        /// <param name="instrumentName">装置名</param>
        /// <param name="serialNumber">機器番号</param>
        /// <param name="calibrationType">キャリブレーション種別</param>
        /// <param name="measArea">測定エリア</param>
        /// <param name="specularComponent">正反射処理</param>
        /// <param name="uvCondition">UV条件</param>
        /// <returns>キャリブレーション日</returns>
        private DateTimeOffset? GetCalibrationDate(ICalibrationHistories histories, string instrumentName, string serialNumber, CalibrationHistory.CalibrationTypeEnum calibrationType, MeasurementArea measArea, SpecularComponent specularComponent, UvCondition uvCondition)
        {
            // Every enum and value object is reduced to an int for the history lookup, and the
            // measured type is always Reflectance.
            return histories.GetCaibrationDate(instrumentName, serialNumber, (int)MeasuredType.Reflectance.Value, (int)measArea.Value, (int)specularComponent.Value, (int)calibrationType, (int)uvCondition.Value);
        }

        /// <summary>
        /// センサーUV Cut設定→ライブラリUV Cut設定.
        /// </summary>
        /// <param name="src">センサーUV Cut設定</param>
        /// <returns>ライブラリUV Cut設定</returns>
        private UvCutEnum ConvertUvCut(CM2600dConst.CM2600dUvCutEnum src)
        {
            // Unknown is kept for any sensor value that no case below matches.
            var dst = UvCutEnum.Unknown;

            switch (src)
            {
                // The zero-copy and wavelength-copy settings each map one to one onto the library
                // enum.
                case CM2600dConst.CM2600dUvCutEnum.Zero_Copy:
                    dst = UvCutEnum.Zero_Copy;
                    break;
                case CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy:
                    dst = UvCutEnum.Wavelentgh_Copy;
                    break;
                default:
                    // nop.
                    break;
            }

            return dst;
        }
    }
}
