/*
 * Turns CM2600d-family readings into MeasuredData objects. Each entry point creates a
 * CM2600dDataBuilder, adds one spectrum or color component per incoming data item, attaches
 * device, geometry, area, calibration and date properties, and builds the result. The measure path
 * walks an ordered list of data slots. It uses the static tables, keyed by measurement mode and
 * slot position, to skip slots that carry no data and to decide each kept slot's specular
 * component and UV condition. The sample and target paths instead take one UV condition from their
 * property and map each item's own specular component. CM2500c devices get a fixed area and
 * geometry and no specular component; the only instance state is an optional attribute that
 * overrides the measure path's Measured attribute.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d {
	/// <summary>
	/// Holds only the optional forced data attribute; every lookup table is static and read-only
	/// after initialization, so one instance can be reused across calls.
	/// </summary>
	internal class CM2600dDataPropertyCreator {
		//--------------------------------------------------------------------
		internal CM2600dDataPropertyCreator() {
		}

		//--------------------------------------------------------------------
		internal CM2600dDataPropertyCreator(DataAttribute forceDataAttribute) {
			// When set, GetDataAttribute returns this value instead of Measured in
			// CreateMeasuredDataForMeasure; the sample and target paths pass Uploaded directly and
			// never consult it.
			_forceDataAttribute = forceDataAttribute;
		}

		//--------------------------------------------------------------------
		private static readonly Dictionary<CM2600dConst.CM2600dMeasurementModeEnum, int>
			_dataCountDictionary = new() {
				{ CM2600dConst.CM2600dMeasurementModeEnum.SCI, 1 },
				{ CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE, 2 },
				{ CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut, 2 },
				{ CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut, 4 },
				{ CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust, 3 },
				{ CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, 6 }
			};

		//--------------------------------------------------------------------
		private static readonly Dictionary<Tuple<CM2600dConst.CM2600dMeasurementModeEnum, int>, UvCondition>
			_uvConditionDictionary = new() {
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI, 0),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE, 0),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE, 1),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut, 0),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut, 1),
					UvCondition.Cut400
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						0),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						1),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						2),
					UvCondition.Cut400
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						3),
					UvCondition.Cut400
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,
						0),
					UvCondition.Full
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,
						1),
					UvCondition.Cut400
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,
						2),
					UvCondition.Adjust
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						0),
					UvCondition.Full
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						1),
					UvCondition.Full
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						2),
					UvCondition.Cut400
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						3),
					UvCondition.Cut400
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						4),
					UvCondition.Adjust
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						5),
					UvCondition.Adjust
				}
			};

		//--------------------------------------------------------------------
		private static readonly
			Dictionary<Tuple<CM2600dConst.CM2600dMeasurementModeEnum, int>,
				CM2600dConst.CM2600dSpecularComponentEnum>
			_specularComponentDictionary = new() {
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI, 0),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE, 0),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE, 1),
					CM2600dConst.CM2600dSpecularComponentEnum.SCE
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut, 0),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut, 1),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						0),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						1),
					CM2600dConst.CM2600dSpecularComponentEnum.SCE
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						2),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,
						3),
					CM2600dConst.CM2600dSpecularComponentEnum.SCE
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,
						0),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,
						1),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,
						2),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						0),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						1),
					CM2600dConst.CM2600dSpecularComponentEnum.SCE
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						2),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						3),
					CM2600dConst.CM2600dSpecularComponentEnum.SCE
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						4),
					CM2600dConst.CM2600dSpecularComponentEnum.SCI
				},
				{
					Tuple.Create(
						CM2600dConst.CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
						5),
					CM2600dConst.CM2600dSpecularComponentEnum.SCE
				}
			};

		//--------------------------------------------------------------------
		private static readonly
			Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum,
				CM2600dConst.CM2600dUvConditionEnum, int>, bool>
			_measurementConditionToVisibleMeasuredDataDictionary = new() {
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Full, 0),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 1),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 2),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut, 0),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 0),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 2),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 1),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 2),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 3),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 1),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 2),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 3),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 4),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 5),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut, 2),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut, 3),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 2),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 3),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 4),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, 5),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full, 0),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Full, 1),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 1),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 2),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Cut, 3),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 0),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 1),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 2),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 3),
					false
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 4),
					true
				},
				{
					Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
						CM2600dConst.CM2600dUvConditionEnum.Adjust, 5),
					true
				}
			};

		//--------------------------------------------------------------------
		internal static CM2600dDataPropertyCreator CreateInstanceForDemo() {
			// Each measure result built through this instance is tagged Demo instead of Measured.
			return new CM2600dDataPropertyCreator(DataAttribute.Demo);
		}

		//--------------------------------------------------------------------
		internal MeasuredData CreateMeasuredDataForMeasure(
			SensorInfo sensorInfo,
			SensorStatus status,
			SensorWarningStatus warnings,
			MeasuredDataProperty property,
			IList<DataPropertyDataMeasured> dataPropertyDatas,
			IList<IGGOutputParameter> ggCoefList) {
			// The attribute is resolved through GetDataAttribute so a demo instance overrides
			// Measured; this one builder collects every kept slot as its own component.
			var dataBuilder = new CM2600dDataBuilder(GetDataAttribute(DataAttribute.Measured),
				sensorInfo);

			// Area, date and measurement mode are computed once and shared by every component,
			// since they describe the whole measurement rather than one slot.
			var measurementArea = GetMeasurementArea(property.MeasurementArea, sensorInfo);
			var measuredDate = new MeasuredDate(property.Date);

			// The mode selects which rows of _specularComponentDictionary and
			// _uvConditionDictionary apply; slot positions then index into those rows.
			var oldMeasurementMode = property.MeasurementMode;

			// dataCount is the slot's position in dataPropertyDatas, counting skipped slots too,
			// so it serves both as the visibility key and as the index into the per-mode tables.
			var dataCount = 0;

			// Visibility is looked up by the item's own specular component and UV condition plus
			// its position, e.g. SCE with Cut keeps only position 3 (0 to 2 are false), SCI with
			// Adjust keeps only position 2, and SCI_SCE with Full keeps positions 0 and 1. On a
			// missing key the assertion fires; if Assert2 returns, visible keeps its default false
			// and the slot is skipped.
			foreach (var dataPropertyData in dataPropertyDatas) {
				// 不可視データは想定の各データ合計数枚 - 可視データ数 存在する
				// 該当データを飛ばしていく
				if (!_measurementConditionToVisibleMeasuredDataDictionary.TryGetValue(
					    Tuple.Create(dataPropertyData.SpecularComponent,
					    dataPropertyData.UvCondition, dataCount), out bool visible)) {
					// ディクショナリ定義漏れはプログラムのバグ
					WelrevelAssert.Assert2(false, "想定外の入力");
				}

				// Skipping still advances dataCount so the next slot keeps its true position;
				// without it every later slot would be read with another slot's specular component
				// and UV condition.
				if (visible == false) {
					// 不可視データはスキップ
					dataCount++;
					continue;
				}

				// The component comes from the mode and position, not from the item: mode
				// SCI_SCE_SCICut_SCECut gives SCE at position 3 and SCI at position 2. Geometry
				// and the library SpecularComponent derive from it and become CM2500c fixed values
				// when that device is detected.
				var specularComponent =
					BuildCM2600SpecularComponent(oldMeasurementMode, dataCount);
				var geometry = GetGeometry(specularComponent, sensorInfo);
				var specularComponentProp =
					GetSpecularComponent(specularComponent, sensorInfo);

				// Same lookup for the UV condition, e.g. mode SCI_SCICut_SCIAdjust yields Cut400
				// at position 1 and Adjust at position 2.
				var uvCondition = BuildUvCondition(oldMeasurementMode, dataCount);
				var sensorUserCalibrationMode = (status.IsUserCalibrationMode)
					? SensorUserCalibrationMode.True
					: SensorUserCalibrationMode.False;

				// For Cut400 slots the first four spectral values are rewritten in place before
				// the spectrum is built; other conditions leave the array as received.
				var dataValue = BuildSpectrumWavelengthData(dataPropertyData.DataValue,
					uvCondition, dataPropertyData.UvCut);

				var uvCut = ConvertUvCut(dataPropertyData.UvCut);

				DateTimeOffset? calibratedDate = null;

				MeasuredDataComponentBuilder specBuilder = null;
				// The spectrum component carries the in- or out-of-warranty-range status and,
				// except on CM2500c, the specular component.
				specBuilder = CreateMeasuredDataSpec(dataBuilder, specularComponentProp,
					dataValue, dataPropertyData.IsOutOfRange);
				// User calibration mode looks up the user-type history and adds the user plate ID
				// only when one is set; otherwise the white-type history and the white plate ID
				// are used. The same nullable date also goes into CalibratedDate below.
				if (status.IsUserCalibrationMode) {
					calibratedDate = GetCalibrationDate(status.CalibrationHistories,
						sensorInfo.Name.Value, sensorInfo.Serial.Value,
						CalibrationHistory.CalibrationTypeEnum.User, measurementArea,
						specularComponentProp, uvCondition);
					specBuilder.Property(new UserCalibratedDate(calibratedDate));
					if (status.UserCalibrationPlateID != null) {
						specBuilder.Property(new UserCalibrationPlateID(
							status.UserCalibrationPlateID.DispString));
					}
				} else {
					calibratedDate = GetCalibrationDate(status.CalibrationHistories,
						sensorInfo.Name.Value, sensorInfo.Serial.Value,
						CalibrationHistory.CalibrationTypeEnum.White, measurementArea,
						specularComponentProp, uvCondition);
					specBuilder.Property(new WhiteCalibratedDate(calibratedDate));
					specBuilder.Property(
						new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
				}

				// GG coefficients are picked by position, ggCoefList[0] for SCI and ggCoefList[1]
				// for SCE, so the list needs two entries once any SCE slot is kept; NotAvailable
				// on CM2500c keeps the null parameter.
				IGGOutputParameter ggOutputParameter = NullGGOutputParameter.GetNullGGOutput;
				if (specularComponentProp == SpecularComponent.SCI) {
					ggOutputParameter = ggCoefList[0];
				} else if (specularComponentProp == SpecularComponent.SCE) {
					ggOutputParameter = ggCoefList[1];
				}

				// Properties shared by each kept slot: fixed device traits, the per-slot geometry
				// and GG coefficient, and the measurement-wide date, area, warnings and
				// calibration date.
				specBuilder.Property(sensorUserCalibrationMode)
					.Property(measuredDate)
					.Property(MeasuredType.Reflectance)
					.Property(geometry)
					.Property(BandPassCorrection.HasCorrection)
					.Property(DeviceLightSource.Xenon)
					.Property(DevicePolarization.None)
					.Property(DeviceManufacture.DradeVio)
					.Property(sensorInfo.FirmwareVersion)
					.Property(new GanzGriesserCoefficient(ggOutputParameter))
					.Property(measurementArea)
					.Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()))
					.Property(new CalibratedDate(calibratedDate));
				// The UV condition, and for Cut400 slots the cut mode, are attached only when the
				// sensor name differs from CM2500c_Name; GetUvCut throws ArgumentException if a
				// Cut400 slot reports a cut code other than Zero_Copy or Wavelength_Copy.
				if ((string)sensorInfo.Name != CM2600dDeviceVariationUtils.CM2500c_Name) {
					specBuilder.Property(uvCondition);
					if (uvCondition == UvCondition.Cut400) {
						specBuilder.Property(GetUvCut(dataPropertyData.UvCut));
					} else if ((string)sensorInfo.Name ==
					           CM2600dDeviceVariationUtils.CM2500c_Name) {
						specBuilder.Property(UvCut.Unknown);
					}
				}

				// The annual calibration date is attached only when IsDateTimeOffset accepts the
				// stored value.
				if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate)) {
					specBuilder.Property(
						new AnnualCalibrationDate(status.LastAnnualCalibrationDate));
				}

				// Advanced for kept slots as well, matching the skip branch, so positions stay
				// contiguous.
				dataCount++;
			}

			// Build runs once after all slots, so an exception in any slot returns no partial
			// result.
			return dataBuilder.Build();
		}

		//--------------------------------------------------------------------
		internal MeasuredData CreateMeasuredDataForSample(
			SensorInfo sensorInfo,
			SensorStatus status,
			SampleDataProperty property,
			IList<DataPropertyData> dataPropertyDatas) {
			// Sample data always carries the Uploaded attribute, regardless of any forced
			// attribute.
			var dataBuilder = new CM2600dDataBuilder(DataAttribute.Uploaded, sensorInfo);

			var measurementArea = GetMeasurementArea(property.MeasurementArea, sensorInfo);
			// The date comes from the six-element Date array through GetMeasuredDate.
			var measuredDate = new MeasuredDate(GetMeasuredDate(property));
			// One UV condition covers the whole sample: NORMAL, CUT and ADJUST map to Full, Cut
			// and Adjust, anything else to None.
			var uvCondition = ConvertUvCondition(property.UvCondition);

			// Unlike the measure path, no slot is skipped and each item's own specular component
			// is used; on non-CM2500c devices a value other than SCI or SCE hits the assertion in
			// GetSpecularComponent.
			foreach (var dataPropertyData in dataPropertyDatas) {
				var specularComponent =
					GetSpecularComponent(dataPropertyData.SpecularComponent, sensorInfo);
				var geometry = GetGeometry(dataPropertyData.SpecularComponent, sensorInfo);

				MeasuredDataComponentBuilder specBuilder = null;
				specBuilder = CreateMeasuredDataSpec(dataBuilder, specularComponent,
					dataPropertyData.DataValue, dataPropertyData.IsOutOfRange);

				// Plate IDs go only on spectrum builders: in user mode the user plate when one is
				// set, otherwise the white plate; this path adds no calibration dates.
				if (specBuilder is SpectrumBuilder) {
					if (status.IsUserCalibrationMode) {
						if (status.UserCalibrationPlateID != null) {
							specBuilder.Property(new UserCalibrationPlateID(
								status.UserCalibrationPlateID.DispString));
						}
					} else {
						specBuilder.Property(
							new WhiteCalibrationPlateID(
								status.WhiteCalibrationPlateID.DispString));
					}
				}

				// Same fixed traits as the measure path plus DeviceClass.Spot, the sample-wide UV
				// condition and the sample number as DataNumber; no GG coefficient, warnings or
				// user-calibration flag are added here.
				specBuilder.Property(measuredDate)
					.Property(MeasuredType.Reflectance)
					.Property(geometry)
					.Property(BandPassCorrection.HasCorrection)
					.Property(DeviceLightSource.Xenon)
					.Property(DevicePolarization.None)
					.Property(DeviceManufacture.DradeVio)
					.Property(sensorInfo.FirmwareVersion)
					.Property(DeviceClass.Spot)
					.Property(uvCondition)
					.Property(measurementArea)
					.Property(new DataNumber(property.SampleNumber));

				if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate)) {
					specBuilder.Property(
						new AnnualCalibrationDate(status.LastAnnualCalibrationDate));
				}
			}

			return dataBuilder.Build();
		}

		//--------------------------------------------------------------------
		internal MeasuredData CreateMeasuredDataForTarget(
			SensorInfo sensorInfo,
			SensorStatus status,
			TargetDataProperty property,
			IList<DataPropertyData> dataPropertyDatas) {
			// Each target item becomes either a spectrum or a color component, chosen by the
			// property's DataAttribute.
			var dataBuilder = new CM2600dDataBuilder(DataAttribute.Uploaded, sensorInfo);

			var measurementArea = GetMeasurementArea(property.MeasurementArea, sensorInfo);
			var measuredDate = new MeasuredDate(GetMeasuredDate(property));
			var uvCondition = ConvertUvCondition(property.UvCondition);

			foreach (var dataPropertyData in dataPropertyDatas) {
				var specularComponent =
					GetSpecularComponent(dataPropertyData.SpecularComponent, sensorInfo);
				var geometry = GetGeometry(dataPropertyData.SpecularComponent, sensorInfo);

				MeasuredDataComponentBuilder specBuilder = null;
				// DataAttribute 0 means spectrum; any other value takes the color branch.
				if (IsSpec(property)) {
					specBuilder = CreateMeasuredDataSpec(dataBuilder, specularComponent,
						dataPropertyData.DataValue, dataPropertyData.IsOutOfRange);
				} else if (IsColor(property)) {
					// Color items bring their own observer, illuminant and color space code; the
					// first three DataValue entries are read as coordinates, so DataValue needs at
					// least three elements.
					if (dataPropertyData is DataPropertyDataColor color) {
						var observer = color.Observer;
						var illuminant = color.Illuminant;
						var colorSpace = GetColorSpace(color.ColorSpace);
						var valueX = dataPropertyData.DataValue[0];
						var valueY = dataPropertyData.DataValue[1];
						var valueZ = dataPropertyData.DataValue[2];
						// Lab and Hunter Lab values are inverted to XYZ through
						// CalcColor.CalculateInvert with the item's observer and illuminant; XYZ
						// values pass through unchanged.
						if (colorSpace == ColorSpace.Lab) {
							var observationConditionItem = new ObservationConditionItem {
								Observer = observer,
								Illuminant = illuminant
							};
							var colorXYZ = CalcColor.CalculateInvert(
								1101,
								observationConditionItem,
								new[] { valueX, valueY, valueZ });

							valueX = colorXYZ.X;
							valueY = colorXYZ.Y;
							valueZ = colorXYZ.Z;
						} else if (colorSpace == ColorSpace.Hunter_Lab) {
							var observationConditionItem = new ObservationConditionItem {
								Observer = observer,
								Illuminant = illuminant
							};
							var colorXYZ = CalcColor.CalculateInvert(
								1601,
								observationConditionItem,
								new[] { valueX, valueY, valueZ });

							valueX = colorXYZ.X;
							valueY = colorXYZ.Y;
							valueZ = colorXYZ.Z;
						}

						// The component stores XYZ, while OriginalColorSpace and the ColorSpace
						// property record the space the values arrived in.
						specBuilder = dataBuilder.NewColor(observer, illuminant, valueX, valueY, valueZ)
							.OriginalColorSpace(colorSpace.Value)
							.Property(colorSpace);
						// CM2500c yields NotAvailable, which is left off the component, as in
						// CreateMeasuredDataSpec.
						if (specularComponent != SpecularComponent.NotAvailable) {
							specBuilder.Property(specularComponent);
						}
					}
				}

				// Color components get no plate ID; only spectrum builders do.
				if (specBuilder is SpectrumBuilder) {
					if (status.IsUserCalibrationMode) {
						if (status.UserCalibrationPlateID != null) {
							specBuilder.Property(new UserCalibrationPlateID(
								status.UserCalibrationPlateID.DispString));
						}
					} else {
						specBuilder.Property(
							new WhiteCalibrationPlateID(
								status.WhiteCalibrationPlateID.DispString));
					}
				}

				// Same common properties as the sample path, without DataNumber.
				specBuilder.Property(measuredDate)
					.Property(MeasuredType.Reflectance)
					.Property(geometry)
					.Property(BandPassCorrection.HasCorrection)
					.Property(DeviceLightSource.Xenon)
					.Property(DevicePolarization.None)
					.Property(DeviceManufacture.DradeVio)
					.Property(sensorInfo.FirmwareVersion)
					.Property(DeviceClass.Spot)
					.Property(uvCondition)
					.Property(measurementArea);

				if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate)) {
					specBuilder.Property(
						new AnnualCalibrationDate(status.LastAnnualCalibrationDate));
				}
			}

			return dataBuilder.Build();
		}

		//--------------------------------------------------------------------
		private DataAttribute GetDataAttribute(DataAttribute dataAttribute) {
			// HasValue separates the demo constructor from the parameterless one, which leaves the
			// field null.
			if (_forceDataAttribute.HasValue) {
				return _forceDataAttribute.Value;
			} else {
				return dataAttribute;
			}
		}

		//--------------------------------------------------------------------
		private ColorXYZ CreateColorXYZ(double valueX, double valueY, double valueZ, IlluminantEnum illuminant,
			ObserverEnum observer) {
			// Builds a standalone XYZ value tagged Uploaded from raw coordinates, illuminant and
			// observer.
			var xyzBuilder = new XYZBuilder(DataAttribute.Uploaded);
			xyzBuilder.XYZ(valueX, valueY, valueZ);
			xyzBuilder.Illuminant(illuminant);
			xyzBuilder.Observer(observer);

			return xyzBuilder.Build();
		}

		//--------------------------------------------------------------------
		private MeasuredDataComponentBuilder CreateMeasuredDataSpec(
			CM2600dDataBuilder dataBuilder,
			SpecularComponent specularComponent,
			double[] dataValue, bool isOutOfRange) {
			// The returned builder is the one callers keep chaining properties onto; nothing else
			// is handed back to dataBuilder before Build.
			MeasuredDataComponentBuilder specBuilder = null;
			specBuilder = dataBuilder.NewSpectrum(dataValue)
				.Property(isOutOfRange
					? MeasuredDataStatus.OutofWarrantRange
					: MeasuredDataStatus.InWarrantRange); // データのステータスを取得する
			// CM2500c devices get NotAvailable, and that value is not stored as a property.
			if (specularComponent != SpecularComponent.NotAvailable) {
				specBuilder.Property(specularComponent);
			}

			return specBuilder;
		}

		//--------------------------------------------------------------------
		private UvCondition
			ConvertUvCondition(CM2600dConst.CM2600dMeasUvConditionEnum uvCondition) {
			// Any code other than the three handled ones becomes None rather than failing.
			if (uvCondition == CM2600dConst.CM2600dMeasUvConditionEnum.NORMAL) {
				return UvCondition.Full;
			} else if (uvCondition == CM2600dConst.CM2600dMeasUvConditionEnum.CUT) {
				return UvCondition.Cut;
			} else if (uvCondition == CM2600dConst.CM2600dMeasUvConditionEnum.ADJUST) {
				return UvCondition.Adjust;
			} else {
				return UvCondition.None;
			}
		}

		//--------------------------------------------------------------------
		static internal MeasurementArea GetMeasurementArea(
			CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, SensorInfo info) {
			// The CM2500c check takes precedence over the requested area: that device is always 7
			// mm.
			if (CM2600dDeviceVariationUtils.IsCM2500c(info)) {
				return MeasurementArea._7mm;
			}

			// Only MAV maps to the 8 mm area; every other code falls through to SAV 3 mm.
			if (measurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV) {
				return MeasurementArea.MAV_8mm;
			} else {
				return MeasurementArea.SAV_3mm;
			}
		}

		//--------------------------------------------------------------------
		private SpecularComponent GetSpecularComponent(
			CM2600dConst.CM2600dSpecularComponentEnum specularComponent, SensorInfo info) {

			// Starts null, so an unhandled code such as SCI_SCE returns null if Assert2 returns.
			SpecularComponent ret = null;
			if (CM2600dDeviceVariationUtils.IsCM2500c(info)) {
				ret = SpecularComponent.NotAvailable;
			} else {
				switch (specularComponent) {
					case CM2600dConst.CM2600dSpecularComponentEnum.SCI:
						ret = SpecularComponent.SCI;
						break;
					case CM2600dConst.CM2600dSpecularComponentEnum.SCE:
						ret = SpecularComponent.SCE;
						break;
					default:
						WelrevelAssert.Assert2(false,
							"定義外の値を受信しています : " + specularComponent.ToString());
						break;
				}
			}
			return ret;
		}

		//--------------------------------------------------------------------
		private Geometry GetGeometry(CM2600dConst.CM2600dSpecularComponentEnum specularComponent, SensorInfo info) {
			// CM2500c has a single geometry regardless of the component.
			if (CM2600dDeviceVariationUtils.IsCM2500c(info)) {
				return Geometry.Geo_45_a0;
			}
			// SCI and SCE map to their two geometries; any other code, such as SCI_SCE, yields
			// Geo_Applicable without asserting.
			switch (specularComponent) {
				case CM2600dConst.CM2600dSpecularComponentEnum.SCI:
					return Geometry.Geo_di8;
				case CM2600dConst.CM2600dSpecularComponentEnum.SCE:
					return Geometry.Geo_de8;
				default:
					return Geometry.Geo_Applicable;
			}
		}

		//--------------------------------------------------------------------
		private ColorSpace GetColorSpace(int colorSpace) {
			// Only codes 0, 4 and 6 are recognized; others assert and, if Assert2 returns, give
			// null.
			ColorSpace ret = null;
			switch (colorSpace) {
				case 0:
					ret = ColorSpace.Lab;
					break;
				case 4:
					ret = ColorSpace.XYZ;
					break;
				case 6:
					ret = ColorSpace.Hunter_Lab;
					break;
				default:
					WelrevelAssert.Assert2(false,
						"定義外の値を受信しています : " + colorSpace.ToString());
					break;
			}

			return ret;
		}

		//--------------------------------------------------------------------
		private DateTimeOffset GetMeasuredDate(SampleDataProperty properties) {
			// Date holds year, month, day, hour, minute and second in that order; the DateTime has
			// unspecified kind, so DateTimeOffset applies the local time zone offset, and an
			// out-of-range part makes DateTime throw ArgumentOutOfRangeException.
			return new DateTimeOffset(new DateTime(
				properties.Date[0], properties.Date[1], properties.Date[2],
				properties.Date[3], properties.Date[4], properties.Date[5]));
		}

		/// <summary>
		/// Same conversion for target properties, which use the same six-part Date layout.
		/// </summary>
		private DateTimeOffset GetMeasuredDate(TargetDataProperty properties) {
			return new DateTimeOffset(new DateTime(
				properties.Date[0], properties.Date[1], properties.Date[2],
				properties.Date[3], properties.Date[4], properties.Date[5]));
		}

		//--------------------------------------------------------------------
		private bool IsSpec(TargetDataProperty property) {
			// Spectrum targets are marked by DataAttribute 0.
			return property.DataAttribute == 0;
		}

		/// <summary>
		/// Any non-zero attribute counts as color data.
		/// </summary>
		private bool IsColor(TargetDataProperty property) {
			return !IsSpec(property);
		}
		//--------------------------------------------------------------------
		private CM2600dConst.CM2600dSpecularComponentEnum BuildCM2600SpecularComponent(
			CM2600dConst.CM2600dMeasurementModeEnum measurementMode,
			int dataNumber) {
			// The initializer is always overwritten by TryGetValue; a missing (mode, position) key
			// asserts and then yields the enum's default value. Valid positions run from 0 to the
			// mode's count in _dataCountDictionary minus one.
			CM2600dConst.CM2600dSpecularComponentEnum specularComponent =
				CM2600dConst.CM2600dSpecularComponentEnum.SCI;
			if (!_specularComponentDictionary.TryGetValue(
				    Tuple.Create(measurementMode, dataNumber), out specularComponent)) {
				WelrevelAssert.Assert2(false, "想定外の入力");
			}

			return specularComponent;
		}

		//--------------------------------------------------------------------
		private UvCondition BuildUvCondition(
			CM2600dConst.CM2600dMeasurementModeEnum measurementMode,
			int dataNumber) {
			// Each mode has positions 0 through its count minus one, e.g. the six-part mode reads
			// Full, Full, Cut400, Cut400, Adjust, Adjust; a miss asserts and returns null.
			UvCondition uvCondition = null;
			if (!_uvConditionDictionary.TryGetValue(
				    Tuple.Create(measurementMode, dataNumber), out uvCondition)) {
				WelrevelAssert.Assert2(false, "想定外の入力");
			}

			return uvCondition;
		}

		//--------------------------------------------------------------------
		private double[] BuildSpectrumWavelengthData(
			double[] data, UvCondition uvCondition, CM2600dConst.CM2600dUvCutEnum uvCut) {
			// Only Cut400 slots are rewritten; the array is modified in place, so the caller's
			// DataValue changes as well.
			if (uvCondition != UvCondition.Cut400) {
				return data;
			}

			// With Wavelength_Copy, [a, b, c, d, e, …] becomes [e, e, e, e, e, …]; any other cut
			// code sets the first four to 0.0. The array needs at least five values.
			for (int i = 0; i < 4; i++) {
				if (uvCut == CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy) {
					data[i] = data[4];
				} else {
					data[i] = 0.0;
				}
			}

			return data;
		}

		/// <summary>
		/// Maps the two cut codes to library values; any other code throws ArgumentException, since
		/// a Cut400 slot is expected to report one of them.
		/// </summary>
		private UvCut GetUvCut(CM2600dConst.CM2600dUvCutEnum uvCut) {
			switch (uvCut) {
				case CM2600dConst.CM2600dUvCutEnum.Zero_Copy:
					return UvCut.ZeroCopy;
				case CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy:
					return UvCut.WavelentghCopy;
				default:
					throw new ArgumentException(string.Format(
						@"{0}はそもそもCUTに対応していない可能性がありますが、計測UVCUTが取得できました。
				恐らくはデバイス、アプリケーションにおける実装バグ、もしくはRequest、Responseの通信不正です。", uvCut));
			}
		}

		//--------------------------------------------------------------------
		internal int MeasurementDataCount(
			CM2600dConst.CM2600dMeasurementModeEnum measurementMode) {
			// SCI has 1 slot, the two-part modes 2, SCI_SCICut_SCIAdjust 3, the four-part mode 4
			// and the six-part mode 6, each matching that mode's positions in the UV and specular
			// tables; an unknown mode asserts and returns 0.
			var count = 0;
			if (!_dataCountDictionary.TryGetValue(measurementMode, out count)) {
				WelrevelAssert.Assert2(false, "想定外の入力");
			}

			return count;
		}

		//--------------------------------------------------------------------
		private DateTimeOffset? GetCalibrationDate(
			ICalibrationHistories histories,
			string instrumentName, string serialNumber,
			CalibrationHistory.CalibrationTypeEnum calibrationType,
			MeasurementArea measArea, SpecularComponent specularComponent,
			UvCondition uvCondition) {
			// The history key combines device name and serial with integer values for reflectance,
			// area, specular component, calibration type and UV condition; specularComponent and
			// uvCondition are both dereferenced, so neither may be null.
			return histories.GetCaibrationDate(
				instrumentName, serialNumber,
				(int)MeasuredType.Reflectance.Value, (int)measArea.Value,
				(int)specularComponent.Value, (int)calibrationType, (int)uvCondition.Value);
		}

		//--------------------------------------------------------------------
		private UvCutEnum ConvertUvCut(CM2600dConst.CM2600dUvCutEnum src) {
			// Codes other than Zero_Copy and Wavelength_Copy keep the -1 value cast to UvCutEnum.
			UvCutEnum dest = (UvCutEnum)(-1); //初期値を初期化

			switch (src) {
				case CM2600dConst.CM2600dUvCutEnum.Zero_Copy:
					dest = UvCutEnum.Zero_Copy;
					break;
				case CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy:
					dest = UvCutEnum.Wavelentgh_Copy;
					break;
			}

			return dest;
		}

		//--------------------------------------------------------------------
		private DataAttribute? _forceDataAttribute;
	}
}
