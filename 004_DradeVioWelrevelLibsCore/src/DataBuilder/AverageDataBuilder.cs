/*
 * Combines several readings into one averaged reading. Callers add readings with AddData, then
 * call Build. Build validates the readings, then averages XYZ per color bank and
 * observer/illuminant pair, spectra point by point, and gloss values, and passes the result to the
 * base builder. Each averaged component then receives metadata from a fixed list of property
 * codes: timestamps and average counts come from the averaging itself, some temperatures and
 * humidities are averaged, and most other properties are copied only when every contributing
 * reading agrees. Two flags, recomputed from each component's readings before its properties are
 * attached, gate the model, serial and calibration properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class AverageDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Decides which average-count properties are attached. Auto gets AutoAverageTimes equal to
        /// the reading count. The two MeasureAndAverage values get ManualAverageTimes plus
        /// ManualAverageMethod Manual or SMC. OnlyAverage gets neither count. Every value except
        /// OnlyAverage also averages the sample and environment temperature and humidity
        /// properties.
        /// </summary>
        public enum AverageMethod
        {
            Auto,           // 自動平均
            OnlyAverage,    // 平均のみ実行
            MeasureAndAverageNormal,    // 測定 & 平均(通常) 
            MeasureAndAverageSmc        // 測定 & 平均(SMC) 
        }

        /// <summary>
        /// Property codes processed, in this order, for every averaged color, no-sample color,
        /// spectrum and gloss component. AttachProperty maps each code to its rule. Codes with no
        /// dedicated case, such as OpacityBacking, BandPassCorrection or DeviceClass, use the
        /// generic rule: copy only if every reading has an equal value.
        /// </summary>
        private readonly List<PropertyCode> _propertyListToBeAttached = new List<PropertyCode>
        {
            PropertyCode.MeasurementDate, PropertyCode.MeasurementType, PropertyCode.Geometry, PropertyCode.SpecularComponent, PropertyCode.MeasurementArea, PropertyCode.IlluminationArea,
			PropertyCode.OpacityBacking, PropertyCode.HazeBacking,
			PropertyCode.AutoAverageTimes, PropertyCode.ManualAverageTimes, PropertyCode.ManualAverageMethod,
			PropertyCode.WhiteCalibrationPlateID, PropertyCode.WhiteCalibratedDate, PropertyCode.GlossCalibrationPlateID, PropertyCode.GlossCalibratedDate, PropertyCode.UserCalibratedDate, PropertyCode.UserCalibrationPlateID, PropertyCode.CalibrationHistoryID, PropertyCode.UVCalibrationDataID,
			PropertyCode.BandPassCorrection, PropertyCode.UVCondition,
            PropertyCode.DeviceLightSource, PropertyCode.DevicePolarization,
            PropertyCode.MeasuredDataStatus,
            PropertyCode.DeviceWarningsStatus, PropertyCode.DeviceManufacture, PropertyCode.DeviceModel,
			PropertyCode.DeviceVariation, PropertyCode.DeviceSerialNo, PropertyCode.FirmwareVersion, PropertyCode.DeviceClass, PropertyCode.AnnualCalibrationDate, PropertyCode.AnnualCalibrationID,
			PropertyCode.DeviceTemperature,
			PropertyCode.MeasurementMethod, PropertyCode.MaskDetection, PropertyCode.IsGetTransmittanceIndex, PropertyCode.UvCut, PropertyCode.UvLightIntensity, PropertyCode.GanzAndGriesser,
			PropertyCode.SampleTemperature, PropertyCode.EnvironmentTemperature, PropertyCode.EnvironmentHumidity, PropertyCode.DeviceEnvironmentTemperature, PropertyCode.DeviceEnvironmentHumidity,
			PropertyCode.InspectionResult, PropertyCode.InspectionDate
        };
        /// <summary>
        /// The DataAttribute given to the base builder defaults to Averaged. The method cannot be
        /// changed after construction because the field is readonly.
        /// </summary>
        public AverageDataBuilder(AverageMethod averageMethod, DataAttribute at = DataAttribute.Averaged) : base(at)
        {
            _averageMethod = averageMethod;
            _datalist = new List<MeasuredData>();
        }

        /// <summary>
        /// Number of readings added so far. Build passes this same number as averageTimes to every
        /// component, even components built from fewer readings, such as gloss.
        /// </summary>
        public int Count { get { return _datalist.Count; } }

        /// <summary>
        /// Returns the live list rather than a copy, so adding or removing through it changes what
        /// the next Build averages.
        /// </summary>
        public List<MeasuredData> List { get { return _datalist; } }

        /// <summary>
        /// Readings in the order they were added. Index 0 is the reference for the data-kind check
        /// and the Traits check in ValidateAvailability.
        /// </summary>
        private readonly List<MeasuredData> _datalist;
        private readonly AverageMethod _averageMethod;
        /// <summary>
        /// Shared state written by UpdateMeasuredBySameModelAndDevice. It describes only the
        /// components passed to the most recent update, so it must be refreshed before each
        /// component's property loop.
        /// </summary>
        private bool _isMeasuredBySameDevice;
        private bool _isMeasuredBySameModel;

        /// <summary>
        /// 平均するデータを追加
        /// </summary>
        /// <param name="data">測定データ</param>
        public void AddData(MeasuredData data)
        {
            // No checks happen here. Manual-input, mixed-kind or mismatched readings are rejected
            // only when Build runs ValidateAvailability.
            _datalist.Add(data);
        }

        /// <summary>
        /// Runs its checks in a fixed order, and the first failure throws. baseData supplies the
        /// observer/illuminant pairs for the common-condition test, so it must come from
        /// GetBaseMeasuredData.
        /// </summary>
        private void ValidateAvailability(MeasuredData baseData)
        {
            // Build calls GetBaseMeasuredData first, and for an empty list that returns null
            // without failing. IsSpectrumData is vacuously true, the loop does not run, and
            // FirstOrDefault gives null. This is therefore the check that actually reports an
            // empty list.
            if (_datalist.Count == 0)
                throw new InvalidOperationException("Not included measured data.");
            // Any reading tagged ManualInput or ManualInput_Copy, including index 0, rejects the
            // whole set.
            if (_datalist.Any(x => x.DataAttribute == DataAttribute.ManualInput || x.DataAttribute == DataAttribute.ManualInput_Copy)) //手入力データチェック ※最初のデータもチェック対象とする
            {
                throw new DataAverageIncludeManualInputDataException("Manual Input Data included.", "");
            }
            // Throws only when both tests fail: not every reading has spectrum data, and not every
            // reading has color bank data. For example, if reading A has only a spectrum and B has
            // only color banks, neither test passes and this throws. If every reading has both
            // kinds, it passes.
            if ((!_datalist[0].HasSpectrumData() || !_datalist.All(x => x.HasSpectrumData())) && //すべてのデータに分光データがあるか確認
                (!_datalist[0].HasColorBankData() || !_datalist.All(x => x.HasColorBankData())))   //すべてのデータに三刺激値データがあるか確認
            {
                throw new DataAverageSpectrumTristimulusMixedException("Spectrum data and Color data exist together.", "");
            }
            // Traits are compared with Equals against the first reading, so a single differing
            // reading rejects the set.
            if (!_datalist.All(x => x.Traits.Equals(_datalist[0].Traits)))
            {
                throw new DataAverageDifferentGroupTraitException("Measurement data for different traits.", "");
            }

            // Only the first color bank of each reading is examined here. Later banks can still
            // lack a pair, which Build handles by skipping that pair.
            if (IsColorimetricData())
            {
                // すべてのデータに共通する observer, illuminant が少なくとも1つあるか確認
                var existsCommonObservationCondition = false;
                // Candidate pairs come from baseData's first bank. A pair present in every other
                // reading but missing from baseData is never tried.
                foreach (var xyz in baseData.Colors.First())
                {
                    var isFoundThisCondition = true;
                    // The inner loop keeps scanning after a mismatch; this changes nothing because
                    // the flag can only go from true to false.
                    foreach (var data in _datalist)
                    {
                        if (!data.Colors.First().HasObserverAndIlluminant(xyz.Observer, xyz.Illuminant, ""))
                        {
                            isFoundThisCondition = false;
                        }
                    }
                    // The first pair found in every reading is enough. Build later averages each
                    // pair independently.
                    if (isFoundThisCondition)
                    {
                        existsCommonObservationCondition = true;
                        break;
                    }
                }
                // Reached when every reading has color banks but no single observer/illuminant
                // pair is common to all of them.
                if (!existsCommonObservationCondition)
                {
                    throw new DataAverageNoCommonObservationConditionException("No common observation condition found in Measured Data", "");
                }
            }
        }

        /// <summary>
        /// 平均した測定データを求める
        /// </summary>
        /// <returns>平均した測定データ</returns>
        public override MeasuredData Build()
        {
            // The catch only rethrows with throw;, which keeps the original stack trace.
            // Validation and averaging exceptions reach the caller unchanged.
            try
            {
                // The base data is chosen before validation because ValidateAvailability needs it
                // for the observer/illuminant check. For spectra, it is the reading with the
                // longest first spectrum.
                var baseData = GetBaseMeasuredData();
                ValidateAvailability(baseData);
                // One timestamp, taken at build time, is shared by every averaged component. It
                // replaces the readings' own dates.
                var measurementDate = DateTimeOffset.Now;
                if (IsColorimetricData())
                {
                    // Bank numbers follow baseData.Colors. Every reading must have a bank at each
                    // index the base data has, because RetrieveColors indexes them directly.
                    var bankNum = 0;
                    foreach (var bank in baseData.Colors)
                    {
                        // RetrieveColors is lazy, so the same bank from every reading is selected
                        // again on each enumeration in TryAverageXYZData and AttachProperties.
                        var colorBanks = RetrieveColors(bankNum);
                        foreach (var xyz in bank)
                        {
                            // すべてのデータに XYZ がある場合にだけ平均する
                            var builder = NewColor();
                            // For example, with three readings where one lacks a given pair,
                            // TryAverageXYZData returns false and that pair gets no values or
                            // properties.
                            if (TryAverageXYZData(colorBanks, xyz.Observer, xyz.Illuminant, out var averagedXYZ))
                            {
                                // Array positions 0, 1 and 2 hold the averaged X, Y and Z, in the
                                // order TryAverageXYZData fills them.
                                builder.X(averagedXYZ[0]);
                                builder.Y(averagedXYZ[1]);
                                builder.Z(averagedXYZ[2]);
                                builder.Observer(xyz.Observer);
                                builder.Illuminant(xyz.Illuminant);
                                // This call recomputes the same-model and same-device flags from
                                // these color banks before attaching properties.
                                AttachProperties(colorBanks, builder, _datalist.Count, measurementDate);
                            }
                        }

                        bankNum++;
                    }
                    // The counter is reset because no-sample-backing banks are numbered
                    // independently from zero. Averaging looks up NoSampleBackingColors at that
                    // number in every reading.
                    bankNum = 0;
                    foreach (var bank in baseData.NoSampleBackingColors)
                    {
                        // Same bank lookup as RetrieveColors but for NoSampleBackingColors. ToList
                        // fixes the selection once for the averaging and property steps below.
                        var noSampleBanks = _datalist.Select(data => data.NoSampleBackingColors[bankNum]).ToList();
                        foreach (var xyz in bank)
                        {
                            // すべてのデータに XYZ がある場合にだけ平均する
                            var builder = NewNoSampleColor();
                            if (TryAverageXYZData(noSampleBanks, xyz.Observer, xyz.Illuminant, out var averagedXYZ))
                            {
                                builder.X(averagedXYZ[0]);
                                builder.Y(averagedXYZ[1]);
                                builder.Z(averagedXYZ[2]);
                                builder.Observer(xyz.Observer);
                                builder.Illuminant(xyz.Illuminant);
                                AttachProperties(noSampleBanks, builder, _datalist.Count, measurementDate);
                            }
                        }
                        bankNum++;
                    }
                }

                // This branch does not depend on the color branch. Readings that carry both
                // spectra and color banks produce both kinds of averaged component.
                if (IsSpectrumData())
                {
                    // Bank count comes from the base data, so every reading needs a spectrum at
                    // each of these indices.
                    for (int bankNum = 0; bankNum < baseData.Spectrums.Count; bankNum++)
                    {
                        var builder = NewSpectrum();
                        // The wavelength grid (start, pitch, point count) is copied from the base
                        // data. Averaged values are aligned to it by GetSpectrumIndex.
                        builder.From(baseData.Spectrums[bankNum].From);
                        builder.Pitch(baseData.Spectrums[bankNum].Pitch);
                        builder.Size(baseData.Spectrums[bankNum].Count);
                        builder.Data(AverageSpectrumData(baseData, bankNum));
                        // The spectrum overload of AttachProperties takes the bank number and
                        // collects that bank from every reading itself.
                        AttachProperties(bankNum, builder, _datalist.Count, measurementDate);
                    }
                }

                // Takes the first gloss of each reading and drops readings without one. Those
                // readings are left out of the gloss average, but averageTimes is still the full
                // reading count.
                var glosses = RetrieveGlossData();
                if (glosses != null && glosses.Any())
                {
                    var gloss = NewGloss();
                    // Invalid means a MeasuredDataStatus of MeasurementError. When at least one
                    // such gloss exists, only the invalid glosses are averaged and used for
                    // properties.
                    var invalidGlosses = RetrieveInvalidGlossData();
                    if (invalidGlosses != null && invalidGlosses.Any())
                    {
                        // The gloss overload of AttachProperties does not refresh the model and
                        // device flags, so they must be set here first. Without this, the flags
                        // left over from the last color or spectrum component would be used.
                        UpdateMeasuredBySameModelAndDevice(invalidGlosses);
                        gloss.Value(AverageGlossData(invalidGlosses));
                        AttachProperties(invalidGlosses, gloss, _datalist.Count, measurementDate);
                    }
                    else
                    {
                        UpdateMeasuredBySameModelAndDevice(glosses);
                        gloss.Value(AverageGlossData(glosses));
                        AttachProperties(glosses, gloss, _datalist.Count, measurementDate);

                    }
                }

                // The sample image is carried over only in Auto mode, and only from the base data,
                // not from the other readings.
                if (_averageMethod == AverageMethod.Auto &&
                    baseData.HasProperty(PropertyCode.SampleImage))
                {
                    Property(baseData?.Property(PropertyCode.SampleImage));
                }

                // The base builder assembles the components created through NewColor,
                // NewNoSampleColor, NewSpectrum and NewGloss into the returned data.
                return base.Build();
            }
            catch (Exception)
            {
                // throw; rethrows the same exception object without resetting its stack trace.
                throw;
            }
        }

        /// <summary>
        /// 平均した元となる情報を取得する
        /// </summary>
        /// <returns>測定データの基本情報</returns>
        private MeasuredData GetBaseMeasuredData()
        {
            //分光データの場合には、波長範囲が最大の設定を基本情報とする
            if (IsSpectrumData())
            {
                // Despite the variable name, this keeps the reading whose first spectrum has the
                // most points. With equal counts, the earlier reading stays. For example, counts
                // 31, 43 and 43 select the second reading.
                var minWaveLengthRange = _datalist.FirstOrDefault();
                foreach (var data in _datalist)
                {
                    // Only the first spectrum bank of each reading decides the choice. The
                    // null-forgiving operator assumes each reading has one, which IsSpectrumData
                    // guarantees for a non-empty list.
                    if (data.Spectrums.FirstOrDefault()!.Count > minWaveLengthRange.Spectrums.FirstOrDefault()!.Count)
                    {
                        minWaveLengthRange = data;
                    }
                }
                return minWaveLengthRange;
            }
            // For color-only data, the base is simply the first reading. For an empty list, it is
            // null.
            return _datalist.FirstOrDefault();
        }

        /// <summary>
        /// Spectrum overload: it collects bank bankNum from every reading, recomputes the model and
        /// device flags from those spectra, then applies every listed property code.
        /// </summary>
        private void AttachProperties(int bankNum, SpectrumBuilder sb, int averageTimes, DateTimeOffset measurementDateTime)
        {
            var spectrums = RetrieveSpectrums(bankNum);
            UpdateMeasuredBySameModelAndDevice(spectrums);

            foreach (var property in _propertyListToBeAttached)
            {
                AttachProperty(property, spectrums, sb, averageTimes, measurementDateTime);
            }
        }

        /// <summary>
        /// Color overload: the flags are recomputed from the given banks so device properties
        /// reflect exactly the readings behind this component.
        /// </summary>
        private void AttachProperties(IEnumerable<ColorBank> colors, XYZBuilder xyzBuilder, int averageTimes, DateTimeOffset measurementDateTime)
        {
            UpdateMeasuredBySameModelAndDevice(colors);

            foreach (var property in _propertyListToBeAttached)
            {
                AttachProperty(property, colors, xyzBuilder, averageTimes, measurementDateTime);
            }
        }

        /// <summary>
        /// Gloss overload: Geometry is set straight from the first gloss, and the flags are not
        /// touched, so the caller must update them first. Geometry is also in the property list, so
        /// AttachGeometry runs for it afterwards.
        /// </summary>
        private void AttachProperties(IEnumerable<ColorGloss> glosses, GlossBuilder g, int averageTimes, DateTimeOffset measurementDateTime)
        {
            g.Geometry(glosses.First().Geometry);
            foreach (var property in _propertyListToBeAttached)
            {
                AttachProperty(property, glosses, g, averageTimes, measurementDateTime);
            }
        }

        /// <summary>
        /// Dispatches one property code to its attach rule. Each rule either adds one property to
        /// the builder or adds nothing. The components are the readings' parts that fed this
        /// averaged value.
        /// </summary>
        private void AttachProperty(PropertyCode property, IEnumerable<IMeasuredDataComponent> components,
            MeasuredDataComponentBuilder builder, int averageTimes, DateTimeOffset measurementDateTime)
        {
            switch (property)
            {
                // The timestamp is the build time passed in, not any reading's own date.
                case PropertyCode.MeasurementDate:
                    builder.TimeStamp(measurementDateTime);
                    break;
                case PropertyCode.AutoAverageTimes:
                    AttachAutoAverageTimes(components, builder, averageTimes);
                    break;
                case PropertyCode.ManualAverageTimes:
                    AttachManualAverageTimes(builder, averageTimes);
                    break;
                case PropertyCode.ManualAverageMethod:
                    AttachManualAverageMethod(builder);
                    break;
                case PropertyCode.MeasuredDataStatus:
                    AttachMeasuredDataStatus(components, builder);
                    break;
                case PropertyCode.MeasurementType:
                    AttachMeasuredType(components, builder);
                    break;
                case PropertyCode.Geometry:
                    AttachGeometry(components, builder);
                    break;
                case PropertyCode.SpecularComponent:
                    AttachSpecularComponent(components, builder);
                    break;
                case PropertyCode.MeasurementArea:
                    AttachMeasurementArea(components, builder);
                    break;
                case PropertyCode.IlluminationArea:
                    AttachIlluminationArea(components, builder);
                    break;
                case PropertyCode.UVCondition:
                    AttachUvCondition(components, builder);
                    break;
                case PropertyCode.WhiteCalibrationPlateID:
                    AttachWhiteCalibrationPlateId(components, builder);
                    break;
                case PropertyCode.GlossCalibrationPlateID:
                    AttachGlossCalibrationPlateId(components, builder);
                    break;
                case PropertyCode.UserCalibrationPlateID:
                    AttachUserCalibrationPlateId(components, builder);
                    break;
                case PropertyCode.WhiteCalibratedDate:
                    AttachWhiteCalibratedDate(components, builder);
                    break;
                case PropertyCode.GlossCalibratedDate:
                    AttachGlossCalibratedDate(components, builder);
                    break;
                case PropertyCode.UserCalibratedDate:
                    AttachUserCalibratedDate(components, builder);
                    break;
                case PropertyCode.CalibrationHistoryID:
                    AttachCalibrationHistoryId(components, builder);
                    break;
                case PropertyCode.UVCalibrationDataID:
                    AttachUvCalibrationDataId(components, builder);
                    break;
                case PropertyCode.DeviceWarningsStatus:
                    AttachDeviceWarningsStatus(components, builder);
                    break;
                case PropertyCode.DeviceManufacture:
                    AttachDeviceManufacture(components, builder);
                    break;
                case PropertyCode.DeviceModel:
                    AttachDeviceModel(components, builder);
                    break;
                case PropertyCode.DeviceVariation:
                    AttachDeviceVariation(components, builder);
                    break;
                case PropertyCode.DeviceSerialNo:
                    AttachDeviceSerialNo(components, builder);
                    break;
                case PropertyCode.FirmwareVersion:
                    AttachFirmwareVersion(components, builder);
                    break;
                case PropertyCode.AnnualCalibrationDate:
                    AttachAnnualCalibrationDate(components, builder);
                    break;
                case PropertyCode.AnnualCalibrationID:
                    AttachAnnualCalibrationId(components, builder);
                    break;
                case PropertyCode.DeviceTemperature:
                    AttachDeviceTemperature(components, builder);
                    break;
                case PropertyCode.MeasurementMethod:
                    AttachMeasurementMethod(components, builder);
                    break;
                case PropertyCode.MaskDetection:
                    AttachMaskDetection(components, builder);
                    break;
                case PropertyCode.IsGetTransmittanceIndex:
                    AttachIsGetTransmittanceIndex(components, builder);
                    break;
                case PropertyCode.UvCut:
                    AttachUvCut(components, builder);
                    break;
                case PropertyCode.UvLightIntensity:
                    AttachUvLightIntensity(components, builder);
                    break;
                case PropertyCode.GanzAndGriesser:
                    AttachGanzAndGriesser(components, builder);
                    break;
                case PropertyCode.SampleTemperature:
                    AttachSampleTemperature(components, builder);
                    break;
                case PropertyCode.EnvironmentTemperature:
                    AttachEnvironmentTemperature(components, builder);
                    break;
                case PropertyCode.EnvironmentHumidity:
                    AttachEnvironmentHumidity(components, builder);
                    break;
                case PropertyCode.DeviceEnvironmentTemperature:
                    AttachDeviceEnvironmentTemperature(components, builder);
                    break;
                case PropertyCode.DeviceEnvironmentHumidity:
                    AttachDeviceEnvironmentHumidity(components, builder);
                    break;
                case PropertyCode.InspectionResult:
                    AttachInspectionResult(components, builder);
                    break;
                case PropertyCode.InspectionDate:
                    AttachInspectionDate(components, builder);
                    break;
                // Codes without their own case only get a value when every component has the
                // property and all values are equal.
                default:
                    AttachProperty(components, builder, property);
                    break;
            }
        }

        /// <summary>
        /// 分光データが利用可能か否か
        /// </summary>
        private bool IsSpectrumData()
        {
            // All is vacuously true on an empty list, which is why GetBaseMeasuredData returns
            // null instead of failing when there are no readings.
            return _datalist.All(i => i.Spectrums.Any());
        }

        /// <summary>
        /// Same vacuous-true behavior on an empty list; the emptiness check in ValidateAvailability
        /// runs after the first call.
        /// </summary>
        private bool IsColorimetricData()
        {
            return _datalist.All(i => i.Colors.Any());
        }

        /// <summary>
        /// Builds one averaged value per point of the base bank. At each point, it averages only
        /// the readings whose spectrum covers that wavelength, so edge points may rest on fewer
        /// readings.
        /// </summary>
        private double[] AverageSpectrumData(MeasuredData baseData, int bankNum)
        {
            // 基準データの長さが平均後のデータの長さ
            var averagedSpectrumData = new double[baseData.Spectrums[bankNum].Count];
            for (var i = 0; i < baseData.Spectrums[bankNum].Count; i++) // 基準となるスペクトルの要素数分ループ
            {
                var values = new List<double>(); // 対象となるリストを作成
                foreach (var measuredData in _datalist)
                {
                    // Maps base point i onto this reading's own index. A result of -1 means the
                    // reading has no point at that wavelength.
                    var index = GetSpectrumIndex(baseData.Spectrums[bankNum], measuredData.Spectrums[bankNum], i);

                    if (index >= 0)
                    {
                        // 本データにおいて該当する要素が無い場合は加減しない
                        values.Add(measuredData.Spectrums[bankNum].Data(index));
                    }
                }

                // The average is taken over however many readings contributed. For example, two
                // readings covering a point and one not give the mean of those two values.
                averagedSpectrumData[i] = CalcStatistics.Exec(values).Average;
            }
            return averagedSpectrumData;
        }

        /// <summary>
        /// Converts a base spectrum index to the matching index in another spectrum. Grids are
        /// compared as truncated integers, and identical start, pitch and end return the index
        /// unchanged. Otherwise the offset is (objectFrom − baseFrom) / basePitch in integer
        /// division. For example, with base From 360, Pitch 10 and object From 400, the offset is
        /// 4. Base index 4 (400) maps to 0, and base index 2 gives −2 and returns −1.
        /// </summary>
        private int GetSpectrumIndex(Spectrum baseData, Spectrum objectData, int baseIndex)
        {
            // 波長帯域が同じ場合はそのまま返す
            if ((int)baseData.From == (int)objectData.From &&
                (int)baseData.Pitch == (int)objectData.Pitch &&
                (int)baseData.To == (int)objectData.To)
                return baseIndex;

            // 測定データの方が baseData より多い場合は例外
            if (baseData.Count < objectData.Count)
                throw new InvalidOperationException("Not equal length of spectrum");

            // データインデックス = 基底インデックス - 開始位置インデックス
            var fromIndex = ((int)objectData.From - (int)baseData.From) / (int)baseData.Pitch;
            // Example upper edge: a base of 360–780 (43 points) and an object of 400–700 (31
            // points). Base index 35 (710) gives 31, which is outside 0–30, so −1 is returned.
            var objectIndex = baseIndex - fromIndex;
            if (objectIndex < 0 || objectIndex >= objectData.Count)
                return -1;
            return objectIndex;
        }

        /// <summary>
        /// Plain mean of the gloss values through CalcStatistics, with one entry per gloss passed
        /// in.
        /// </summary>
        private double AverageGlossData(IEnumerable<ColorGloss> glosses)
        {
            var values = new List<double>();
            foreach (var gloss in glosses)
            {
                values.Add(gloss.Value);
            }
            return CalcStatistics.Exec(values).Average;
        }

        /// <summary>
        /// Averages X, Y and Z of one observer/illuminant pair across the banks. It returns false
        /// as soon as any bank lacks the pair, so a partial average is never produced. The out
        /// array is always allocated and stays all zeros when false is returned.
        /// </summary>
        private bool TryAverageXYZData(IEnumerable<ColorBank> banks, ObserverEnum observer, IlluminantEnum illuminant, out double[] averagedXYZ)
        {
            averagedXYZ = new double[3];
            var xValues = new List<double>();
            var yValues = new List<double>();
            var zValues = new List<double>();
            foreach (var bank in banks)
            {
                // すべてのデータに XYZ が あるか確認
                if (!bank.TryGetXYZ(observer, illuminant, "", out var xyz))
                {
                    return false;
                }
                xValues.Add(xyz.X);
                yValues.Add(xyz.Y);
                zValues.Add(xyz.Z);
            }
            // Each axis is averaged separately over the same set of banks, so the three lists
            // always have equal length.
            averagedXYZ[0] = CalcStatistics.Exec(xValues).Average;
            averagedXYZ[1] = CalcStatistics.Exec(yValues).Average;
            averagedXYZ[2] = CalcStatistics.Exec(zValues).Average;
            return true;
        }

        /// <summary>
        /// 自動平均か否か
        /// </summary>
        private bool IsAutoAverage => _averageMethod == AverageMethod.Auto;

        /// <summary>
        /// 平均のみか否か
        /// </summary>
        private bool IsOnlyAverage => _averageMethod == AverageMethod.OnlyAverage;

        /// <summary>
        /// True for Auto, MeasureAndAverageNormal and MeasureAndAverageSmc, and false only for
        /// OnlyAverage.
        /// </summary>
        private bool IsMeasureAndAverage => _averageMethod != AverageMethod.OnlyAverage;

        /// <summary>
        /// 手動測定 通常
        /// </summary>
        private bool IsManualAverageMethodNormal => _averageMethod == AverageMethod.MeasureAndAverageNormal;

        /// <summary>
        /// 手動測定 SMC
        /// </summary>
        private bool IsManualAverageMethodSmc => _averageMethod == AverageMethod.MeasureAndAverageSmc;

        /// <summary>
        /// Lazy selection of bank bankNum from every reading, in list order. Each reading must have
        /// a spectrum at that index.
        /// </summary>
        private IEnumerable<Spectrum> RetrieveSpectrums(int bankNum)
        {
            return _datalist.Select(data => data.Spectrums[bankNum]);
        }

        /// <summary>
        /// Lazy selection of color bank bankNum from every reading. Enumerating it indexes each
        /// reading's Colors, so each must have that bank.
        /// </summary>
        private IEnumerable<ColorBank> RetrieveColors(int bankNum)
        {
            return _datalist.Select(data => data.Colors[bankNum]);
        }

        private IEnumerable<ColorGloss> RetrieveGlossData()
        {
            // Lazy: GetColorGloss runs again on every enumeration, and readings with no gloss are
            // skipped rather than counted.
            return _datalist.Select(GetColorGloss).Where(data => data != null);
        }

        private IEnumerable<ColorGloss> RetrieveInvalidGlossData()
        {
            // Builds on RetrieveGlossData, so readings without gloss are already excluded before
            // validity is tested.
            return RetrieveGlossData().Where(data => !IsValidColorGloss(data));
        }

        /// <summary>
        /// A gloss counts as invalid only when it carries MeasuredDataStatus and that status is
        /// MeasurementError. A gloss with no status is valid.
        /// </summary>
        private bool IsValidColorGloss(ColorGloss gloss)
        {
            if (gloss.HasProperty(PropertyCode.MeasuredDataStatus))
            {
                if ((gloss.Property(PropertyCode.MeasuredDataStatus) as MeasuredDataStatus) == MeasuredDataStatus.MeasurementError)
                {
                    return false;
                }
            }
            return true;
        }

        private ColorGloss GetColorGloss(MeasuredData data)
        {
            return data.GetColorGloss().FirstOrDefault();
        }

        /// <summary>
        /// Auto mode records the number of averaged readings. Normal or SMC mode copies the
        /// readings' own AutoAverageTimes, but only if all carry it with one value. OnlyAverage
        /// attaches nothing.
        /// </summary>
        private void AttachAutoAverageTimes(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder, int averageTimes)
        {
            if (IsAutoAverage)
            {
                builder.Property(new AutoAverageTimes(averageTimes));
            }
            else if (IsMeasureAndAverage && HasSameAutoAverageTimes(components))
            {
                builder.Property(components.First().Property(PropertyCode.AutoAverageTimes));
            }
        }

        /// <summary>
        /// Only MeasureAndAverageNormal and MeasureAndAverageSmc reach the last line, so
        /// ManualAverageTimes is the reading count in those modes alone.
        /// </summary>
        private void AttachManualAverageTimes(MeasuredDataComponentBuilder builder, int averageTimes)
        {
            if (IsAutoAverage) return;
            if (IsOnlyAverage) return;
            builder.Property(new ManualAverageTimes(averageTimes));
        }

        /// <summary>
        /// Auto and OnlyAverage leave ManualAverageMethod off the component.
        /// </summary>
        private void AttachManualAverageMethod(MeasuredDataComponentBuilder builder)
        {
            if (IsManualAverageMethodNormal)
            {
                builder.Property(ManualAverageMethod.Manual);
            }
            else if (IsManualAverageMethodSmc)
            {
                builder.Property(ManualAverageMethod.SMC);
            }
        }

        /// <summary>
        /// Combines statuses into the worst one. MeasurementError wins at once, OutofWarrantRange
        /// beats Unknown and InWarrantRange, and Unknown beats only InWarrantRange. For example,
        /// InWarrantRange, Unknown, OutofWarrantRange yields OutofWarrantRange; OutofWarrantRange,
        /// Unknown stays OutofWarrantRange. Nothing is attached unless every component carries a
        /// status.
        /// </summary>
        private void AttachMeasuredDataStatus(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            if (!HasSameProperty(components, PropertyCode.MeasuredDataStatus)) return;

            var status = MeasuredDataStatus.InWarrantRange;
            foreach (var component in components)
            {
                var measuredData = component.Property(PropertyCode.MeasuredDataStatus);
                if (measuredData == MeasuredDataStatus.MeasurementError)
                {
                    status = MeasuredDataStatus.MeasurementError;
                    break;
                }

                // No check is made against OutofWarrantRange here because only MeasurementError
                // outranks it, and that case has already exited the loop.
                if (measuredData == MeasuredDataStatus.OutofWarrantRange)
                {
                    status = MeasuredDataStatus.OutofWarrantRange;
                }
                else if (measuredData == MeasuredDataStatus.Unknown && status == MeasuredDataStatus.InWarrantRange)
                {
                    status = MeasuredDataStatus.Unknown;
                }
            }
            builder.Property(status);
        }

        /// <summary>
        /// Three outcomes: none carry the property, so nothing is attached; all carry one equal
        /// value, so it is copied; any other mix, including partial presence, gets
        /// MeasuredType.Unknown.
        /// </summary>
        private void AttachMeasuredType(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全てのデータがプロパティを持たない場合は attach しない
            if (IsAllDataHasNotProperty(components, PropertyCode.MeasurementType)) return;

            if (HasSameMeasuredType(components))
            {
                builder.Property(components.First().Property(PropertyCode.MeasurementType));
            }
            else
            {
                builder.Property(MeasuredType.Unknown);
            }
        }

        /// <summary>
        /// Same three-way rule as the measurement type, with Geometry.Geo_Applicable used when the
        /// readings disagree or only some carry a geometry.
        /// </summary>
        private void AttachGeometry(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全てのデータがプロパティを持たない場合は attach しない
            if (IsAllDataHasNotProperty(components, PropertyCode.Geometry)) return;

            if (HasSameGeometry(components))
            {
                builder.Property(components.First().Property(PropertyCode.Geometry));
            }
            else
            {
                builder.Property(Geometry.Geo_Applicable);
            }
        }

        /// <summary>
        /// Same three-way rule, with SpecularComponent.NotAvailable used for disagreement or
        /// partial presence.
        /// </summary>
        private void AttachSpecularComponent(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全てのデータがプロパティを持たない場合は attach しない
            if (IsAllDataHasNotProperty(components, PropertyCode.SpecularComponent)) return;

            if (HasSameSpecularComponent(components))
            {
                builder.Property(components.First().Property(PropertyCode.SpecularComponent));
            }
            else
            {
                builder.Property(SpecularComponent.NotAvailable);
            }
        }

        /// <summary>
        /// Same three-way rule, with MeasurementArea.Unknown used for disagreement or partial
        /// presence.
        /// </summary>
        private void AttachMeasurementArea(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全てのデータがプロパティを持たない場合は attach しない
            if (IsAllDataHasNotProperty(components, PropertyCode.MeasurementArea)) return;

            if (HasSameMeasurementArea(components))
            {
                builder.Property(components.First().Property(PropertyCode.MeasurementArea));
            }
            else
            {
                builder.Property(MeasurementArea.Unknown);
            }
        }

        /// <summary>
        /// Same three-way rule, with IlluminationArea.Unknown used for disagreement or partial
        /// presence.
        /// </summary>
        private void AttachIlluminationArea(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全てのデータがプロパティを持たない場合は attach しない
            if (IsAllDataHasNotProperty(components, PropertyCode.IlluminationArea)) return;

            if (HasSameIlluminationArea(components))
            {
                builder.Property(components.First().Property(PropertyCode.IlluminationArea));
            }
            else
            {
                builder.Property(IlluminationArea.Unknown);
            }
        }

        /// <summary>
        /// Same three-way rule, with UvCondition.None used for disagreement or partial presence.
        /// </summary>
        private void AttachUvCondition(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全てのデータがプロパティを持たない場合は attach しない
            if (IsAllDataHasNotProperty(components, PropertyCode.UVCondition)) return;

            if (HasSameUvCondition(components))
            {
                builder.Property(components.First().Property(PropertyCode.UVCondition));
            }
            else
            {
                builder.Property(UvCondition.None);
            }
        }

        /// <summary>
        /// Calibration identifiers and dates below follow one rule. The first component's value is
        /// copied only when every component has the property with one equal Value; otherwise the
        /// property is left off.
        /// </summary>
        private void AttachWhiteCalibrationPlateId(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameWhiteCalibrationPlateId(components))
            {
                builder.Property(components.First().Property(PropertyCode.WhiteCalibrationPlateID));
            }
        }

        private void AttachGlossCalibrationPlateId(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameGlossCalibrationPlateId(components))
            {
                builder.Property(components.First().Property(PropertyCode.GlossCalibrationPlateID));
            }
        }

        private void AttachUserCalibrationPlateId(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameUserCalibrationPlateId(components))
            {
                builder.Property(components.First().Property(PropertyCode.UserCalibrationPlateID));
            }
        }

        private void AttachWhiteCalibratedDate(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameWhiteCalibratedDate(components))
            {
                builder.Property(components.First().Property(PropertyCode.WhiteCalibratedDate));
            }
        }

        private void AttachGlossCalibratedDate(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameGlossCalibratedDate(components))
            {
                builder.Property(components.First().Property(PropertyCode.GlossCalibratedDate));
            }
        }

        private void AttachUserCalibratedDate(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameUserCalibratedDate(components))
            {
                builder.Property(components.First().Property(PropertyCode.UserCalibratedDate));
            }
        }

        private void AttachCalibrationHistoryId(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameCalibrationHistoryId(components))
            {
                builder.Property(components.First().Property(PropertyCode.CalibrationHistoryID));
            }
        }

        private void AttachUvCalibrationDataId(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameUvCalibrationDataId(components))
            {
                builder.Property(components.First().Property(PropertyCode.UVCalibrationDataID));
            }
        }

        private void AttachDeviceWarningsStatus(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameDeviceWarningsStatus(components))
            {
                builder.Property(components.First().Property(PropertyCode.DeviceWarningsStatus));
            }
        }

        private void AttachDeviceManufacture(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameDeviceManufacture(components))
            {
                builder.Property(components.First().Property(PropertyCode.DeviceManufacture));
            }
        }

        /// <summary>
        /// Depends on the flag set by the last UpdateMeasuredBySameModelAndDevice call. That flag
        /// already requires a shared, known model for exactly these components.
        /// </summary>
        private void AttachDeviceModel(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            if (_isMeasuredBySameModel)
            {
                builder.Property(components.FirstOrDefault().Property(PropertyCode.DeviceModel));
            }
        }

        /// <summary>
        /// Variation is copied only when the model matches and every component reports the same
        /// variation.
        /// </summary>
        private void AttachDeviceVariation(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (_isMeasuredBySameModel && HasSameDeviceVariation(components))
            {
                builder.Property(components.First().Property(PropertyCode.DeviceVariation));
            }
        }

        /// <summary>
        /// The same-device flag implies the same model and a known, shared serial number, so the
        /// first component's serial stands for all of them.
        /// </summary>
        private void AttachDeviceSerialNo(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            if (_isMeasuredBySameDevice)
            {
                builder.Property(components.FirstOrDefault().Property(PropertyCode.DeviceSerialNo));
            }
        }

        /// <summary>
        /// Firmware is compared through its display string (see HasSameFirmwareVersion) and
        /// attached only for a shared model.
        /// </summary>
        private void AttachFirmwareVersion(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (_isMeasuredBySameModel && HasSameFirmwareVersion(components))
            {
                builder.Property(components.First().Property(PropertyCode.FirmwareVersion));
            }
        }

        /// <summary>
        /// Annual calibration date and ID are tied to one physical device, so both also require the
        /// same-device flag.
        /// </summary>
        private void AttachAnnualCalibrationDate(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (_isMeasuredBySameDevice && HasSameAnnualCalibrationDate(components))
            {
                builder.Property(components.First().Property(PropertyCode.AnnualCalibrationDate));
            }
        }

        private void AttachAnnualCalibrationId(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            if (_isMeasuredBySameDevice && HasSameAnnualCalibrationId(components))
            {
                builder.Property(components.First().Property(PropertyCode.AnnualCalibrationID));
            }
        }

        /// <summary>
        /// Averaged without rounding, unlike the sample and environment values. It is attached only
        /// in the three modes other than OnlyAverage and only when every component has the
        /// property.
        /// </summary>
        private void AttachDeviceTemperature(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 平均のみのときは attach しない
            if (!IsMeasureAndAverage) return;

            // 全て プロパティを持つデータでなければ attach できないのでチェック
            if (!HasSameProperty(components, PropertyCode.DeviceTemperature)) return;

            var aveDeviceTemp = components.Average(c => ((DeviceTemperature)c.Property(PropertyCode.DeviceTemperature)).Value);
            builder.Property(new DeviceTemperature(aveDeviceTemp));
        }

        private void AttachMeasurementMethod(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameMeasurementMethod(components))
            {
                builder.Property(components.First().Property(PropertyCode.MeasurementMethod));
            }
        }

        private void AttachMaskDetection(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameMaskDetection(components))
            {
                builder.Property(components.First().Property(PropertyCode.MaskDetection));
            }
        }

        private void AttachIsGetTransmittanceIndex(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameTransmittanceIndex(components))
            {
                builder.Property(components.First().Property(PropertyCode.IsGetTransmittanceIndex));
            }
        }

        private void AttachUvCut(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameUvCut(components))
            {
                builder.Property(components.First().Property(PropertyCode.UvCut));

            }
        }

        private void AttachUvLightIntensity(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameUvLightIntensity(components))
            {
                builder.Property(components.First().Property(PropertyCode.UvLightIntensity));

            }
        }

        private void AttachGanzAndGriesser(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameGanzAndGriesser(components))
            {
                builder.Property(components.First().Property(PropertyCode.GanzAndGriesser));
            }
        }

        private void AttachSampleTemperature(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 平均のみのときは attach しない
            if (!IsMeasureAndAverage) return;

            // 全て プロパティを持つデータでなければ attach できないのでチェック
            if (!HasSameProperty(components, PropertyCode.SampleTemperature)) return;

            // The mean is rounded to one decimal, with midpoints going away from zero. For
            // example, readings 20.0, 20.1 and 20.3 average 20.1333 and are stored as 20.1.
            var aveSampleTemp = Math.Round(components.Average(c => ((SampleTemperature)c.Property(PropertyCode.SampleTemperature)).Value), 1, MidpointRounding.AwayFromZero);
            builder.Property(new SampleTemperature(aveSampleTemp));
        }

        private void AttachEnvironmentTemperature(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 平均のみのときは attach しない
            if (!IsMeasureAndAverage) return;

            // 全て プロパティを持つデータでなければ attach できないのでチェック
            if (!HasSameProperty(components, PropertyCode.EnvironmentTemperature)) return;

            // Same rule as sample temperature: a mean rounded to one decimal, attached only
            // outside OnlyAverage and only when every component has the property.
            var aveEnvironmentTemp = Math.Round(components.Average(c => ((EnvironmentTemperature)c.Property(PropertyCode.EnvironmentTemperature)).Value), 1, MidpointRounding.AwayFromZero);
            builder.Property(new EnvironmentTemperature(aveEnvironmentTemp));
        }

        private void AttachEnvironmentHumidity(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 平均のみのときは attach しない
            if (!IsMeasureAndAverage) return;

            // 全て プロパティを持つデータでなければ attach できないのでチェック
            if (!HasSameProperty(components, PropertyCode.EnvironmentHumidity)) return;

            // Humidity follows the same mean-and-round rule as the temperatures above.
            var aveEnvironmentHumi = Math.Round(components.Average(c => ((EnvironmentHumidity)c.Property(PropertyCode.EnvironmentHumidity)).Value), 1, MidpointRounding.AwayFromZero);
            builder.Property(new EnvironmentHumidity(aveEnvironmentHumi));
        }

        /// <summary>
        /// Unlike the environment values, the device's environment temperature is not averaged. It
        /// is copied only when all readings hold the same value.
        /// </summary>
        private void AttachDeviceEnvironmentTemperature(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameDeviceEnvironmentTemperature(components))
            {
                builder.Property(components.First().Property(PropertyCode.DeviceEnvironmentTemperature));
            }
        }

        /// <summary>
        /// Copied only when every reading has the same device environment humidity; otherwise it is
        /// left off.
        /// </summary>
        private void AttachDeviceEnvironmentHumidity(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            // 全て equals 互換でない場合は attach しない
            if (HasSameDeviceEnvironmentHumidity(components))
            {
                builder.Property(components.First().Property(PropertyCode.DeviceEnvironmentHumidity));
            }
        }

        /// <summary>
        /// Generic rule for codes with no dedicated case. Every component must have the property,
        /// and all values must be equal.
        /// </summary>
        private void AttachProperty(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder, PropertyCode code)
        {
            // 全てプロパティを持つデータでなければ attach できないのでチェック
            if (!HasSameProperty(components, code)) return;

            // 全て プロパティの値が同一でなければ attach できないのでチェック
            if (components.Select(c => c.Property(code)).Distinct().Count() > 1) return;

            builder.Property(components.First().Property(code));
        }

        /// <summary>
        /// Both inspection properties are dropped together unless every component has both
        /// InspectionResult and InspectionDate with equal values.
        /// </summary>
        private void AttachInspectionResult(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            if (IsAllDataHasNotProperty(components, PropertyCode.InspectionResult)) return;

            if (HasSameInspectionResult(components))
            {
                builder.Property(components.First().Property(PropertyCode.InspectionResult));
            }
        }
        /// <summary>
        /// Mirrors AttachInspectionResult: the date is kept only when every component has both
        /// inspection properties.
        /// </summary>
        private void AttachInspectionDate(IEnumerable<IMeasuredDataComponent> components, MeasuredDataComponentBuilder builder)
        {
            if (IsAllDataHasNotProperty(components, PropertyCode.InspectionDate)) return;

            if (HasSameInspectionDate(components))
            {
                builder.Property(components.First().Property(PropertyCode.InspectionDate));
            }
        }

        /// <summary>
        /// Each HasSame helper returns true only when every component has the property and exactly
        /// one distinct Value remains. An empty sequence passes the presence check but has zero
        /// distinct values, so it returns false.
        /// </summary>
        private bool HasSameAutoAverageTimes(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.AutoAverageTimes))
            {
                return false;
            }

            return
                components.Select(g => (g.Property(PropertyCode.AutoAverageTimes) as AutoAverageTimes).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameMeasuredType(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.MeasurementType))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.MeasurementType) as MeasuredType).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameGeometry(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.Geometry))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.Geometry) as Geometry).Value)
                    .Distinct().Count() == 1;
        }

        /// <summary>
        /// Requires both inspection properties on every component, so a result without a date, or a
        /// date without a result, blocks attaching either one.
        /// </summary>
        private bool HasSameInspectionResult(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.InspectionDate)
                            || !HasSameProperty(components, PropertyCode.InspectionResult))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.InspectionResult) as InspectionResult).Value)
                    .Distinct().Count() == 1;
        }
        /// <summary>
        /// Same presence test as HasSameInspectionResult, then compares the dates' values.
        /// </summary>
        private bool HasSameInspectionDate(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.InspectionDate)
                            || !HasSameProperty(components, PropertyCode.InspectionResult))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.InspectionDate) as InspectionDate).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameSpecularComponent(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.SpecularComponent))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.SpecularComponent) as SpecularComponent).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameMeasurementArea(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.MeasurementArea))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.MeasurementArea) as MeasurementArea).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameIlluminationArea(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.IlluminationArea))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.IlluminationArea) as IlluminationArea).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameUvCondition(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.UVCondition))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.UVCondition) as UvCondition).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameWhiteCalibrationPlateId(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.WhiteCalibrationPlateID))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.WhiteCalibrationPlateID) as WhiteCalibrationPlateID).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameGlossCalibrationPlateId(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.GlossCalibrationPlateID))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.GlossCalibrationPlateID) as GlossCalibrationPlateID).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameUserCalibrationPlateId(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.UserCalibrationPlateID))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.UserCalibrationPlateID) as UserCalibrationPlateID).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameWhiteCalibratedDate(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.WhiteCalibratedDate))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.WhiteCalibratedDate) as WhiteCalibratedDate).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameGlossCalibratedDate(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.GlossCalibratedDate))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.GlossCalibratedDate) as GlossCalibratedDate).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameUserCalibratedDate(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.UserCalibratedDate))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.UserCalibratedDate) as UserCalibratedDate).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameCalibrationHistoryId(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.CalibrationHistoryID))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.CalibrationHistoryID) as CalibrationHistoryID).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameUvCalibrationDataId(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.UVCalibrationDataID))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.UVCalibrationDataID) as UVCalibrationDataID).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameDeviceWarningsStatus(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceWarningsStatus))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.DeviceWarningsStatus) as DeviceWarningsStatus).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameDeviceManufacture(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceManufacture))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.DeviceManufacture) as DeviceManufacture).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameDeviceVariation(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceVariation))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.DeviceVariation) as DeviceVariation).Value)
                    .Distinct().Count() == 1;
        }

        /// <summary>
        /// Firmware values are compared by DispString rather than a Value field, so two versions
        /// with the same display text count as equal.
        /// </summary>
        private bool HasSameFirmwareVersion(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.FirmwareVersion))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.FirmwareVersion) as DeviceFirmwareVersion).DispString)
                    .Distinct().Count() == 1;
        }

        private bool HasSameAnnualCalibrationDate(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.AnnualCalibrationDate))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.AnnualCalibrationDate) as AnnualCalibrationDate).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameAnnualCalibrationId(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.AnnualCalibrationID))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.AnnualCalibrationID) as AnnualCalibrationID).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameMeasurementMethod(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.MeasurementMethod))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.MeasurementMethod) as MeasurementMethod).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameMaskDetection(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.MaskDetection))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.MaskDetection) as MaskDetection).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameTransmittanceIndex(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.IsGetTransmittanceIndex))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.IsGetTransmittanceIndex) as IsGetTransmittanceIndex).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameUvCut(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.UvCut))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.UvCut) as UvCut).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameUvLightIntensity(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.UvLightIntensity))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.UvLightIntensity) as UvLightIntensity).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameGanzAndGriesser(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.GanzAndGriesser))
            {
                return false;
            }

            return
                components.Select(c => (c.Property(PropertyCode.GanzAndGriesser) as GanzGriesserCoefficient).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameDeviceEnvironmentTemperature(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceEnvironmentTemperature))
            {
                return false;

            }

            return
                components.Select(c => (c.Property(PropertyCode.DeviceEnvironmentTemperature) as DeviceEnvironmentTemperature).Value)
                    .Distinct().Count() == 1;
        }

        private bool HasSameDeviceEnvironmentHumidity(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceEnvironmentHumidity))
            {
                return false;

            }

            return
                components.Select(c => (c.Property(PropertyCode.DeviceEnvironmentHumidity) as DeviceEnvironmentHumidity).Value)
                    .Distinct().Count() == 1;
        }

        /// <summary>
        /// True when no component has the code, including an empty sequence. With mixed presence,
        /// both this and HasSameProperty return false, which sends the three-way attachers to their
        /// fallback values.
        /// </summary>
        private bool IsAllDataHasNotProperty(IEnumerable<IMeasuredDataComponent> components, PropertyCode code)
        {
            return components.All(c => !c.HasProperty(code));
        }

        /// <summary>
        /// Despite the name, this checks only that every component has the property, not that the
        /// values match.
        /// </summary>
        private bool HasSameProperty(IEnumerable<IMeasuredDataComponent> components, PropertyCode code)
        {
            return components.All(g => g.HasProperty(code));
        }

        /// <summary>
        /// Both flags are cleared first, so any early outcome leaves them false. The same-device
        /// flag is evaluated only after a shared model is confirmed, so a true device flag always
        /// implies a true model flag.
        /// </summary>
        private void UpdateMeasuredBySameModelAndDevice(IEnumerable<IMeasuredDataComponent> components)
        {
            _isMeasuredBySameModel = false;
            _isMeasuredBySameDevice = false;

            _isMeasuredBySameModel = IsMeasuredBySameModel(components);
            if (_isMeasuredBySameModel)
            {
                _isMeasuredBySameDevice = IsMeasuredBySameDevice(components);
            }
        }

        /// <summary>
        /// A shared device needs every component to have a serial, exactly one distinct serial
        /// value, and that value not equal to DeviceSerial.Unknown.
        /// </summary>
        private bool IsMeasuredBySameDevice(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceSerialNo)) return false;

            if (components.Select(c => c.Property(PropertyCode.DeviceSerialNo) as DeviceSerial)
                    .Select(c => c.Value)
                    .Distinct().Count() > 1) return false;

            // A shared serial that is the Unknown placeholder does not count as one device.
            if ((components.First().Property(PropertyCode.DeviceSerialNo) as DeviceSerial).Value ==
                DeviceSerial.Unknown.Value) return false;

            return true;
        }

        /// <summary>
        /// Same three checks as for the device, applied to DeviceModel with DeviceModel.Unknown
        /// rejected.
        /// </summary>
        private bool IsMeasuredBySameModel(IEnumerable<IMeasuredDataComponent> components)
        {
            if (!HasSameProperty(components, PropertyCode.DeviceModel)) return false;

            if (components.Select(c => c.Property(PropertyCode.DeviceModel) as DeviceModel)
                    .Select(c => c.Value)
                    .Distinct().Count() > 1) return false;

            if ((components.First().Property(PropertyCode.DeviceModel) as DeviceModel).Value ==
                DeviceModel.Unknown.Value) return false;

            return true;
        }
    }
}
