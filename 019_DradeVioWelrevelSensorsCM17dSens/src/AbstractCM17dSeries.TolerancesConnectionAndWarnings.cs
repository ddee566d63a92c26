/*
 * Builds the SDK tolerance set for the CM17d series and handles connecting, reading and writing
 * measurement conditions, wavelength-correction dates, measurement reads and warnings.
 * GetBankToleranceCollection walks the observer/illuminant list and fills one
 * ToleranceBuilderForCmmisdk. Each pass adds bank data, then opacity and gloss totals where they
 * apply. It then adds parametric coefficients and the warning level before Build. Connect assigns
 * _sdk, which the other methods here call into, and reads identification, conditions, calibration,
 * white-plate data and license dates in that order. SDK result codes go through SetWarningStatus,
 * which re-reads the shared _warnings only when the code is KM_WARNING.
 */
using Dradevio.CMMISDK.API;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.Factory;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// CM17dのシリーズの共通項目
    /// </summary>
    public abstract partial class AbstractCM17dSeries : BindableBase, ISensor, ISensorWavelengthCorrection, ISensorInspection
    {
        /// <summary>
        /// トレランス設定を生成
        /// </summary>
        private BankToleranceCollection GetBankToleranceCollection(
            CM17dConst.CM17dMeasurementModeEnum measurementMode,
            CM17dConst.CM17dSpecularComponentEnum specularComponent,
            int warningLevel,
            GroupTraitCollection groupTraits,
            IEnumerable<_CMMISDK_ToleranceId> selectedToleranceIds,
            Func<_CMMISDK_ToleranceType, int, _CMMISDK_ToleranceId, CMMISDK_ToleranceData> funcGetTolerance,
            Func<_CMMISDK_ToleranceType, _CMMISDK_ParametricId, CMMISDK_ParametricCoef> funcGetParametricCoef)
        {
            // The measurement mode is cast to the SDK enum by its underlying number, so the CM17d
            // enum values have to line up with _CMMISDK_MeasMode for the builder to receive the
            // right mode.
            ToleranceBuilderForCmmisdk builder = new ToleranceBuilderForCmmisdk()
                .MeasMode((_CMMISDK_MeasMode)measurementMode)
                .DefaultGroup(groupTraits)
                .UserIlluminantDocumentData(_userIlluminantInfoDocumentData);

            // The method yields TOLETYPE_SPEC always and adds TOLETYPE_SCE only for SCE outside
            // OPACITY mode. For example, SCE in a colour mode gives two types, while SCI or
            // OPACITY gives only SPEC.
            var selectedToleranceTypes = GetUsableToleranceTypes(measurementMode, specularComponent);

            // This is a lazy iterator, so each enumeration inside the loop runs it again and reads
            // Warnings.InspectionStatusMask at that moment rather than once up front.
            var usedIds = GetUsableToleraceIds(selectedToleranceIds);

            // This holds only the first observer/illuminant pair and is never moved forward, so
            // the loop stops at the first later entry that repeats that pair. For the sequence A,
            // B, A, C, it processes A and B and stops at the second A.
            SensorObserverIlluminant lastObserverIlluminant = null;

            foreach (SensorObserverIlluminant observerIlluminant in ReadObservationIlluminantsMain())
            {
                if (lastObserverIlluminant is null)
                {
                    lastObserverIlluminant = observerIlluminant;
                }
                else if (lastObserverIlluminant.Observer == observerIlluminant.Observer
                    && lastObserverIlluminant.Illuminant == observerIlluminant.Illuminant)
                {
                    break;
                }

                // obsIll is the numeric condition code. It is the key for every tolerance lookup
                // and builder entry in this pass, so bank and total data for one pair share the
                // same index.
                int obsIll = (int)observerIlluminant.Condition;
                _CMMISDK_Observer observer = (_CMMISDK_Observer)observerIlluminant.Observer;
                _CMMISDK_Illuminant illuminant = (_CMMISDK_Illuminant)observerIlluminant.Illuminant;

                // BankTolerance
                SetToleranceBankData(builder, selectedToleranceTypes, usedIds, funcGetTolerance,
                    obsIll, observer, illuminant);

                // Normally, GROUP_TRAIT_TYPE_TOLERANCE_GROUP
                if (groupTraits.Type == GroupTraitType.Opacity)
                {
                    // TotalTolerance 不透明度
                    SetToleranceTotalDataOpacity(builder, specularComponent, selectedToleranceTypes, usedIds, funcGetTolerance, obsIll);
                }

                // TotalTolerance Gu
                if (observerIlluminant.Observer == SensorObserverEnum.Deg2 &&
                    observerIlluminant.Illuminant == SensorIlluminantEnum.D65)
                {
                    // Gloss total data is added only during the 2° / D65 pass. If that pair never
                    // comes before the loop stops, no gloss tolerance is built.
                    SetToleranceTotalDataGu(builder, measurementMode, obsIll, usedIds, funcGetTolerance);
                }
            }

            // Parametric coefficients
            SetParametricCoefficient(builder, selectedToleranceTypes, funcGetParametricCoef);

            // The warning level is set after all tolerance and coefficient data, just before Build
            // turns the builder into the collection.
            builder.WarningLevel(warningLevel);

            return builder.Build();
        }

        /// <summary>
        /// 総合トレランスにGu値を書き込む
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="measurementMode"></param>
        /// <param name="obsIll"></param>
        /// <param name="usableToleranceIds"></param>
        /// <param name="funcGetTolerance"></param>
        private void SetToleranceTotalDataGu(ToleranceBuilderForCmmisdk builder,
            CM17dConst.CM17dMeasurementModeEnum measurementMode,
            int obsIll,
            IEnumerable<_CMMISDK_ToleranceId> usableToleranceIds,
            Func<_CMMISDK_ToleranceType, int, _CMMISDK_ToleranceId, CMMISDK_ToleranceData> funcGetTolerance)
        {
            // The GU tolerance is fetched only when the caller selected it. It is always requested
            // and stored under TOLETYPE_SPEC, whatever the specular component.
            if (usableToleranceIds.Contains(_CMMISDK_ToleranceId.TOLERANCE_ID_GU))
            {
                _CMMISDK_ToleranceType type = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                _CMMISDK_ToleranceId id = _CMMISDK_ToleranceId.TOLERANCE_ID_GU;
                var tolerance = funcGetTolerance(type, obsIll, id);
                builder.AddToleranceTotalData(obsIll, type, id, tolerance);
            }
        }

        private void SetParametricCoefficient(
            ToleranceBuilderForCmmisdk builder,
            IEnumerable<_CMMISDK_ToleranceType> usableToleranceTypes,
            Func<_CMMISDK_ToleranceType, _CMMISDK_ParametricId, CMMISDK_ParametricCoef> funcGetParametricCoef)
        {
            foreach (_CMMISDK_ToleranceType type in usableToleranceTypes)
            {
                // Four parametric ids are requested for every usable type. With SPEC and SCE both
                // usable, this makes eight funcGetParametricCoef calls and eight builder entries.
                foreach (var paramId in new _CMMISDK_ParametricId[]
                {
                    _CMMISDK_ParametricId.PARAMETRIC_ID_DE94,
                    _CMMISDK_ParametricId.PARAMETRIC_ID_DE94SP,
                    _CMMISDK_ParametricId.PARAMETRIC_ID_CMC,
                    _CMMISDK_ParametricId.PARAMETRIC_ID_DE00,
                })

                {
                    var tolerance = funcGetParametricCoef(type, paramId);
                    builder.Parametriccoefficients(type, paramId, tolerance);
                }
            }
        }

        /// <summary>
        /// _CMMISDK_ToleranceType　tolerance_aoi、reflectionか
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="specularComponent"></param>
        /// <param name="usableToleranceTypes"></param>
        /// <param name="usableToleranceIds"></param>
        /// <param name="funcGetTolerance"></param>
        /// <param name="obsIll"></param>
        private void SetToleranceTotalDataOpacity(ToleranceBuilderForCmmisdk builder, CM17dConst.CM17dSpecularComponentEnum specularComponent,
             IEnumerable<_CMMISDK_ToleranceType> usableToleranceTypes, IEnumerable<_CMMISDK_ToleranceId> usableToleranceIds,
             Func<_CMMISDK_ToleranceType, int, _CMMISDK_ToleranceId, CMMISDK_ToleranceData> funcGetTolerance, int obsIll)
        {
            if (usableToleranceIds.Contains(_CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY))
            {
                // An SCE specular component selects the SCE tolerance type; every other component
                // falls back to SPEC.
                _CMMISDK_ToleranceType type = specularComponent == CM17dConst.CM17dSpecularComponentEnum.SCE ?
                    _CMMISDK_ToleranceType.TOLETYPE_SCE :
                    _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                _CMMISDK_ToleranceId id = _CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY;
                var tolerance = funcGetTolerance(type, obsIll, id);
                builder.AddToleranceTotalData(obsIll, type, id, tolerance);
            }
        }

        private void SetToleranceBankData(ToleranceBuilderForCmmisdk builder,
            IEnumerable<_CMMISDK_ToleranceType> usableToleranceTypes, IEnumerable<_CMMISDK_ToleranceId> usableToleranceIds,
            Func<_CMMISDK_ToleranceType, int, _CMMISDK_ToleranceId, CMMISDK_ToleranceData> funcGetTolerance,
                int obsIll, _CMMISDK_Observer observer, _CMMISDK_Illuminant illuminant)
        {
            // The observer and illuminant are registered on every pass, before any bank data for
            // that pass is added.
            builder.AddObserver(observer);
            builder.AddIlluminant(illuminant);

            // This keeps only ids whose enum value lies in the inclusive range from
            // TOLERANCE_ID_YI_D up to TOLERANCE_ID_L. The filter depends on the declared order of
            // _CMMISDK_ToleranceId.
            Func<_CMMISDK_ToleranceId, int, bool> funcIs = (x, _) => (x <= _CMMISDK_ToleranceId.TOLERANCE_ID_L && x >= _CMMISDK_ToleranceId.TOLERANCE_ID_YI_D);

            foreach (_CMMISDK_ToleranceType type in usableToleranceTypes)
            {
                // One lookup and one bank entry are made for each usable type and each id that
                // passes the filter. For example, two types and three matching ids give six
                // entries.
                foreach (_CMMISDK_ToleranceId id in usableToleranceIds.Where(usableToleranceId => funcIs(usableToleranceId, obsIll)))
                {
                    var tolerance = funcGetTolerance(type, obsIll, id);
                    builder.AddToleranceBankData(obsIll, type, id, tolerance);
                }
            }
        }

        private IEnumerable<_CMMISDK_ToleranceId> GetUsableToleraceIds(
            IEnumerable<_CMMISDK_ToleranceId> selectedToleranceIds)
        {

            // The caller's ids pass through first in their own order, and the inspection ids are
            // appended after them. Nothing removes duplicates, so an id that was already selected
            // and is also flagged appears twice.
            foreach (var selectedToleranceId in selectedToleranceIds)
            {
                yield return selectedToleranceId;
            }

            // Each inspection flag set in the mask adds one extra id. An empty mask leaves the
            // caller's selection unchanged.
            if (Warnings.InspectionStatusMask.HasFlag(ISensorInspection.SensorInspectionParam.HasCvd))
            {
                yield return _CMMISDK_ToleranceId.Color_CVD;
            }
            if (Warnings.InspectionStatusMask.HasFlag(ISensorInspection.SensorInspectionParam.HasTE))
            {
                yield return _CMMISDK_ToleranceId.TE;
            }
            if (Warnings.InspectionStatusMask.HasFlag(ISensorInspection.SensorInspectionParam.HasBronzeTE))
            {
                yield return _CMMISDK_ToleranceId.Bronzing_TE;
            }
        }

        private IEnumerable<_CMMISDK_ToleranceType> GetUsableToleranceTypes(
            CM17dConst.CM17dMeasurementModeEnum measurementMode, CM17dConst.CM17dSpecularComponentEnum specularComponent)
        {
            // SPEC is yielded first, so the bank and parametric loops always handle SPEC before
            // SCE.
            yield return _CMMISDK_ToleranceType.TOLETYPE_SPEC;
            if (specularComponent == CM17dConst.CM17dSpecularComponentEnum.SCE &&
                measurementMode != CM17dConst.CM17dMeasurementModeEnum.OPACITY)
            {
                yield return _CMMISDK_ToleranceType.TOLETYPE_SCE;
            }
        }

        private bool IsColor(_CMMISDK_DataAttr dataAttr)
        {
            // Returns true only for the three attributes LAB, HLAB and XYZ, and false for any
            // other data attribute.
            return dataAttr == _CMMISDK_DataAttr.DATAATTR_LAB ||
                dataAttr == _CMMISDK_DataAttr.DATAATTR_HLAB ||
                dataAttr == _CMMISDK_DataAttr.DATAATTR_XYZ;
        }

        /// <summary>
        /// 通常測定を1回行い、測定値を取得する
        /// </summary>
        /// <returns></returns>
        private MeasuredData NormalMeasureOneTime()
        {
            // The sensor measures with the timeout and the image-saving flag first. The warnings
            // are then refreshed from its result, and only after that are the latest values read
            // back as a normal, non-additional shot.
            CmmisdkAdaptorObservation.ResultCodeEnum resultCode = _sdk.Measure(MEASUREMENT_TIMEOUT_TIME_MS, _measurementSampleImageSaved);
            SetWarningStatus(resultCode);
            return GetMeasuredData(false);
        }

        #region IDisposable Support

        public void Dispose()
        {
            // _sdk may still be null if Connect never ran. Clearing _portName means a later
            // Connect passes null unless the port name is assigned again.
            _sdk?.Dispose();
            _portName = null;
        }

        #endregion IDisposable Support

        #region ISensorIdentification

        internal void GetCalibrationStatus()
        {
            TheLogger.AnalyseDebug();

            // The current status is passed in and the returned value replaces it.
            _status.CalibrationStatus = _sdk.GetCalibrationStatus(_status.CalibrationStatus);

            // Measuring is allowed only when the status is exactly CalibrationExecuted; any other
            // calibration status blocks it.
            if (_status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted)
            {
                _status.CanMeasure = true;
            }
            else
            {
                _status.CanMeasure = false;
            }
        }

        #endregion ISensorIdentification

        #region ISensorMeasurementCondition

        /// <summary>
        /// SetProperty from BindableBase stores the value and raises change notification only when
        /// the value actually changes.
        /// </summary>
        public CM17dConst.CM17dMeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            protected set { SetProperty(ref _measurementArea, value); }
        }

        public CM17dConst.CM17dSpecularComponentEnum SpecularComponent
        {
            get { return _specularComponent; }
            protected set { SetProperty(ref _specularComponent, value); }
        }

        public int AutoAverageTimesSensor
        {
            get { return _autoAverageTimesSensor; }
            private set { SetProperty(ref _autoAverageTimesSensor, value); }
        }

        public CM17dConst.CM17dMeasurementModeEnum MeasurementMode
        {
            get { return _measurementMode; }
            protected set { SetProperty(ref _measurementMode, value); }
        }

        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void ReadMeasurementConditionFromSensor()
        {
            TheLogger.AnalyseDebug();

            // Each SDK getter's result code goes through SetWarningStatus, and the SDK enums are
            // cast to the CM17d enums by number.
            MeasurementArea = GetMeasAreaFromSensor();

            _CMMISDK_MeasMode mode = default;
            SetWarningStatus(_sdk.GetMeasurementMode(out mode));
            MeasurementMode = (CM17dConst.CM17dMeasurementModeEnum)mode;

            _CMMISDK_SpecularComponent sc = default;
            SetWarningStatus(_sdk.GetSpecularComponent(out sc));
            SpecularComponent = (CM17dConst.CM17dSpecularComponentEnum)sc;

            int autoAverageTimes;
            SetWarningStatus(_sdk.GetAutoAverageTimes(out autoAverageTimes));
            AutoAverageTimesSensor = autoAverageTimes;

            _CMMISDK_OnOff outputMinus = default;
            SetWarningStatus(_sdk.GetOutputMuinus(out outputMinus));
            IsOutputMinus = (outputMinus == _CMMISDK_OnOff.ON);

            // The value just read is kept as the earlier setting, so a later comparison has a
            // baseline taken straight from the sensor.
            _isOutputMinsuBefore = IsOutputMinus;
        }

        #region WaveLengthCorrection

        /// <summary>
        /// CalibrationSTランプの時間
        /// </summary>
        private void UpdateWaveLengthCorrectionExpireDate()
        {
            TheLogger.AnalyseDebug();

            CMMISDK_LicenseInfo licenseInfo = new CMMISDK_LicenseInfo();
            // The result code is recorded as a warning if needed, but the license fields are still
            // used below whatever the code was.
            var resultCode = _sdk.GetLicenseInfo(out licenseInfo);

            SetWarningStatus(resultCode);

            if (licenseInfo.date[0] == 0 || licenseInfo.date[1] == 0 || licenseInfo.date[2] == 0)
            {
                _status.WavelengthCorrectionWarningDate = DateTime.MinValue;
                _status.WavelengthCorrectionExpiredDate = DateTime.MinValue;
            }
            else if (IsLoanUnit(licenseInfo))
            {
                // レンタル器であれば、警告日にち、期限日にちは測定しても更新しない
                // レンタル器かどうかは interval_limit == 0 で判断する（立上げ形態の運用モードがレンタルに設定された状態）
                _status.WavelengthCorrectionWarningDate = DateTime.MinValue;
                _status.WavelengthCorrectionExpiredDate = DateTime.MinValue;
            }
            else
            {
                // date[0] through date[5] map in order to year, month, day, hour, minute and
                // second. An out-of-range value makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                DateTime startDate = new DateTime(licenseInfo.date[0], licenseInfo.date[1], licenseInfo.date[2],
                    licenseInfo.date[3], licenseInfo.date[4], licenseInfo.date[5]);

                // Both intervals count months from the start date, and AddMonths clamps the day to
                // the end of a shorter month. For example, interval_warning 11 and interval_limit
                // 12 put the warning one month before expiry.
                DateTime warningDate = startDate.AddMonths(licenseInfo.interval_warning);
                DateTime expiredDate = startDate.AddMonths(licenseInfo.interval_limit);

                _status.WavelengthCorrectionExpiredDate = expiredDate;
                _status.WavelengthCorrectionWarningDate = warningDate;
            }

            DateTime? checkedDateTime = null;
            // The check runs when an expiry date exists, or for a loan unit whose expiry is
            // MinValue. With a zero date and a non-zero limit, checkedDateTime stays null, so the
            // status gets NoWarning and false.
            if (_status.WavelengthCorrectionExpiredDate != DateTime.MinValue || licenseInfo.interval_limit == 0)
            {
                checkedDateTime = _status.WavelengthCorrectionExpiredDate;
            }
            _status.WavelengthCorrectionStatus = SensorWavelengthCorrectionStatusFactory.Create(
                checkedDateTime != null ? Warnings.WavelengthCorrection : SensorWarning.NoWarning,
                licenseInfo.interval_limit,
                checkedDateTime != null ? IsEnabledWavelengthCorrection() : false);
        }

        /// <summary>
        /// 1ヶ月回収ランプの使用中か
        /// </summary>
        /// <returns></returns>
        [Execute]
        public bool IsEnabledWavelengthCorrection()
        {
            // In demo mode this returns false without calling the SDK.
            if (IsDemo)
            {
                return false;
            }

            try
            {
                _CMMISDK_OnOff onoff = default;
                SetWarningStatus(_sdk.GetWavelengthCorrection(out onoff));

                return onoff == _CMMISDK_OnOff.ON;
            }
            catch (WelrevelSensorException)
            {
                throw;
            }
        }

        /// <summary>
        /// レンタル器ならtrue
        /// CMMISDK_LicenseInfoを見る
        /// </summary>
        /// <param name="licenseInfo"></param>
        /// <returns></returns>
        private bool IsLoanUnit(CMMISDK_LicenseInfo licenseInfo)
        {
            // A unit counts as on loan only when interval_limit is zero; the warning interval
            // plays no part.
            return licenseInfo.interval_limit == 0;
        }

        #endregion WaveLengthCorrection

        #endregion ISensorMeasurementCondition

        #region Internal実装

        /// <summary>
        /// _portNameを使ってSDKに接続する。
        /// </summary>
        protected void Connect()
        {
            TheLogger.AnalyseDebug("portName : " + _portName);

            // _sdk is assigned here and _status is passed by ref, so the adaptor can update the
            // status during connection.
            _sdk = CmmisdkAdaptorObservation.Connect(ref _status, _portName, 1.8e+06);

            ((SensorStatus)Status).CanCommunicate = true;

            // Identification, conditions, calibration, white-plate data and license dates are read
            // only after _sdk exists, because each of them calls into it.
            GetSensorIdentification();

            ReadMeasurementConditionFromSensor();
            GetCalibrationStatus();
            SetPropertyWhiteCalibrationPlateIdAndData();
            UpdateWaveLengthCorrectionExpireDate();

            // The finder is switched on only when measurement images are saved, matching the image
            // read in GetMeasuredData.
            if (_measurementSampleImageSaved)
            {
                SetFinderEnable();
            }

            SetPropertyWhiteCalibrationPlateIdAndData();
            DateTime annualCalibrationDate;
            int remainCalibrationAvailableDays;
            DateTime whiteCalibrationExpireDatetime;
            // The out values are not used here; the call is made for what it does inside
            // GetNextAnnualCalibrationDate.
            GetNextAnnualCalibrationDate(out annualCalibrationDate, out remainCalibrationAvailableDays,
                out whiteCalibrationExpireDatetime);

            GetAvailableIlluminantList();
        }

        private void GetSensorIdentification()
        {
            TheLogger.AnalyseDebug();

            _info = GetSensorInfo();
        }

        private SensorInfo GetSensorInfo()
        {
            TheLogger.AnalyseDebug();

            var info = _sdk.GetInstrumentInfo();
            var infoEx = _sdk.GetInstrumentInfoEx();

            SensorInfo sensorInfo = new SensorInfo();
            // InstrumentName is a byte buffer decoded as ASCII, with trailing NUL padding trimmed
            // off the end.
            sensorInfo.Name = new DeviceModel(Encoding.ASCII.GetString(info.InstrumentName).TrimEnd('\0').TrimEnd('\0'));
            sensorInfo.Serial = new DeviceSerial(info.SerialNo.ToString());
            sensorInfo.Variation = new DeviceVariation(infoEx.VariationCode.ToString());
            // The firmware version carries the same suffix that IsPassedFirmwareVersion uses, so
            // the two compare in the same form.
            sensorInfo.FirmwareVersion = new DeviceFirmwareVersion(info.VersionMajor, info.VersionMinor, info.VersionFree, FirmwareVersionFunctionAcceptRange);
            sensorInfo.WavelengthFrom = new SensorWavelengthFrom(info.WaveLengthStart);
            sensorInfo.WavelengthTo = new SensorWavelengthTo(info.WaveLengthEnd);
            sensorInfo.WavelengthPitch = new SensorWavelengthPitch(info.WaveLengthPitch);
            sensorInfo.WavelengthSize = new SensorWavelengthSize(info.DataSize);

            return sensorInfo;
        }

        protected void SetMeasurementConditionMain(CM17dConst.CM17dMeasurementModeEnum measurementMode,
            CM17dConst.CM17dSpecularComponentEnum specularComponent, bool isOutputMinus)
        {
            // Each setting is written to the sensor first and the property is updated afterwards.
            // The property changes even when the SDK returns a warning code.
            SetWarningStatus(_sdk.SetMeasurementMode((_CMMISDK_MeasMode)measurementMode));
            MeasurementMode = measurementMode;
            SetWarningStatus(_sdk.SetSpecularComponent((_CMMISDK_SpecularComponent)specularComponent));
            SpecularComponent = specularComponent;

            _CMMISDK_OnOff outPutMinus = isOutputMinus ? _CMMISDK_OnOff.ON : _CMMISDK_OnOff.OFF;
            SetWarningStatus(_sdk.SetOutputMuinus(outPutMinus));

            // Calibration status and white-plate data are read again because changing the mode or
            // specular component can change them.
            GetCalibrationStatus();
            SetPropertyWhiteCalibrationPlateIdAndData();
        }

        private void SetAutoAverageTimes(int autoAverageTimes)
        {
            SetWarningStatus(_sdk.SetAutoAverageTimes(autoAverageTimes));
            AutoAverageTimesSensor = autoAverageTimes;
        }

        /// <summary>
        /// 測定値を取得する
        /// </summary>
        /// <param name="additionalShot"></param>
        /// <returns></returns>
        private MeasuredData GetMeasuredData(bool additionalShot = false)
        {
            CmmisdkAdaptorObservation.ResultCodeEnum resultCode =
                CmmisdkAdaptorObservation.ResultCodeEnum.KM_SUCCESS;

            // The gloss-range warning is cleared before each read, so a value left from an earlier
            // measurement cannot attach to this one.
            _warnings.OutOfMeasurementGlossRange = default(SensorWarning);
            bool hasWarningMeasurement = false;
            bool hasErrorMeasurement = false;

            List<DataPropertyData> dataList = new List<DataPropertyData>();
            CMMISDK_Data data = new CMMISDK_Data();
            // The list of data types comes from the current SpecularComponent. A missing key makes
            // the dictionary indexer throw KeyNotFoundException.
            foreach (_CMMISDK_DataType dataType in _measurementConditionToDataTypeDictionary[SpecularComponent])
            {
                _CMMISDK_DataType dataTypeEx = ConvertDataTypeForReadLatestDataSpec(dataType);

                resultCode = _sdk.ReadLatestDataSpec(dataTypeEx, out data);
                // The same flags are passed by ref to every call, so each DataPropertyData
                // receives whatever warning state MeasuredWarningStatus has set up to that point.
                MeasuredWarningStatus(resultCode, ref hasWarningMeasurement, ref hasErrorMeasurement);

                dataList.Add(new DataPropertyData(dataType, data, hasWarningMeasurement));
            }

            // measuredImage stays null when image saving is off or when NoDataSensorException is
            // caught; in that case only the remote-trigger state is logged.
            Bitmap measuredImage = null;
            CMMISDK_FinderImage finderImage = new CMMISDK_FinderImage();
            if (_measurementSampleImageSaved)
            {
                try
                {
                    resultCode = _sdk.GetMeasurementImage(out finderImage);
                    MeasuredWarningStatus(resultCode, ref hasWarningMeasurement, ref hasErrorMeasurement);
                    ConvertFinderImageToBitmap(finderImage, out measuredImage);
                }
                catch (NoDataSensorException)
                {
                    TheLogger.Warning("remote mode :" + _status.IsRemoteTriggerMode.ToString());
                }
            }

            // The creator always receives two null GG output parameters.
            List<IGGOutputParameter> ggOutputParameterList =
                new List<IGGOutputParameter>()
                { NullGGOutputParameter.GetNullGGOutput, NullGGOutputParameter.GetNullGGOutput };

            CM17dDataPropertyCreator creator = null;

            // Only SensorModeEnum.Sensor uses a real creator; every other mode uses the demo
            // instance.
            if (Mode.Mode == SensorModeEnum.Sensor)
            {
                creator = new CM17dDataPropertyCreator();
            }
            else
            {
                creator = CM17dDataPropertyCreator.CreateInstanceForDemo();
            }

            return creator.CreateMeasuredDataForMeasure(_info, _status, _warnings, MeasurementArea, dataList, measuredImage, GetMeasurementAreaPixelSize(MeasurementArea), ggOutputParameterList);
        }

        private int GetMeasurementAreaPixelSize(CM17dConst.CM17dMeasurementAreaEnum MeasurementArea)
        {
            // Only MAV and SAV have pixel sizes in the table; any other area trips the assert.
            if (MeasurementArea is CM17dConst.CM17dMeasurementAreaEnum.MAV
                || MeasurementArea is CM17dConst.CM17dMeasurementAreaEnum.SAV)
            {
                return _measurementAreaPixelSizeTable[MeasurementArea];
            }
            WelrevelAssert.Assert(false);
            //ありえないので少なめで返却。
            return 41;
        }

        private protected void SetWarningStatus(CmmisdkAdaptorObservation.ResultCodeEnum resultCode)
        {
            // Only KM_WARNING refreshes the warnings. A success code, and any other code, leaves
            // _warnings as it was.
            if (IsWarning(resultCode))
            {
                UpdateWarningStatus();
            }
        }

        private bool IsWarning(CmmisdkAdaptorObservation.ResultCodeEnum resultCode)
        {
            return resultCode == CmmisdkAdaptorObservation.ResultCodeEnum.KM_WARNING;
        }

        private void UpdateWarningStatus()
        {
            // The SDK fills _warnings in place by ref, replacing the warning state seen by the
            // other methods.
            _sdk.GetWarning(ref _warnings);
        }

        #endregion Internal実装

        #region その他プライベート

        /// <summary>
        /// Suffix of the versions the firmware is checked against; it only extends the text.
        /// </summary>
        private const string FirmwareVersionFunctionAcceptRange = " ";

        /// <summary>
        /// ファームウェアのバージョンチェック関数
        /// </summary>
        /// <returns></returns>
        protected bool IsPassedFirmwareVersion(DeviceFirmwareVersion fwv, int major, int minor, int free = 0)
        {
            // The required version gets the same suffix as the device version. The method returns
            // true when CompareTo places the required version at or below the device version.
            var dfv = new DeviceFirmwareVersion(major, minor, free, FirmwareVersionFunctionAcceptRange);

            return dfv.CompareTo(fwv) <= 0;
        }
        #endregion
    }
}
