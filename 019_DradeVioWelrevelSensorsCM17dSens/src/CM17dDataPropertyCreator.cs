/*
 * Builds MeasuredData results from CMMISDK measurement records with CM17dDataBuilder, for three
 * sources: a live device measurement, a stored sample and a stored target. Each DataPropertyData
 * entry becomes one spectrum or colour component. The component is tagged with specular component
 * and geometry, measurement area, calibration plate IDs and dates, warnings, the Ganz-Griesser
 * coefficient and fixed device facts. Records in opacity mode are split into their SPEC and
 * BACKBLACK entries, built as two results and joined by MeasuredOpacityDataBuilder.
 * MergeMeasuredDatas joins the spectra of several compatible results into one. The only state is
 * an optional forced data attribute, which overrides the attribute in the measure and merge paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    internal class CM17dDataPropertyCreator
    {
        /// <summary>
        /// When set, GetDataAttribute returns this value instead of the one the caller asks for. It
        /// stays null for instances made with the parameterless constructor.
        /// </summary>
        private DataAttribute? _forceDataAttribute;

        /// <summary>
        /// Leaves the forced attribute null, so every result keeps the attribute chosen by the
        /// calling method.
        /// </summary>
        internal CM17dDataPropertyCreator()
        {
        }

        private CM17dDataPropertyCreator(DataAttribute forceDataAttribute)
        {
            _forceDataAttribute = forceDataAttribute;
        }

        /// <summary>
        /// Every result built through GetDataAttribute from this instance is marked Demo instead of
        /// ManualInput. Sample and target results are not affected, because they pass Uploaded
        /// directly.
        /// </summary>
        internal static CM17dDataPropertyCreator CreateInstanceForDemo()
        {
            return new CM17dDataPropertyCreator(forceDataAttribute: DataAttribute.Demo);
        }

        #region Supports Device IF
        /// <summary>
        /// Each entry in dataPropertyDatas adds one spectrum to a single builder, so the result
        /// holds one component per entry. The entry's data type alone picks SCI or SCE, because
        /// SC_NONE is passed as the record's specular component. The sample image, if any, is
        /// attached once to the whole result.
        /// </summary>
        internal MeasuredData CreateMeasuredDataForMeasure(SensorInfo sensorInfo, SensorStatus status, SensorWarningStatus warnings, CM17dConst.CM17dMeasurementAreaEnum measurementArea, IList<DataPropertyData> dataPropertyDatas, Bitmap sampleImage, int measurementAreaPixelSize, IList<IGGOutputParameter> ggCoefList)
        {
            CM17dDataBuilder dataBuilder = new CM17dDataBuilder(GetDataAttribute(DataAttribute.ManualInput), sensorInfo);
            MeasuredDate measuredDate = new(DateTimeOffset.Now);
            foreach (DataPropertyData dataPropertyData in dataPropertyDatas)
            {
                _CMMISDK_DataType dataType = dataPropertyData.DataType;
                // Keeps only the first WavelengthSize values. For example, 40 values with
                // WavelengthSize 31 keep indices 0 to 30, and an array with 20 values is kept
                // whole.
                double[] dataValue = dataPropertyData.Data.data.Where((x, i) => i < sensorInfo.WavelengthSize).ToArray();
                // Area and specular component are converted here only to key the
                // calibration-history lookups below. ConvertSpecularComponent maps only plain
                // DATATYPE_SCI and DATATYPE_SCE; every other type gives NotAvailable.
                MeasurementArea convertedMeasurementArea = ConvertMeasurementArea(measurementArea, dataType);
                SpecularComponent specularComponent = ConvertSpecularComponent(dataType);
                MeasuredDataComponentBuilder dataBuilderSpec = null;
                dataBuilderSpec = CreateMeasuredDataSpec(dataBuilder, measurementArea, _CMMISDK_SpecularComponent.SC_NONE, dataType, dataValue, dataPropertyData.Status);
                // These defaults mean White is used when not in user mode. The date stays null for
                // a component that is not a SpectrumBuilder, and CalibratedDate below then
                // receives null.
                CalibrationHistory.CalibrationTypeEnum calibrationType = CalibrationHistory.CalibrationTypeEnum.White;
                DateTimeOffset? calibrationDate = default;

                if (dataBuilderSpec is SpectrumBuilder)
                {
                    // In user calibration mode the user plate ID is added only when one exists,
                    // and the user calibration date is looked up. Otherwise the white plate ID and
                    // white calibration date are added. Both paths query the histories with the
                    // instrument name, serial, area and specular component.
                    if (status.IsUserCalibrationMode)
                    {
                        if (status.UserCalibrationPlateID != null)
                        {
                            dataBuilderSpec.Property(new UserCalibrationPlateID(status.UserCalibrationPlateID.DispString));
                        }

                        calibrationType = CalibrationHistory.CalibrationTypeEnum.User;
                        calibrationDate = GetCalibrationDate(status.CalibrationHistories, sensorInfo.Name.Value, sensorInfo.Serial.Value, calibrationType, convertedMeasurementArea, specularComponent);
                        dataBuilderSpec.Property(new UserCalibratedDate(calibrationDate));
                    }
                    else
                    {
                        calibrationDate = GetCalibrationDate(status.CalibrationHistories, sensorInfo.Name.Value, sensorInfo.Serial.Value, calibrationType, convertedMeasurementArea, specularComponent);
                        dataBuilderSpec
                            .Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString))
                            .Property(new WhiteCalibratedDate(calibrationDate));
                    }
                }

                // The initial null coefficient is replaced in both branches. Index 0 is used for
                // SCI and index 1 for SCE and NotAvailable. Unlike GetGGCoef, the list is indexed
                // directly, so the caller must supply at least two entries.
                IGGOutputParameter masterGGCoef = NullGGOutputParameter.GetNullGGOutput;

                if (specularComponent == SpecularComponent.SCI)
                {
                    masterGGCoef = ggCoefList[0];
                }
                else
                {
                    masterGGCoef = ggCoefList[1];
                }

                // CalibratedDate repeats the date found for the user or white calibration above.
                // All components of one call share the same MeasuredDate, taken once before the
                // loop.
                dataBuilderSpec
                    .Property(measuredDate)
                    .Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()))
                    .Property(new GanzGriesserCoefficient(masterGGCoef))
                    .Property(new CalibratedDate(calibrationDate))
                    .Property(new InspectionDate(status.InspectionExecutionResult.LastInspectionDate))
                    .Property(new InspectionResult(status.InspectionExecutionResult.InspectionStatus));

                // AnnualCalibrationDate is added only when IsDateTimeOffset accepts the status
                // value, which makes the cast below succeed.
                if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate))
                {
                    dataBuilderSpec.Property(new AnnualCalibrationDate((DateTimeOffset)status.LastAnnualCalibrationDate));
                }
            }

            if (sampleImage != null)
            {
                // The image belongs to the whole result rather than to each spectrum, and it
                // carries the pixel size of the measurement area.
                dataBuilder.Property(new SampleImage(sampleImage, measurementAreaPixelSize));
            }

            return dataBuilder.Build();
        }

        /// <summary>
        /// Every spectrum of every input is copied, with its raw data and all properties except
        /// three, into one new result in input order. Its attribute is ManualInput unless the
        /// instance forces another.
        /// </summary>
        internal MeasuredData MergeMeasuredDatas(IEnumerable<MeasuredData> measuredDataList, SensorInfo sensorInfo)
        {
            // First() runs before the merge check. An empty sequence therefore throws
            // InvalidOperationException instead of WelrevelSensorException.
            MeasuredData firstData = measuredDataList.First();
            // Failing any rule in CanMergeData ends the call with WelrevelSensorException before
            // anything is built.
            if (!CanMergeData(measuredDataList, sensorInfo))
            {
                throw new WelrevelSensorException("unknown");
            }

            var mergedDataBuilder = new CM17dDataBuilder(GetDataAttribute(DataAttribute.ManualInput), sensorInfo);
            // Only the first entry decides whether spectra are copied. When it has no spectrum
            // data, the merged result is built with no components.
            if (firstData.HasSpectrumData())
            {
                //Spectrumプロパティ系
                foreach (MeasuredData data in measuredDataList)
                {
                    foreach (Spectrum spectrum in data.Spectrums)
                    {
                        SpectrumBuilder spectrumBuilder = mergedDataBuilder.NewSpectrum(spectrum.RawData());
                        foreach (var prop in spectrum.Properties)
                        {
                            // BandPassCorrection, DevicePolarization and DeviceSerialNo are
                            // dropped from each copied spectrum; every other property is carried
                            // over unchanged.
                            if (prop.Key != PropertyCode.BandPassCorrection && prop.Key != PropertyCode.DevicePolarization && prop.Key != PropertyCode.DeviceSerialNo)
                            {
                                spectrumBuilder.Property(prop.Value);
                            }
                        }
                    }
                }
            }

            return mergedDataBuilder.Build();
        }

        /// <summary>
        /// Accepts only two or more results in which none belongs to a group, meaning every
        /// Traits.Type is None. When the first result has spectra, each result's first spectrum
        /// must also carry the sensor's serial number as its display string. For example, three
        /// ungrouped results with matching serials pass, and a single result fails.
        /// </summary>
        private bool CanMergeData(IEnumerable<MeasuredData> datas, SensorInfo sensorInfo)
        {
            // Count(), All() and First() each enumerate the sequence again, so a lazily produced
            // sequence is walked several times here and again during the merge.
            if (datas.Count() < 2)
            {
                return false;
            }

            if (!datas.All(x => x.Traits.Type == GroupTraitType.None))
            {
                return false;
            }

            //反射率データは機器シリアル番号が一致しているか
            if (datas.First().HasSpectrumData() && !datas.All(x => x.Spectrums.First().Properties[PropertyCode.DeviceSerialNo].DispString == sensorInfo.Serial.DispString))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Supports Sample

        /// <summary>
        /// Sample results always get the Uploaded attribute, whatever the forced attribute is. When
        /// meas_mode is 3, the SPEC entries build dataW and the BACKBLACK entries build dataB. Both
        /// are built from the same record and sample number, then joined under the instrument UUID.
        /// </summary>
        internal MeasuredData CreateMeasuredDataForSample(SensorInfo sensorInfo, SensorStatus status, CMMISDK_SamplePropertyAll property, IList<DataPropertyData> dataPropertyDatas, int instrumentSampleNumber, IList<IGGOutputParameter> ggCoefList = null)
        {
            MeasuredData data = null;
            DataAttribute dataAttribute = DataAttribute.Uploaded;

            if (IsOpacity(property))
            {
                MeasuredData dataW = CreateMeasuredDataForSampleMain(sensorInfo, status, property, new List<DataPropertyData>(dataPropertyDatas.Where(x => x.DataType == _CMMISDK_DataType.DATATYPE_SPEC)), dataAttribute, instrumentSampleNumber, ggCoefList);
                MeasuredData dataB = CreateMeasuredDataForSampleMain(sensorInfo, status, property, new List<DataPropertyData>(dataPropertyDatas.Where(x => x.DataType == _CMMISDK_DataType.DATATYPE_BACKBLACK)), dataAttribute, instrumentSampleNumber, ggCoefList);
                MeasuredOpacityDataBuilder opacityDataBuilder = new MeasuredOpacityDataBuilder(dataW, dataB, dataAttribute);
                opacityDataBuilder.UuidFromInstrument(property.uuid);
                data = opacityDataBuilder.Build();
            }
            else
            {
                // Outside opacity mode, every entry goes into a single result.
                data = CreateMeasuredDataForSampleMain(sensorInfo, status, property, dataPropertyDatas, dataAttribute, instrumentSampleNumber, ggCoefList);
            }
            return data;
        }

        /// <summary>
        /// The measurement date comes from property.date and the area from meas_area. The record's
        /// meas_scie decides SCI or SCE for SPEC and BACKBLACK entries. Spectra get only the white
        /// plate ID, with no user-mode check and no calibration date. Every component gets the
        /// sample number as DataNumber, and the result takes the instrument UUID.
        /// </summary>
        internal MeasuredData CreateMeasuredDataForSampleMain(SensorInfo sensorInfo, SensorStatus status, CMMISDK_SamplePropertyAll property, IList<DataPropertyData> dataPropertyDatas, DataAttribute dataAttribute, int instrumentSampleNumber, IList<IGGOutputParameter> ggCoefList)
        {
            CM17dDataBuilder dataBuilder = new CM17dDataBuilder(dataAttribute, sensorInfo);
            // An unreadable date in the record falls back to the current local time, so building
            // never stops on a bad date.
            MeasuredDate measuredDate = new(GetMeasuredDate(property.date));
            CM17dConst.CM17dMeasurementAreaEnum measurementArea = GetMeasurementArea(property);

            foreach (DataPropertyData dataPropertyData in dataPropertyDatas)
            {
                _CMMISDK_DataType dataType = dataPropertyData.DataType;
                double[] dataValue = dataPropertyData.Data.data.Where((x, i) => i < sensorInfo.WavelengthSize).ToArray();

                MeasuredDataComponentBuilder dataBuilderSpec = null;
                dataBuilderSpec = CreateMeasuredDataSpec(dataBuilder, measurementArea, (_CMMISDK_SpecularComponent)property.meas_scie, dataType, dataValue, dataPropertyData.Status);

                if (dataBuilderSpec is SpectrumBuilder)
                {
                    dataBuilderSpec
                        .Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                }

                // A null list, or one with fewer than two entries, yields the null coefficient
                // instead of an exception.
                IGGOutputParameter ggCoef = GetGGCoef(ggCoefList, dataType);

                dataBuilderSpec
                    .Property(measuredDate)
                    .Property(GetDeviceWarningsStatus(property))
                    .Property(new GanzGriesserCoefficient(ggCoef))
                    .Property(new DataNumber(instrumentSampleNumber));

                if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate))
                {
                    dataBuilderSpec.Property(new AnnualCalibrationDate((DateTimeOffset)status.LastAnnualCalibrationDate));
                }
            }
            return dataBuilder
                            .UuidFromInstrument(property.uuid)
                            .Build();
        }
        #endregion

        #region TargetIF

        /// <summary>
        /// Follows the same opacity split as the sample path. importFlag is forced to false for
        /// both opacity halves and passed through otherwise. It changes only how SetColorData
        /// treats colour values.
        /// </summary>
        internal MeasuredData CreateMeasuredDataForTarget(SensorInfo sensorInfo, SensorStatus status, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, CMMISDK_TargetPropertyAll property, IList<DataPropertyData> dataPropertyDatas, IList<IGGOutputParameter> ggCoefList = null, bool importFlag = false)
        {
            MeasuredData data = null;
            DataAttribute dataAttribute = DataAttribute.Uploaded;

            if (IsOpacity(property))
            {
                MeasuredData dataW = CreateMeasuredDataForTargetMain(sensorInfo, status, userIlluminantInfoDocumentData, property, new List<DataPropertyData>(dataPropertyDatas.Where(x => x.DataType == _CMMISDK_DataType.DATATYPE_SPEC)), dataAttribute, ggCoefList, false);
                MeasuredData dataB = CreateMeasuredDataForTargetMain(sensorInfo, status, userIlluminantInfoDocumentData, property, new List<DataPropertyData>(dataPropertyDatas.Where(x => x.DataType == _CMMISDK_DataType.DATATYPE_BACKBLACK)), dataAttribute, ggCoefList, false);
                MeasuredOpacityDataBuilder opacityDataBuilder = new MeasuredOpacityDataBuilder(dataW, dataB, dataAttribute);
                opacityDataBuilder.UuidFromInstrument(property.uuid);
                data = opacityDataBuilder.Build();
            }
            else
            {
                data = CreateMeasuredDataForTargetMain(sensorInfo, status, userIlluminantInfoDocumentData, property, dataPropertyDatas, dataAttribute, ggCoefList, importFlag);
            }

            return data;
        }

        /// <summary>
        /// IsSpec is judged once per record, so every entry in one call becomes either a spectrum
        /// or a colour component, never a mix. Spectra get the plate ID that matches the
        /// calibration mode, but no calibration date. Gloss components get the gloss plate ID when
        /// one exists.
        /// </summary>
        private MeasuredData CreateMeasuredDataForTargetMain(SensorInfo sensorInfo, SensorStatus status, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, CMMISDK_TargetPropertyAll property, IList<DataPropertyData> dataPropertyDatas, DataAttribute dataAttribute, IList<IGGOutputParameter> ggCoefList, bool importFlag = false)
        {
            CM17dDataBuilder dataBuilder = new CM17dDataBuilder(dataAttribute, sensorInfo);
            MeasuredDate measuredDate = new MeasuredDate(GetMeasuredDate(property.date));
            CM17dConst.CM17dMeasurementAreaEnum measurementArea = GetMeasurementArea(property);

            foreach (DataPropertyData dataPropertyData in dataPropertyDatas)
            {
                _CMMISDK_DataType dataType = dataPropertyData.DataType;
                double[] dataValue = dataPropertyData.Data.data.Where((x, i) => i < sensorInfo.WavelengthSize).ToArray();
                MeasuredDataComponentBuilder dataBuilderComponent = null;

                if (IsSpec(property))
                {
                    dataBuilderComponent = CreateMeasuredDataSpec(dataBuilder, measurementArea, (_CMMISDK_SpecularComponent)property.meas_scie, dataType, dataValue, dataPropertyData.Status);
                }
                else if (IsColor(property))
                {
                    dataBuilderComponent = CreateMeasuredDataColor(dataBuilder, userIlluminantInfoDocumentData, property, dataType, dataPropertyData, sensorInfo, importFlag);
                }

                if (dataBuilderComponent is SpectrumBuilder)
                {
                    // In user mode a missing user plate ID adds nothing, and the white plate ID is
                    // not used as a substitute.
                    if (status.IsUserCalibrationMode)
                    {
                        if (status.UserCalibrationPlateID != null)
                        {
                            dataBuilderComponent.Property(new UserCalibrationPlateID(status.UserCalibrationPlateID.DispString));
                        }
                    }
                    else
                    {
                        dataBuilderComponent.Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                    }
                }
                else if (dataBuilderComponent is GlossBuilder)
                {
                    if (status.GlossCalibrationPlateID != null)
                    {
                        dataBuilderComponent.Property(new GlossCalibrationPlateID(status.GlossCalibrationPlateID.DispString));
                    }
                }

                IGGOutputParameter ggCoef = GetGGCoef(ggCoefList, dataType);

                dataBuilderComponent
                    .Property(measuredDate)
                    .Property(GetDeviceWarningsStatus(property))
                    .Property(new GanzGriesserCoefficient(ggCoef));

                if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate))
                {
                    dataBuilderComponent.Property(new AnnualCalibrationDate((DateTimeOffset)status.LastAnnualCalibrationDate));
                }
            }
            return dataBuilder.UuidFromInstrument(property.uuid).Build();
        }

        /// <summary>
        /// For MAV, isGloss picks 10.7 mm over 8 mm. SAV always gives 3 mm, and any other value
        /// gives Unknown.
        /// </summary>
        internal static MeasurementArea ConvertMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum measurementArea, bool isGloss)
        {
            if (measurementArea == CM17dConst.CM17dMeasurementAreaEnum.MAV)
            {
                //MAV時は光沢値か重なり版なら10.7mmになる。それ以外は基本8mm
                if (isGloss)
                {
                    return MeasurementArea.MAV_10_7mm;
                }
                else
                {
                    return MeasurementArea.MAV_8mm;
                }
            }
            else if (measurementArea == CM17dConst.CM17dMeasurementAreaEnum.SAV)
            {
                return MeasurementArea.SAV_3mm;
            }
            else
            {
                return MeasurementArea.Unknown;
            }
        }

        /// <summary>
        /// Only meas_area 1 gives SAV; 0 and any other value give MAV.
        /// </summary>
        private CM17dConst.CM17dMeasurementAreaEnum GetMeasurementArea(CMMISDK_TargetPropertyAll property)
        {
            if (property.meas_area == 1)
            {
                return CM17dConst.CM17dMeasurementAreaEnum.SAV;
            }
            return CM17dConst.CM17dMeasurementAreaEnum.MAV;
        }

        /// <summary>
        /// Any data_attr other than SPEC or LAB counts as colour.
        /// </summary>
        private bool IsColor(CMMISDK_TargetPropertyAll property)
        {
            return !IsSpec(property);
        }

        /// <summary>
        /// For example, with the list [a, b], DATATYPE_SCI gives a and DATATYPE_SCE gives b.
        /// DATATYPE_SCI_UVFULL converts to NotAvailable and so also gives b.
        /// </summary>
        private IGGOutputParameter GetGGCoef(IList<IGGOutputParameter> ggCoefList, _CMMISDK_DataType dataType)
        {
            IGGOutputParameter ggCoef = NullGGOutputParameter.GetNullGGOutput;
            if (ggCoefList == null || ggCoefList.Count < 2)
            {
                return ggCoef;
            }

            if (ConvertSpecularComponent(dataType) == SpecularComponent.SCI)
            {
                ggCoef = ggCoefList[0];
            }
            else
            {
                ggCoef = ggCoefList[1];
            }
            return ggCoef;
        }

        /// <summary>
        /// For SPEC and BACKBLACK entries, meas_scie picks SCI with di:8 or SCE with de:8. For the
        /// SCI and SCE families, including the UV variants, the data type decides and meas_scie is
        /// ignored. Every spectrum then gets the same shared device properties, the sensor firmware
        /// version, the area and the entry's status.
        /// </summary>
        private MeasuredDataComponentBuilder CreateMeasuredDataSpec(CM17dDataBuilder dataBuilder, CM17dConst.CM17dMeasurementAreaEnum measurementArea, _CMMISDK_SpecularComponent meas_scie, _CMMISDK_DataType dataType, double[] dataValue, MeasuredDataStatus status)
        {
            SensorInfo sensorInfo = dataBuilder.SensorInfo;
            MeasuredDataComponentBuilder dataBuilderSpec = null;

            MeasurementArea convertedMeasurementArea = ConvertMeasurementArea(measurementArea, dataType);
            // The builder receives a new array, so the caller's array and the builder's data do
            // not share storage.
            double[] data = AdjustWavelangthData(dataValue, dataType);
            if (dataType == _CMMISDK_DataType.DATATYPE_SPEC || dataType == _CMMISDK_DataType.DATATYPE_BACKBLACK)
            {
                if (meas_scie == _CMMISDK_SpecularComponent.SC_SCI)
                {
                    dataBuilderSpec = dataBuilder
                        .NewSpectrum(data)
                        .Property(SpecularComponent.SCI)
                        .Property(Geometry.Geo_di8);
                }
                else if (meas_scie == _CMMISDK_SpecularComponent.SC_SCE)
                {
                    dataBuilderSpec = dataBuilder
                        .NewSpectrum(data)
                        .Property(SpecularComponent.SCE)
                        .Property(Geometry.Geo_de8);
                }
            }
            else if (dataType == _CMMISDK_DataType.DATATYPE_SCI
              || dataType == _CMMISDK_DataType.DATATYPE_SCI_UVFULL
              || dataType == _CMMISDK_DataType.DATATYPE_SCI_UVCUT
              || dataType == _CMMISDK_DataType.DATATYPE_SCI_UVADJ)
            {
                dataBuilderSpec = dataBuilder
                    .NewSpectrum(data)
                    .Property(SpecularComponent.SCI)
                    .Property(Geometry.Geo_di8);
            }
            else if (dataType == _CMMISDK_DataType.DATATYPE_SCE
              || dataType == _CMMISDK_DataType.DATATYPE_SCE_UVFULL
              || dataType == _CMMISDK_DataType.DATATYPE_SCE_UVCUT
              || dataType == _CMMISDK_DataType.DATATYPE_SCE_UVADJ)
            {
                dataBuilderSpec = dataBuilder
                    .NewSpectrum(data)
                    .Property(SpecularComponent.SCE)
                    .Property(Geometry.Geo_de8);
            }

            //共通属性
            dataBuilderSpec
                .Property(MeasuredType.Reflectance)
                .Property(BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                .Property(DevicePolarization.None)
                .Property(DeviceManufacture.DradeVio)
                .Property(sensorInfo.FirmwareVersion)
                .Property(DeviceClass.Spot)
                .Property(convertedMeasurementArea)
                .Property(status);

            return dataBuilderSpec;
        }

        /// <summary>
        /// Returns a new array of the same length holding the same values in the same order.
        /// </summary>
        private double[] AdjustWavelangthData(double[] data, _CMMISDK_DataType dataType)
        {
            double[] calcData = new double[data.Length];
            Array.Copy(data, calcData, data.Length);
            return calcData;
        }

        /// <summary>
        /// meas_mode 3 is treated as opacity; every other value is a single measurement.
        /// </summary>
        private bool IsOpacity(CMMISDK_TargetPropertyAll property)
        {
            return property.meas_mode == 3;
        }

        /// <summary>
        /// date[0] to date[5] are read as year, month, day, hour, minute and second. Any exception
        /// falls back to DateTime.Now, such as an array shorter than six, a null array or a month
        /// of 13. The result takes the local offset.
        /// </summary>
        private DateTimeOffset GetMeasuredDate(int[] date)
        {
            DateTime dt;
            try
            {
                dt = new DateTime(date[0], date[1], date[2], date[3], date[4], date[5]);
            }
            catch (Exception)
            {
                dt = DateTime.Now;
            }
            return new DateTimeOffset(dt);
        }

        /// <summary>
        /// True when data_attr is SPEC or LAB. Both cases are built as spectra, not colour
        /// components.
        /// </summary>
        private bool IsSpec(CMMISDK_TargetPropertyAll property)
        {
            return ((_CMMISDK_DataAttrAll)property.data_attr == _CMMISDK_DataAttrAll.DATAATTRALL_SPEC
                        || (_CMMISDK_DataAttrAll)property.data_attr == _CMMISDK_DataAttrAll.DATAATTRALL_LAB);
        }

        /// <summary>
        /// The data type does not change the result here: MAV is always 8 mm, SAV 3 mm and anything
        /// else Unknown.
        /// </summary>
        private MeasurementArea ConvertMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum measurementArea, _CMMISDK_DataType dataType)
        {
            if (measurementArea == CM17dConst.CM17dMeasurementAreaEnum.MAV)
            {
                return MeasurementArea.MAV_8mm;
            }
            else if (measurementArea == CM17dConst.CM17dMeasurementAreaEnum.SAV)
            {
                return MeasurementArea.SAV_3mm;
            }
            else
            {
                return MeasurementArea.Unknown;
            }
        }

        /// <summary>
        /// The entry must be a DataPropertyDataColor, because its ColorCond supplies the observer,
        /// illuminant and colour-space codes. A matching user illuminant document is attached when
        /// provided. Values then pass through SetColorData. Only plain DATATYPE_SCI or DATATYPE_SCE
        /// adds a specular component and geometry. The area comes from the record, and the shared
        /// device properties follow.
        /// </summary>
        private MeasuredDataComponentBuilder CreateMeasuredDataColor(CM17dDataBuilder dataBuilder, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, CMMISDK_TargetPropertyAll property, _CMMISDK_DataType dataType, DataPropertyData dataPropertyData, SensorInfo sensorInfo, bool importFlag = false)
        {
            SensorInfo senrorInfo = dataBuilder.SensorInfo;
            MeasuredDataComponentBuilder dataBuilderColor = null;
            double[] data = dataPropertyData.Data.data;

            DataPropertyDataColor dataColor = dataPropertyData as DataPropertyDataColor;
            ObserverEnum observer = ((SensorObserverEnum)dataColor.ColorCond.obs).ConvertToObserverEnum();
            IlluminantEnum illuminant = ((SensorIlluminantEnum)dataColor.ColorCond.ill).ConvertToIlluminantEnum();
            ColorSpace colorSpace = ((SensorColorSpaceEnum)dataColor.ColorCond.colorSpace).ConvertToColorSpace();
            ObservationConditionItem observationConditionItem = new ObservationConditionItem
            {
                Observer = observer,
                Illuminant = illuminant
            };

            if (userIlluminantInfoDocumentData != null)
            {
                foreach (var item in userIlluminantInfoDocumentData)
                {
                    // Every entry whose IlluminantNo matches is assigned, so when several match,
                    // the last one in the list is kept.
                    if ((int)item.IlluminantNo == dataColor.ColorCond.ill)
                    {
                        observationConditionItem.UserIlluminant = item.DocumentData;
                    }
                }
            }

            (double L, double a, double b) = SetColorData(observationConditionItem, colorSpace, data, importFlag);

            // L, a and b hold whatever SetColorData returned, which are X, Y and Z after inversion
            // in the Lab and Hunter Lab cases. They are stored with the record's original
            // colour-space value.
            dataBuilderColor = dataBuilder.NewColor(observationConditionItem, colorSpace.Value, L, a, b);

            if (dataType == _CMMISDK_DataType.DATATYPE_SCI)
            {
                dataBuilderColor.Property(SpecularComponent.SCI);
                dataBuilderColor.Property(Geometry.Geo_di8);
            }
            else if (dataType == _CMMISDK_DataType.DATATYPE_SCE)
            {
                dataBuilderColor.Property(SpecularComponent.SCE);
                dataBuilderColor.Property(Geometry.Geo_de8);
            }

            MeasurementArea measurementArea = ConvertMeasurementArea(GetMeasurementArea(property), dataType);

            //共通属性
            dataBuilderColor
                .Property(measurementArea)
                .Property(MeasuredType.Reflectance)
                .Property(MeasurementMode.COLOR_ONLY)
                .Property(BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                .Property(DevicePolarization.None)
                .Property(DeviceManufacture.DradeVio)
                .Property(senrorInfo.FirmwareVersion)
                .Property(DeviceClass.Spot);

            return dataBuilderColor;
        }

        /// <summary>
        /// The raw warning field of the record is converted to CMMISDK_WarningStatus, then to
        /// SensorWarningStatus, then to the stored property value.
        /// </summary>
        private DeviceWarningsStatus GetDeviceWarningsStatus(CMMISDK_TargetPropertyAll property)
        {
            return new DeviceWarningsStatus(CMMISDK_WarningStatus.CreateCMMISDK_WarningStatus(property.warning).ToSensorWarningStatus().ToDataPropertyValue());
        }

        /// <summary>
        /// On a demo instance, a request for ManualInput returns Demo. On a default instance, the
        /// argument is returned unchanged.
        /// </summary>
        private DataAttribute GetDataAttribute(DataAttribute dataAttribute)
        {
            return _forceDataAttribute ?? dataAttribute;
        }

        /// <summary>
        /// Measured type, area, specular component and calibration type are passed to the history
        /// lookup as their integer codes, followed by a fixed 0.
        /// </summary>
        private DateTimeOffset? GetCalibrationDate(ICalibrationHistories histories, string instrumentName, string serialNumber, CalibrationHistory.CalibrationTypeEnum calibrationType, MeasurementArea measurementArea, SpecularComponent specularComponent)
        {
            return histories.GetCaibrationDate(
              instrumentName, serialNumber, (int)MeasuredType.Reflectance.Value,
              (int)measurementArea.Value,
              (int)specularComponent.Value,
              (int)calibrationType,
              0
              );
        }

        /// <summary>
        /// Only the two plain types map. The UV variants, SPEC and BACKBLACK all give NotAvailable.
        /// </summary>
        private SpecularComponent ConvertSpecularComponent(_CMMISDK_DataType specularComponent)
        {
            switch (specularComponent)
            {
                case _CMMISDK_DataType.DATATYPE_SCI:
                    return SpecularComponent.SCI;
                case _CMMISDK_DataType.DATATYPE_SCE:
                    return SpecularComponent.SCE;
                default:
                    return SpecularComponent.NotAvailable;
            }
        }

        /// <summary>
        /// Only data[0] to data[2] are read. For a user illuminant, for XYZ, or when importFlag is
        /// set, these values are returned as they are. Lab and Hunter Lab values are inverted by
        /// CalcColor.CalculateInvert, each with its own fixed code. Any other colour space throws
        /// NotSupportedException.
        /// </summary>
        private (double L, double a, double b) SetColorData(ObservationConditionItem observationConditionItem, ColorSpace colorSpace, double[] data, bool importFlag = false)
        {
            if (observationConditionItem.Illuminant == IlluminantEnum.USER)
            {
                //ユーザー照明番号（10-15）の場合　
                return (data[0], data[1], data[2]);
            }
            else if (colorSpace == ColorSpace.XYZ || importFlag)
            {
                return (data[0], data[1], data[2]);
            }
            else if (colorSpace == ColorSpace.Lab)
            {
                // The three values are copied into a fresh array, so any extra entries in data
                // never reach the conversion.
                ColorXYZ convertedColor = CalcColor.CalculateInvert(1101, observationConditionItem, new double[] { data[0], data[1], data[2] });
                return (convertedColor.X, convertedColor.Y, convertedColor.Z);
            }
            else if (colorSpace == ColorSpace.Hunter_Lab)
            {
                ColorXYZ convertedColor = CalcColor.CalculateInvert(1601, observationConditionItem, new double[] { data[0], data[1], data[2] });
                return (convertedColor.X, convertedColor.Y, convertedColor.Z);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region Sample IF

        /// <summary>
        /// Same rule as the target overload: meas_mode 3 means opacity.
        /// </summary>
        private bool IsOpacity(CMMISDK_SamplePropertyAll property)
        {
            return property.meas_mode == 3;
        }

        /// <summary>
        /// Same mapping as the target overload: meas_area 1 is SAV and any other value is MAV.
        /// </summary>
        private CM17dConst.CM17dMeasurementAreaEnum GetMeasurementArea(CMMISDK_SamplePropertyAll property)
        {
            if (property.meas_area == 1)
            {
                return CM17dConst.CM17dMeasurementAreaEnum.SAV;
            }
            else
            {
                return CM17dConst.CM17dMeasurementAreaEnum.MAV;
            }
        }

        /// <summary>
        /// Uses the same conversion chain as the target overload, applied to the sample record's
        /// warning field.
        /// </summary>
        private DeviceWarningsStatus GetDeviceWarningsStatus(CMMISDK_SamplePropertyAll property)
        {
            return new DeviceWarningsStatus(CMMISDK_WarningStatus.CreateCMMISDK_WarningStatus(property.warning).ToSensorWarningStatus().ToDataPropertyValue());
        }
        #endregion
    }
}
