/*
 * Reads stored samples from a CM-2600d-series device and builds sample objects from them. It also
 * reports parametric coefficients and observer/illuminant pairs from the environment condition,
 * and sets the measurement-condition properties. Target-protect and target-update calls are stubs.
 * Sample headers (SDR) pass through LoadSampleData, which caches each response in _sampleTable by
 * (environment, offset). ECR replies are cached per environment in _ecrCommandCacheTable, while
 * TNR is queried on every read. GetSampleNumbersMain fills the SDR cache while scanning, so later
 * sample reads and date comparisons reuse those responses instead of asking the device again.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600d または CM-2500d のセンサクラスです。
    /// </summary>
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor
    {
        /// <summary>
        /// デフォルトのパラメトリック係数を更新するメソッドです。
        /// </summary>
        /// <param name="measuredDataUUID">動作モード用のパネルに登録された基準UUIDです。[<see cref="MeasuredDataUUID"/>]</param>
        /// <param name="targetNumber">セットするターゲット番号です。</param>
        /// <param name="name">アイテム名です。</param>
        /// <param name="bankToleranceCollection">色差許容値のバンクです。</param>
        /// <param name="parametricCoefficientCollection"><see cref="LegacyParametricCoefficientCollection"/></param>
        [Execute]
        public void UpdateTargetLegacy(
            MeasuredDataUUID measuredDataUUID,
            int targetNumber,
            String name,
            BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // measuredDataUUID is not passed on. The other arguments go to UpdateTargetMain, and
            // StatusUpdate is called only after that call returns.
            UpdateTargetMain(targetNumber, name, bankToleranceCollection, parametricCoefficientCollection);
            StatusUpdate();
        }

        /// <summary>
        /// CM2600dセンサではターゲットは無いため、コールしても無効です。
        /// </summary>
        /// <returns></returns>
        public bool ReadTargetProtect()
        {
            // Returns a constant without asking the device, so callers always see targets as
            // unprotected.
            return false;
        }

        /// <summary>
        /// CM2600dセンサではターゲットは無いため、コールしても無効です。
        /// </summary>
        /// <param name="isTargetProtect"></param>
        public void WriteTargetProtect(bool isTargetProtect)
        {
            // Every call throws, so a caller must not route protect writes for this sensor through
            // here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// CM2600dセンサではターゲットは無いため、コールしても無効です。
        /// </summary>
        /// <param name="measuredDataUUID"></param>
        /// <param name="targetNumber"></param>
        /// <param name="name"></param>
        /// <param name="bankToleranceCollection"></param>
        /// <param name="groupList"></param>
        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList = null)
        {
            // Every call throws NotSupportedException. Target writes for this sensor go through
            // UpdateTargetLegacy instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// インデックスに対応した Sample 指定のサンプル取得日時の比較を行います。
        /// </summary>
        /// <param name="sampleNumber">サンプル番号です。</param>
        /// <param name="fromDate">日付の比較元です。</param>
        /// <param name="toDate">日付の比較先です。</param>
        /// <param name="readSampleParameter">サンプルの読み取り時のパラメーターです。</param>
        /// <returns>指定対象のSampleの時系列上の位置を返却します。<see cref="IComparable.CompareTo(object)"/></returns>
        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter = null)
        {
            // Splits the combined sample number into the environment number and in-environment
            // offset that LoadSampleData uses as its cache key.
            var (environmentNumber, sampleOffsetNumber) = GetEnvironmentAndSampleNumber(sampleNumber);
            var sample = LoadSampleData(environmentNumber, sampleOffsetNumber);
            if (sample == null)
            {
                // A slot the device answers with ER (no sample) is reported as lying before the
                // range.
                return -1;
            }

            // The boolean result is ignored here, unlike in ReadSampleMain, so the comparison runs
            // on whatever date GetDateTime writes out even if the comment text did not parse.
            GetDateTime(sample.Recv_Comment.AsString(SensorStringCharSet.ASCII), out var dateTime);
            // fromDate and toDate are converted implicitly to DateTimeOffset for CompareTo, so
            // both sides are compared as absolute instants.
            var sampleDateTime = new DateTimeOffset(dateTime);

            // 指定日時を含まない最初のサンプルの時系列位置を返却する
            if (sampleDateTime.CompareTo(fromDate) == -1)
            {
                // Example: a sample stamped 10:00 with fromDate 11:00 compares as -1, before the
                // range.
                return -1;
            }

            // Example: a sample stamped 18:00 with toDate 17:00 compares as 1, after the range.
            if (sampleDateTime.CompareTo(toDate) == 1)
            {
                return 1;
            }

            // Both bounds are inclusive: a sample stamped exactly fromDate or exactly toDate
            // returns 0.
            return 0;
        }

        /// <summary>
        /// CM2600d は CM-M3 モードを想定しているので動作モードリストのパラメトリック係数は無効とします。
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        [Execute]
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            // The collection gets exactly one entry, under GroupTrait.NoTrait, whichever branch
            // runs.
            var result = new LegacyParametricCoefficientCollection();
            // Only the condition of the lowest environment number is read, so the coefficients do
            // not depend on the target argument.
            var conditionData = GetEnvironmentConditionMain(CM2600dVariables.EnvironmentNoMin);
            var groupTrait = GroupTrait.NoTrait;
            // The CMC 2:1 and CIE00 color spaces use fixed weights l=2, c=1, h=1.
            if (conditionData.ColorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1
                || conditionData.ColorSpace == EnvironmentCondition_ColorSpaceEnum.Lab_CIE00)
            {
                result.Add(groupTrait, new LegacyParametricCoefficient
                {
                    ParametricCoefficientL = 2,
                    ParametricCoefficientC = 1,
                    ParametricCoefficientH = 1,
                });
            }
            else if (conditionData.ColorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1
                     || conditionData.ColorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CIE94)
            {
                // The CMC 1:1 and CIE94 color spaces use fixed weights of 1, 1, 1.
                result.Add(groupTrait, new LegacyParametricCoefficient
                {
                    ParametricCoefficientL = 1,
                    ParametricCoefficientC = 1,
                    ParametricCoefficientH = 1,
                });
            }
            else
            {
                // Any other color space takes its weights from the device's IPR reply for the SCI
                // component.
                var iprCommand = GetIprCommand(IPR_SpecularComponentEnum.Sci);
                var parametricCoefficient = new LegacyParametricCoefficient
                {
                    ParametricCoefficientL = 1,
                    ParametricCoefficientC = 1,
                    ParametricCoefficientH = 1,
                };
                // These overwrite the initializer's 1s right away, so the received l, c and h
                // values are what end up in the result.
                parametricCoefficient.ParametricCoefficientL = iprCommand.Recv_Parameterl.Value;
                parametricCoefficient.ParametricCoefficientC = iprCommand.Recv_Parameterc.Value;
                parametricCoefficient.ParametricCoefficientH = iprCommand.Recv_Parameterh.Value;
                result.Add(groupTrait, parametricCoefficient);
            }

            return result;
        }

        /// <summary>
        /// CM2600d は CM-M3 モードを想定しているので動作モードリストのパラメトリック係数は無効とします。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        [Execute]
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
            => ReadParametricCoefficients(target);

        /// <summary>
        /// サンプルデータのヘッダー情報を取得します。
        /// </summary>
        /// <param name="environmentNo"></param>
        /// <param name="sampleNumber"></param>
        /// <returns></returns>
        private SDR_Command LoadSampleData(int environmentNo, int sampleNumber)
        {
            // A cache hit returns the stored SDR response without another round trip to the
            // device.
            if (_sampleTable.ContainsKey((environmentNo, sampleNumber)))
            {
                return _sampleTable[(environmentNo, sampleNumber)];
            }

            var sdrCommand = new SDR_Command(_info.FirmwareVersion);
            sdrCommand.Send_EnvironmentNo.Value = environmentNo;
            // The work number is fixed at 0 for every sample read.
            sdrCommand.Send_WorkNumber.Value = 0;
            sdrCommand.Send_SampleNo.Value = sampleNumber;
            // The callback reports ER to the retry helper as ND and passes other codes through
            // unchanged. The raw code stays in Recv_ResponseCode, and the next line tests it.
            ExecuteForVariableResponseCountCommandWithRetry(sdrCommand, () => sdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER" ? "ND" : sdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            if (sdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER")
            {
                // ER means there is no sample in this slot. Nothing is cached, so asking for the
                // same slot again queries the device again. Callers read null as the end of an
                // environment's sample list.
                return null;
            }

            // ER has already returned, so any other code is checked by CommandResponseValidate
            // before the response is stored. A later lookup for the same key then hits the cache.
            CommandResponseValidate(sdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            _sampleTable.Add((environmentNo, sampleNumber), sdrCommand);
            return sdrCommand;
        }

        /// <summary>
        /// ReadSampleMain処理です。
        /// </summary>
        /// <param name="sampleNumber">サンプル番号</param>
        /// <param name="relationTargetNumber">
        /// 計測時に指定したターゲット番号
        /// MDP-M1 は 測定結果表示用データ の読み込みトリガーから呼出され、
        /// MDP-M2 は ターゲット読み込みの Polling によって呼出されます。
        /// </param>
        /// <param name="sensorErrorCode">ターゲット番号の補正方法を表すエラーコードです</param>
        /// <returns>標準反射率データ</returns>
        private Sample ReadSampleMain(int sampleNumber, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            // Both out values get defaults first, so the early null return leaves
            // relationTargetNumber at -1 and the error code at 0.
            relationTargetNumber = -1;
            sensorErrorCode = 0;
            var dataProperties = new List<DataPropertyData>();
            // This is the number of spectral values copied from each data set of the SDR reply.
            const int dataCount = CM2600dVariables.SpectrumDataCount;

            // SDR
            var (environmentNo, sampleOffsetNumber) = GetEnvironmentAndSampleNumber(sampleNumber);
            var sdrCommand = LoadSampleData(environmentNo, sampleOffsetNumber);
            if (sdrCommand == null)
            {
                // A missing sample returns null, and relationTargetNumber keeps its -1 default.
                return null;
            }

            // A comment that does not parse as a date does not stop the read. The error code is
            // set, and the sample is still built with the date GetDateTime wrote out.
            if (!GetDateTime(sdrCommand.Recv_Comment.AsString(SensorStringCharSet.ASCII), out DateTime dateTime))
            {
                sensorErrorCode = SensorErrorCodeEnum.CannotConvertDate;
            }

            // ECR
            if (!_ecrCommandCacheTable.ContainsKey(sdrCommand.Send_EnvironmentNo.Value))
            {
                // The ECR reply is fetched only the first time an environment is seen. Later
                // samples from the same environment reuse it, and its comment becomes the sample's
                // name.
                var ecrCommand = new ECR_Command(_info.FirmwareVersion);
                ecrCommand.Send_EnvironmentNo.Value = sdrCommand.Send_EnvironmentNo.Value;
                ExecuteCommandWithRetry(ecrCommand, () => ecrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER" ? "ND" : ecrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                // Unlike the SDR path, where ER means an empty slot, an ER reply here is mapped to
                // ND before validation.
                CommandResponseValidate(ecrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER" ? "ND" : ecrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                _ecrCommandCacheTable.Add(sdrCommand.Send_EnvironmentNo.Value, ecrCommand);
            }
            var cachedEcrCommand = _ecrCommandCacheTable[sdrCommand.Send_EnvironmentNo.Value];

            // TNR
            var tnrCommand = new TNR_Command(_info.FirmwareVersion);
            // TNR is not cached, so every sample read costs one TNR round trip to get the related
            // target number.
            tnrCommand.Send_EnvironmentNo.Value = environmentNo;
            tnrCommand.Send_SampleNo.Value = sampleOffsetNumber;
            ExecuteCommandWithRetry(tnrCommand, () => tnrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER" ? "ND" : tnrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(tnrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "ER" ? "ND" : tnrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // The target number comes from the device's TNR reply for this environment and offset,
            // not from the sample header.
            relationTargetNumber = tnrCommand.Recv_TargetNo.Value;

            // MeasurementArea is derived from the SDR geometry, and the UV condition is looked up
            // from the SDR UV value.
            var sampleProperty = new SampleDataProperty
            {   //サンプル番号算出時に使用したサンプル番号をセット
                MeasurementArea = GetMeasurementArea(sdrCommand.Recv_MeasCondGeometry.Value),
                UvCondition     = _sdrMeasUvToUvCondition[sdrCommand.Recv_MeasUV.Value],
                Date = new int[] { dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second },
                SampleNumber    = sampleOffsetNumber
            };

            // Each data set in the SDR reply becomes one DataPropertyData, paired by index with an
            // entry of the geometry's specular-component list.
            for (int i = 0; i < sdrCommand.DataCount; i++)
            {
                // The geometry selects a list of specular components with one entry per data set.
                // That list must have at least DataCount entries, or specularComponents[i] goes out of range.
                var specularComponents = _sdrMeasCondGeometryToSpecularComponent[sdrCommand.Recv_MeasCondGeometry.Value];
                // A fresh array is made for each data set, so the property objects do not share
                // value storage.
                var values = new double[dataCount];
                for (int k = 0; k < dataCount; k++)
                {
                    // RefValue(i, k) reads the k-th spectral value of data set i.
                    values[k] = sdrCommand.RefValue(i, k);
                }

                dataProperties.Add(new DataPropertyData(specularComponents[i], values, false));
            }
            
            // The sample properties and per-component spectra are combined with the current _info
            // and _status into one measured-data object.
            var measuredData = new CM2600dDataPropertyCreator().CreateMeasuredDataForSample(_info, _status, sampleProperty, dataProperties);

            // The name is decoded from the ECR comment bytes with GetEncoding(), while date
            // comments are read as ASCII.
            var result = new SensorSampleBuilder(measuredData)
                .Name(GetEncoding().GetString(cachedEcrCommand.Recv_Comment.Value))
                .Build();

            return result;
        }

        /// <summary>
        /// GetSampleNumbersMain処理です。
        /// </summary>
        /// <returns>サンプル番号リスト</returns>
        private IEnumerable<int> GetSampleNumbersMain()
        {
            // Builds one number per stored sample as environment * 10000 + offset. Example:
            // environment 3, offset 12 gives 30012.
            IList<int> result = new List<int>();
            var datas = new Dictionary<int, DateTime>();
            // Environments 1 to 6 are scanned, each from offset 1 upward.
            for (int environmentNo = 1; environmentNo <= 6; environmentNo++)
            {
                int offsetSampleNumber = 1;
                while (true)
                {
                    // Each probe goes through LoadSampleData, so a full scan leaves every found
                    // SDR reply cached for later reads and date comparisons.
                    SDR_Command sdrCommand = LoadSampleData(environmentNo, offsetSampleNumber);
                    if (sdrCommand == null)
                    {
                        // The first ER slot ends the scan of that environment, so samples stored
                        // after a gap are not listed.
                        break;
                    }
                    // As in CompareSampleNumber, a date that fails to parse is not rejected. The
                    // sample is still listed under the date GetDateTime wrote out.
                    GetDateTime(sdrCommand.Recv_Comment.AsString(SensorStringCharSet.ASCII), out DateTime dateTime);
                    datas.Add(environmentNo * 10000 + offsetSampleNumber, dateTime);
                    
                    offsetSampleNumber++;
                }
            }

            // Samples are ordered by ascending date across all environments. OrderBy is stable, so
            // samples with equal dates keep their scan order: environment first, then offset.
            foreach (var it in datas.OrderBy(s => s.Value))
            {
                result.Add(it.Key);
            }
            return result;
        }

        /// <summary>
        /// CM-2600d測定光学条件MAV・SAV取得
        /// </summary>
        /// <param name="measCondGeometry">サンプル用取得データの測定条件</param>
        /// <returns>測定光学条件</returns>
        private CM2600dMeasurementAreaEnum GetMeasurementArea(SDR_MeasCondGeometryEnum measCondGeometry)
        {
            CM2600dMeasurementAreaEnum measurementArea;
            // Geometries starting with Mav map to MAV and those starting with Sav map to SAV. Any
            // value not listed falls back to MAV.
            switch (measCondGeometry)
            {
                case SDR_MeasCondGeometryEnum.MavSci:
                case SDR_MeasCondGeometryEnum.MavSce:
                case SDR_MeasCondGeometryEnum.MavSciSce:
                    measurementArea = CM2600dMeasurementAreaEnum.MAV;
                    break;
                case SDR_MeasCondGeometryEnum.SavSce:
                case SDR_MeasCondGeometryEnum.SavSciSce:
                case SDR_MeasCondGeometryEnum.SavSci:
                    measurementArea = CM2600dMeasurementAreaEnum.SAV;
                    break;
                default:
                    measurementArea = CM2600dMeasurementAreaEnum.MAV;
                    break;
            }

            return measurementArea;
        }

        /// <summary>
        /// フィールドを変更するステータスだけを、個別に変更するコードが同じため、ここで共通化。
        /// </summary>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="uvCondition"></param>
        /// <param name="uvCut"></param>
        /// <param name="measCondMode"></param>
        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea,
            CM2600dSpecularComponentEnum specularComponent,
            CM2600dUvConditionEnum uvCondition,
            CM2600dUvCutEnum uvCut,
            CM2600dMeasCondModeEnum measCondMode)
        {
            // Each overload assigns only the properties it takes, so every other
            // measurement-condition property keeps its current value.
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            UvCondition = uvCondition;
            UvCut = uvCut;
            MeasCondMode = measCondMode;
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea,
            CM2600dSpecularComponentEnum specularComponent,
            CM2600dMeasCondModeEnum measCondMode)
        {
            // UV condition and UV cut are left unchanged by this overload.
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondMode = measCondMode;
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea,
            CM2600dMeasCondModeEnum measCondMode)
        {
            // Only area and mode change here, and the specular component keeps its current value.
            MeasurementArea = measurementArea;
            MeasCondMode = measCondMode;
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea,
            CM2600dSpecularComponentEnum specularComponent)
        {
            // Only area and specular component change, and mode and UV settings keep their current
            // values.
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
        }

        /// <summary>
        /// CM2600d の測色条件を取得します。
        /// </summary>
        /// <param name="conditionData"></param>
        /// <returns></returns>
        private IEnumerable<SensorObserverIlluminant> ReadObservationIlluminantsMain(CM2600dEnvironmentConditionData conditionData)
        {
            var result = new List<SensorObserverIlluminant>();
            // The primary pair is always added, built from Observer and Illuminant1.
            result.Add(new SensorObserverIlluminant(ObservationCondition.Primary
                                                    , ConvertToSensorObserver((int)conditionData.Observer)
                                                    , ConvertToSensorIlluminant((int)conditionData.Illuminant1)));
            // A secondary pair is added only when Illuminant2 is set, and it reuses the same
            // Observer. The result therefore has one or two entries.
            if (conditionData.Illuminant2 != EnvironmentCondition_IlluminantEnum.None)
            {
                result.Add(new SensorObserverIlluminant(ObservationCondition.Secondary
                                                        , ConvertToSensorObserver((int)conditionData.Observer)
                                                        , ConvertToSensorIlluminant((int)conditionData.Illuminant2)));
            }

            return result;
        }

        /// <summary>
        /// CM2600d の観測者を SensorDefind の observer に変換します
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private SensorObserverEnum ConvertToSensorObserver(int value)
        {
            // 0 maps to 10 degrees and 1 to 2 degrees. Any other value falls back to Deg2, so for
            // example 5 returns Deg2.
            SensorObserverEnum result = SensorObserverEnum.Deg2;

            switch (value)
            {
                case 0: result = SensorObserverEnum.Deg10; break;
                case 1: result = SensorObserverEnum.Deg2; break;
            }

            return result;
        }

        /// <summary>
        /// 検査光源Index（光源Index）の値を、SensorLibrary の 光源 Enum に変換します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private SensorIlluminantEnum ConvertToSensorIlluminant(int value)
        {
            // Some indexes share an illuminant: 4 and 5 both give D65, 6 and 7 give D50, and 2 and
            // 10 give F2. Index 11 and any value outside 0 to 11 give None.
            SensorIlluminantEnum result = SensorIlluminantEnum.None;

            switch (value)
            {
                case 0: result = SensorIlluminantEnum.F11; break;
                case 1: result = SensorIlluminantEnum.F6; break;
                case 2: result = SensorIlluminantEnum.F2; break;
                case 3: result = SensorIlluminantEnum.F7; break;
                case 4: result = SensorIlluminantEnum.D65; break;
                case 5: result = SensorIlluminantEnum.D65; break;
                case 6: result = SensorIlluminantEnum.D50; break;
                case 7: result = SensorIlluminantEnum.D50; break;
                case 8: result = SensorIlluminantEnum.C; break;
                case 9: result = SensorIlluminantEnum.F8; break;
                case 10: result = SensorIlluminantEnum.F2; break;
                case 11: result = SensorIlluminantEnum.None; break;
                default:
                    result = SensorIlluminantEnum.None;
                    break;
            }

            return result;
        }

        /// <summary>
        /// CM-2600d では 色の動作モードで認められた色名リストを作成する
        /// ｓ03...8.4.2.6.19.18. IPRの検査光源Indexのように２つを取る場合はパターンになる
        /// Illuminant1・Observer1 +Illuminant2・Observer2
        /// として依存されるみたいです。
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <param name="conditionItem"></param>
        /// <param name="conditionPrimary"></param>
        /// <returns></returns>
        private IListItem CreateColorListItem(ListItemCode listItemCode, ObservationConditionItem conditionItem, ObservationConditionItem conditionPrimary)
        {
            // A new item is created from listItemCode, and the observer and illuminant values are
            // then copied onto that item's own condition objects.
            var item = ListItemFactory.Create(listItemCode);
            // A single-condition item takes conditionItem. A multi-condition item takes
            // conditionPrimary as its primary condition and conditionItem as its secondary. Other
            // item types are returned unchanged.
            if (item is ColorListItem colorListItem)
            {
                colorListItem.ObservationConditionItem.Observer = conditionItem.Observer;
                colorListItem.ObservationConditionItem.Illuminant = conditionItem.Illuminant;
            }
            else
            {
                if (item is MultiConditionColorListItem multiConditionColorListItem)
                {
                    // conditionPrimary is read only on this branch. For a single-condition item it
                    // has no effect.
                    multiConditionColorListItem.PrimaryObservationConditionItem.Observer = conditionPrimary.Observer;
                    multiConditionColorListItem.PrimaryObservationConditionItem.Illuminant = conditionPrimary.Illuminant;
                    multiConditionColorListItem.SecondaryObservationConditionItem.Observer = conditionItem.Observer;
                    multiConditionColorListItem.SecondaryObservationConditionItem.Illuminant = conditionItem.Illuminant;
                }
            }
            // Items that are neither color kind come back exactly as the factory made them.
            return item;
        }
    }
}
