/*
 * Turns the sensor's per-component readings, given as a list of DataPropertyData, into
 * MeasuredData for three flows: live measurement, stored sample upload and stored target upload.
 * Each flow creates one CM700dDataBuilder and maps the sensor's area, specular-component and
 * color-space codes to library property objects. It then adds one or more components per list
 * entry, attaches calibration and device properties to each, and calls Build once after the loop.
 * Target uploads yield either spectra or XYZ colors, chosen by the property's DataAttribute. The
 * only instance state, _forceDataAttribute, affects only the live-measurement flow.
 */
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class CM700dDataPropertyCreator
    {
        // DataAttribute強制指定用
        private DataAttribute? _forceDataAttribute = null;

        /// <summary>
        /// 本インスタンス生成メソッド
        /// </summary>
        internal CM700dDataPropertyCreator()
        {
        }

        /// <summary>
        /// DataAttribute強制指定のプライベートコンストラクタ
        /// </summary>
        /// <param name="forceDataAttribute"></param>
        private CM700dDataPropertyCreator(DataAttribute forceDataAttribute)
        {
            // Read only by GetDataAttribute. Only CreateMeasuredDataForMeasure calls that method,
            // so the sample and target flows ignore this override.
            _forceDataAttribute = forceDataAttribute;
        }

        /// <summary>
        /// DataAttributeにZeroを強制的に指定したインスタンス作成メソッド<br />
        /// デモ、V2センサー用(計測動画を撮影する用に、計測データ属性情報を空に指定)に使用する
        /// </summary>
        /// <returns></returns>
        internal static CM700dDataPropertyCreator CreateInstanceForDemo()
        {
            // The returned instance has DataAttribute.Measured fixed as the forced attribute, so
            // CreateMeasuredDataForMeasure uses that value whatever it passes in.
            return new CM700dDataPropertyCreator(DataAttribute.Measured);
        }

        /// <summary>計測データの生成</summary>
        /// <param name="sensorInfo">センサー情報</param>
        /// <param name="status">センサー状態</param>
        /// <param name="warnings">警告状態</param>
        /// <param name="property">計測プロパティ</param>
        /// <param name="dataPropertyDatas">データプロパティデータ List(0):Spec,(1):Color</param>
        /// <returns>計測データ</returns>
        internal MeasuredData CreateMeasuredDataForMeasure(SensorInfo sensorInfo, SensorStatus status, SensorWarningStatus warnings, MeasuredDataProperty property,
            IList<DataPropertyData> dataPropertyDatas)
        {
            // The attribute is Measured unless this instance was created with a forced attribute.
            CM700dDataBuilder measuredDataBuilder = new CM700dDataBuilder(GetDataAttribute(DataAttribute.Measured), sensorInfo);

            // The area and date are computed once and shared by every component built in the loop
            // below. The area is also a key in the calibration-date lookup.
            MeasurementArea ma = GetMeasurementArea(property.MeasurementArea);
            MeasuredDate md = new MeasuredDate(property.Date);

            // データプロパティデータリストはSCI余計に入るかも、測る項目で数が変わる
            foreach (DataPropertyData dataPropertyData in dataPropertyDatas)
            {
                // SCI maps to SCI with geometry di:8, and SCE maps to SCE with geometry de:8. NONE
                // yields a null component, and GetGeometry treats NONE as invalid and asserts.
                SpecularComponent sc = GetSpecularComponent(dataPropertyData.SpecularComponent);
                Geometry ge = GetGeometry(dataPropertyData.SpecularComponent);

                // The value is expected to be a double array. Its length is checked against the
                // sensor's WavelengthSize inside NewSpectrum.
                double[] dataValue = dataPropertyData.DataValue as double[];

                MeasuredDataComponentBuilder mdCompBuilder = null;
                // In this flow every list entry becomes a spectrum component, whether it is SCI or
                // SCE. This is why the list can grow by one entry when both are measured.
                mdCompBuilder = CreateMeasuredDataSpec(measuredDataBuilder, sc, dataValue, dataPropertyData.IsOutOfRange);

                DateTimeOffset? calibratedDate = null;
                // キャリブレーション時刻を付加(スペクトルデータのみ)
                if (mdCompBuilder is SpectrumBuilder)
                {
                    // In user-calibration mode the date of the latest User-type calibration is
                    // attached. Otherwise the White-type date is attached together with the white
                    // plate ID. Either value is also reused below as the generic CalibratedDate.
                    if (status.IsUserCalibrationMode)
                    {
                        // キャリブレーション履歴
                        calibratedDate = GetCalibrationDate(status.CalibrationHistories, sensorInfo.Name.Value, sensorInfo.Serial.Value, ma, sc,
                            CalibrationHistory.CalibrationTypeEnum.User);
                        // calibratedDate may be null if the history holds no match. The property
                        // is added with that null value as it stands.
                        mdCompBuilder.Property(new UserCalibratedDate(calibratedDate));
                    }
                    else
                    {
                        // キャリブレーション履歴
                        calibratedDate = GetCalibrationDate(status.CalibrationHistories, sensorInfo.Name.Value, sensorInfo.Serial.Value, ma, sc, 
                            CalibrationHistory.CalibrationTypeEnum.White);
                        mdCompBuilder.Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                        mdCompBuilder.Property(new WhiteCalibratedDate(calibratedDate));
                    }
                }

                // The common device properties are applied to every component. Warning status and
                // inspection date/result are added only in this live-measurement flow, not in the
                // sample or target flows.
                mdCompBuilder.Property(md)
                    .Property(MeasuredType.Reflectance)
                    .Property(ge)
                    .Property(BandPassCorrection.HasCorrection)
                    .Property(DeviceLightSource.Xenon)
                    .Property(DevicePolarization.None)
                    .Property(DeviceManufacture.DradeVio)
                    .Property(sensorInfo.FirmwareVersion)
                    .Property(DeviceClass.Spot)
                    .Property(ma)
                    .Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()))
                    .Property(new CalibratedDate(calibratedDate))
                    .Property(new InspectionDate(status.InspectionExecutionResult.LastInspectionDate))
                    .Property(new InspectionResult(status.InspectionExecutionResult.InspectionStatus));

                // The annual calibration date is added only when the status value passes
                // IsDateTimeOffset, which is what makes the cast on the next line acceptable.
                if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate))
                {
                    mdCompBuilder.Property(new AnnualCalibrationDate((DateTimeOffset)status.LastAnnualCalibrationDate));
                }
            }

            // Build is called once after all components have been created from
            // measuredDataBuilder, so an empty list produces data with no components.
            return measuredDataBuilder.Build();
        }

        /// <summary>サンプル計測データの生成</summary>
        /// <param name="sensorInfo">センサー情報</param>
        /// <param name="status">センサー状態</param>
        /// <param name="property">計測プロパティ</param>
        /// <param name="dataPropertyDatas">データプロパティデータ List(0):Spec,(1):Color</param>
        /// <returns>計測データ</returns>
        internal MeasuredData CreateMeasuredDataForSample(SensorInfo sensorInfo, SensorStatus status, SampleDataProperty property,
            IList<DataPropertyData> dataPropertyDatas, int instrumentSampleNumber)
        {
            // 動画計測時には、計測データ属性にActualを指定しない。
            CM700dDataBuilder measuredDataBuilder = new CM700dDataBuilder(DataAttribute.Uploaded, sensorInfo);

            // The sample flow always uses DataAttribute.Uploaded, set in the builder above,
            // regardless of any forced attribute.
            MeasurementArea ma = GetMeasurementArea(property.MeasurementArea);
            // The stored date is a six-part array: year, month, day, hour, minute, second. It is
            // converted with the local time offset, unlike the measure flow, which uses
            // property.Date directly.
            MeasuredDate md = new MeasuredDate(GetMeasuredDate(property));

            // データプロパティデータリストはSCI余計に入るかも、測る項目で数が変わる
            foreach (DataPropertyData dataPropertyData in dataPropertyDatas)
            {
                SpecularComponent sc = GetSpecularComponent(dataPropertyData.SpecularComponent);
                Geometry ge = GetGeometry(dataPropertyData.SpecularComponent);

                double[] dataValue = dataPropertyData.DataValue as double[];

                MeasuredDataComponentBuilder measuredDataComponentBuilder = null;

                // Specのみ
                measuredDataComponentBuilder = CreateMeasuredDataSpec(measuredDataBuilder, sc, dataValue, dataPropertyData.IsOutOfRange);

                if (measuredDataComponentBuilder is SpectrumBuilder)
                {
                    if (status.IsUserCalibrationMode)
                    {
                        // The user plate ID is attached only when present. In white-calibration
                        // mode the white plate ID is read without a null check. No calibration
                        // dates are added in this flow.
                        if (status.UserCalibrationPlateID != null)
                        {
                            measuredDataComponentBuilder.Property(new UserCalibrationPlateID(status.UserCalibrationPlateID.DispString));
                        }
                    }
                    else
                    {
                        measuredDataComponentBuilder
                            .Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                    }
                }

                // Same device properties as the measure flow, plus DataNumber carrying the
                // instrument's sample number, without warning or inspection data.
                measuredDataComponentBuilder.Property(md)
                    .Property(MeasuredType.Reflectance)
                    .Property(ge)
                    .Property(BandPassCorrection.HasCorrection)
                    .Property(DeviceLightSource.Xenon)
                    .Property(DevicePolarization.None)
                    .Property(DeviceManufacture.DradeVio)
                    .Property(sensorInfo.FirmwareVersion)
                    .Property(DeviceClass.Spot)
                    .Property(ma)
                    .Property(new DataNumber(instrumentSampleNumber));
                // As in the measure flow, the annual date is added only if the status holds a
                // valid offset.
                if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate))
                {
                    measuredDataComponentBuilder.Property(new AnnualCalibrationDate((DateTimeOffset)status.LastAnnualCalibrationDate));
                }
            }

            return measuredDataBuilder.Build();
        }

        /// <summary>ターゲット計測データの生成</summary>
        /// <param name="sensorInfo">センサー情報</param>
        /// <param name="status">センサー状態</param>
        /// <param name="property">計測プロパティ</param>
        /// <param name="dataPropertyDatas">データプロパティデータ List(0):Spec,(1):Color</param>
        /// <returns>計測データ</returns>
        internal MeasuredData CreateMeasuredDataForTarget(SensorInfo sensorInfo, SensorStatus status, TargetDataProperty property,
            IList<DataPropertyData> dataPropertyDatas)
        {
            // 動画計測時には、計測データ属性にActualを指定しない。
            CM700dDataBuilder measuredDataBuilder = new CM700dDataBuilder(DataAttribute.Uploaded, sensorInfo);

            // Target uploads also use DataAttribute.Uploaded and a date built from the six-part
            // array.
            MeasurementArea ma = GetMeasurementArea(property.MeasurementArea);
            MeasuredDate md = new MeasuredDate(GetMeasuredDate(property));

            // データプロパティデータリストはSCI余計に入るかも、測る項目で数が変わる
            foreach (DataPropertyData dataPropertyData in dataPropertyDatas)
            {
                SpecularComponent sc = GetSpecularComponent(dataPropertyData.SpecularComponent);
                Geometry ge = GetGeometry(dataPropertyData.SpecularComponent);

                double[] dataValue = dataPropertyData.DataValue as double[];

                MeasuredDataComponentBuilder measuredDataComponentBuilder = null;

                //Specのみか、Colorのみなのでコンポーネントは1回のみで良い

                // Specのみ
                if (IsSpec(property))
                {
                    measuredDataComponentBuilder = CreateMeasuredDataSpec(measuredDataBuilder, sc, dataValue, dataPropertyData.IsOutOfRange);
                    // In user-calibration mode no plate ID is attached for targets. Only the white
                    // plate ID is added, when not in user mode.
                    if (measuredDataComponentBuilder is SpectrumBuilder)
                    {
                        if (!status.IsUserCalibrationMode)
                        {
                            measuredDataComponentBuilder
                                .Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                        }
                    }
                    // Spec計測データ属性付与, データビルダーの登録(Specのみ)
                    SetMeasuredProperty(measuredDataComponentBuilder, md, ge, sensorInfo, ma, status);
                }

                // Colorのみ
                else if (IsColor(property))
                {
                    // Entries that are not DataPropertyDataColor give null here and are skipped,
                    // producing no component.
                    DataPropertyDataColor dataPropertyDataColor = dataPropertyData as DataPropertyDataColor;

                    if (dataPropertyDataColor != null)
                    {
                        ObserverEnum obs = dataPropertyDataColor.Observer;
                        IlluminantEnum ill = dataPropertyDataColor.Illuminant;
                        IlluminantEnum ill2 = dataPropertyDataColor.Illuminant2;
                        // Color-space codes 1, 3 and 5 map to Lab, Hunter Lab and XYZ. Any other
                        // code asserts and leaves null, and colorSpace.Value on the next statement
                        // would then dereference it.
                        ColorSpace colorSpace = GetColorSpace(dataPropertyDataColor.ColorSpace);
        
                        // dataValue[0..2] are X, Y and Z under the first illuminant. The cast back
                        // to XYZBuilder is needed because OriginalColorSpace is chained after
                        // NewColor. The specular component is added as a property here because
                        // NewColor does not set it.
                        measuredDataComponentBuilder = ((XYZBuilder)measuredDataBuilder.NewColor(obs, ill, dataValue[0], dataValue[1], dataValue[2]).OriginalColorSpace(colorSpace.Value));
                        measuredDataComponentBuilder.Property(colorSpace).Property(sc);

                        // Color計測データ属性付与, データビルダーの登録(Colorのみ)
                        SetMeasuredProperty(measuredDataComponentBuilder, md, ge, sensorInfo, ma, status);

                        // ２光源はあるかどうかは、光源と色空間の数値が同じであるため、光源の値で判断する
                        if (ill2 != IlluminantEnum.NONE)
                        {
                            measuredDataComponentBuilder = ((XYZBuilder)measuredDataBuilder.NewColor(obs, ill2, dataValue[3], dataValue[4], dataValue[5]).OriginalColorSpace(colorSpace.Value));
                            measuredDataComponentBuilder.Property(colorSpace).Property(sc);

                            // Color計測データ属性付与, データビルダーの登録(Colorのみ)
                            SetMeasuredProperty(measuredDataComponentBuilder, md, ge, sensorInfo, ma, status);
                        }
                    }
                }
            } // End of foreach

            // All spectrum or color components created in the loop are assembled in one Build
            // call.
            return measuredDataBuilder.Build();
        }

        /// <summary>
        /// 計測データ属性付与, データビルダーの登録
        /// </summary>
        /// <param name="mdCompBuilder"></param>
        /// <param name="measuredDate"></param>
        /// <param name="geometry"></param>
        /// <param name="sensorInfo"></param>
        /// <param name="measurementArea"></param>
        /// <param name="status"></param>
        private void SetMeasuredProperty(MeasuredDataComponentBuilder mdCompBuilder, MeasuredDate measuredDate, 
            Geometry geometry, SensorInfo sensorInfo, MeasurementArea measurementArea, SensorStatus status)
        {
            // Applies the device property set used by the target flow. It matches the sample set
            // without DataNumber and has no warning, inspection or calibration dates.
            mdCompBuilder.Property(measuredDate)
                .Property(MeasuredType.Reflectance)
                .Property(geometry)
                .Property(BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                .Property(DevicePolarization.None)
                .Property(DeviceManufacture.DradeVio)
                .Property(sensorInfo.FirmwareVersion)
                .Property(DeviceClass.Spot)
                .Property(measurementArea);
            // The annual calibration date is optional. It is added only when the stored value is a
            // valid DateTimeOffset, mirroring the other flows.
            if (AnnualCalibrationDate.IsDateTimeOffset(status.LastAnnualCalibrationDate))
            {
                mdCompBuilder.Property(new AnnualCalibrationDate((DateTimeOffset)status.LastAnnualCalibrationDate));
            }
        }

        /// <summary>
        /// Specの計測データの生成
        /// </summary>
        /// <param name="dataBuilder">CM700dDataBuilder</param>
        /// <param name="specularComponent">SpecularComponent</param>
        /// <param name="dataValue">データ値</param>
        /// <param name="isOutOfRange">isOutOfRange</param>
        /// <returns>分光データビルダー</returns>
        private MeasuredDataComponentBuilder CreateMeasuredDataSpec(CM700dDataBuilder dataBuilder, SpecularComponent specularComponent,
            double[] dataValue, bool isOutOfRange)
        {
            // NewSpectrum enforces the wavelength-count rule before the specular component and
            // warrant status are tagged. When isOutOfRange is true the status becomes
            // OutofWarrantRange, and otherwise InWarrantRange.
            return dataBuilder.NewSpectrum(dataValue)
                .Property(specularComponent)
                .Property(isOutOfRange ? MeasuredDataStatus.OutofWarrantRange : MeasuredDataStatus.InWarrantRange);
        }

        /// <summary>
        /// ジオメトリ取得
        /// </summary>
        /// <param name="specularComponent">取得対象のSpecularComponent</param>
        /// <returns>Geometry</returns>
        private Geometry GetGeometry(CM700dConst.CM700dSpecularComponentEnum specularComponent)
        {
            Geometry geom = null;

            // Only SCI and SCE have a geometry. NONE or any other value hits the assert, and if
            // execution continues the method returns null.
            switch (specularComponent)
            {
                case CM700dConst.CM700dSpecularComponentEnum.SCI:
                    geom = Geometry.Geo_di8;
                    break;

                case CM700dConst.CM700dSpecularComponentEnum.SCE:
                    geom = Geometry.Geo_de8;
                    break;

                default:
                    WelrevelAssert.Assert2(false, Resources.ARGUMENT_INVALID + specularComponent.ToString());
                    break;
            }
            return geom;
        }

        /// <summary>
        /// 計測日時取得
        /// </summary>
        /// <param name="properties">計測データ属性</param>
        /// <returns>日時</returns>
        private DateTimeOffset GetMeasuredDate(SampleDataProperty properties)
        {
            // Indexes 0 to 5 must exist and form a valid calendar time, or the DateTime
            // constructor throws. The unspecified-kind DateTime is given the local offset.
            return new DateTimeOffset(new DateTime(properties.Date[0], properties.Date[1], properties.Date[2], properties.Date[3], properties.Date[4],
                properties.Date[5]));
        }

        /// <summary>
        /// 計測日時取得
        /// </summary>
        /// <param name="properties">計測データ属性</param>
        /// <returns>日時</returns>
        private DateTimeOffset GetMeasuredDate(TargetDataProperty properties)
        {
            // Same conversion as the SampleDataProperty overload, repeated because the two
            // property types are separate.
            return new DateTimeOffset(new DateTime(properties.Date[0], properties.Date[1], properties.Date[2], properties.Date[3], properties.Date[4],
                properties.Date[5]));
        }

        /// <summary>
        /// 計測エリア取得
        /// </summary>
        /// <param name="measurementArea">MeasurementArea</param>
        /// <returns>MeasurementArea</returns>
        internal static MeasurementArea GetMeasurementArea(CM700dConst.CM700dMeasurementAreaEnum measurementArea)
        {
            MeasurementArea ma = null;
            // Internal and static, so the area mapping can be used without an instance. SAV maps
            // to 3 mm, MAV to 8 mm and USAV to 24 mm, and anything else asserts and returns null.
            switch (measurementArea)
            {
                case CM700dConst.CM700dMeasurementAreaEnum.SAV:
                    ma = MeasurementArea.SAV_3mm;
                    break;

                case CM700dConst.CM700dMeasurementAreaEnum.MAV:
                    ma = MeasurementArea.MAV_8mm;
                    break;

                case CM700dConst.CM700dMeasurementAreaEnum.USAV:
                    ma = MeasurementArea.USAV_24mm;
                    break;

                default:
                    WelrevelAssert.Assert2(false, Resources.ARGUMENT_INVALID + measurementArea.ToString());
                    break;
            }
            return ma;
        }

        /// <summary>
        /// 正反射成分取得
        /// </summary>
        /// <param name="specularComponent">取得対象のSpecularComponent</param>
        /// <returns>SpecularComponent</returns>
        private SpecularComponent GetSpecularComponent(CM700dConst.CM700dSpecularComponentEnum specularComponent)
        {
            SpecularComponent sc = null;

            // Unlike GetGeometry, NONE is an accepted case here and deliberately yields a null
            // component.
            switch (specularComponent)
            {
                case CM700dConst.CM700dSpecularComponentEnum.SCI:
                    sc = SpecularComponent.SCI;
                    break;

                case CM700dConst.CM700dSpecularComponentEnum.SCE:
                    sc = SpecularComponent.SCE;
                    break;

                case CM700dConst.CM700dSpecularComponentEnum.NONE:
                    sc = null;
                    break;

                default:
                    WelrevelAssert.Assert2(false, Resources.ARGUMENT_INVALID + specularComponent.ToString());
                    break;
            }
            return sc;
        }

        /// <summary>
        /// 色空間取得
        /// </summary>
        /// <param name="colorSpace">カラースペース番号</param>
        /// <returns>ColorSpace</returns>
        private ColorSpace GetColorSpace(int colorSpace)
        {
            ColorSpace cspc = null;

            // Only the three codes listed are recognized. The result feeds both the
            // OriginalColorSpace value and a ColorSpace property on each color component.
            switch (colorSpace)
            {
                case 1:
                    cspc = ColorSpace.Lab;
                    break;

                case 3:
                    cspc = ColorSpace.Hunter_Lab;
                    break;

                case 5:
                    cspc = ColorSpace.XYZ;
                    break;

                default:
                    WelrevelAssert.Assert2(false, Resources.ARGUMENT_INVALID + colorSpace.ToString());
                    break;
            }
            return cspc;
        }

        /// <summary>
        /// ターゲット計測のスペクトル項目か
        /// </summary>
        /// <param name="property">TargetDataProperty</param>
        /// <returns>スペクトル項目ならtrue</returns>
        private bool IsSpec(TargetDataProperty property)
        {
            // A DataAttribute of zero marks a spectrum target, and any other value is treated as
            // color.
            return property.DataAttribute == 0;
        }

        /// <summary>
        /// ターゲット計測の色値項目か
        /// </summary>
        /// <param name="property">TargetDataProperty</param>
        /// <returns>カラー項目ならtrue</returns>
        private bool IsColor(TargetDataProperty property)
        {
            return !IsSpec(property);
        }

        /// <summary>
        /// データ属性を取得する
        /// </summary>
        /// <param name="dataAttribute">計測データ作成時の通常DataAttribute</param>
        /// <returns>
        /// _forceDataAttributeがnullの場合は引数のDataAttributeを返し、それ以外は、_forceDataAttributeの値を返す
        /// </returns>
        private DataAttribute GetDataAttribute(DataAttribute dataAttribute)
        {
            // A forced attribute always wins, and the caller's value is used only when the field
            // is null.
            return _forceDataAttribute ?? dataAttribute;
        }

        /// <summary>
        /// キャリブレーション日時を取得する
        /// </summary>
        /// <param name="histories">ICalibrationHistories</param>
        /// <param name="instrumentName">測定器名</param>
        /// <param name="serialNumber">シリアル番号</param>
        /// <param name="measurementArea">測定エリア</param>
        /// <param name="specularComponent">SpecularComponent</param>
        /// <param name="calibrationType">キャリブレーションタイプ</param>
        /// <returns>キャリブレーション日時</returns>
        private DateTimeOffset? GetCalibrationDate(ICalibrationHistories histories, string instrumentName, string serialNumber, 
            MeasurementArea measurementArea, SpecularComponent specularComponent, CalibrationHistory.CalibrationTypeEnum calibrationType)
        {
            // The history lookup is keyed by instrument name, serial, a fixed reflectance measured
            // type, area, specular component and calibration type, each passed as an integer.
            return histories.GetCaibrationDate(instrumentName, serialNumber, (int)MeasuredType.Reflectance.Value, (int)measurementArea.Value,
                (int)specularComponent.Value, (int)calibrationType, 0);
        }

    }
}
