/*
 * Turns received reflectance readings into one MeasuredData. Each
 * CM700dMeasurementDataPropertyBuilderReceiveData holds one SCI or SCE reading, filled through
 * SetReflectanceValue, and BuildMeasuredData adds one spectrum per item to a CM700dDataBuilder,
 * with every spectrum sharing one measurement area and timestamp. Each spectrum carries its
 * specular component, a geometry derived from that component, the warning state, and a calibration
 * date. The calibration date is looked up from the status's calibration histories by instrument,
 * serial, area and component. The demo factory forces the data attribute through GetDataAttribute.
 * Because BuildMeasuredData already asks for Measured, both constructors currently yield the same
 * attribute.
 */
using DradeVio.Welrevel.Libs.Core;
using static DradeVio.Welrevel.Libs.Core.CalibrationHistory;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// MeasuredDataを作るためのBuilderクラス。
    /// </summary>
    internal class CM700dMeasurementDataPropertyBuilder
    {
        /// <summary>
        /// When set, this value replaces whatever attribute is passed to GetDataAttribute; when
        /// null, as with the internal constructor, the requested attribute passes through.
        /// </summary>
        private DataAttribute? _forceDataAttribute;

        /// <summary>
        /// CM700dMeasurementDataPropertyBuilderのコンストラクタ。<see cref="CM700dMeasurementDataPropertyBuilder"/>クラスのインスタンスを初期化します。
        /// </summary>
        internal CM700dMeasurementDataPropertyBuilder()
        {
        }

        /// <summary>
        /// CM700dMeasurementDataPropertyBuilderのコンストラクタ。<see cref="CM700dMeasurementDataPropertyBuilder"/>クラスのインスタンスを初期化します。
        /// </summary>
        private CM700dMeasurementDataPropertyBuilder(DataAttribute forceDataAttribute)
        {
            this._forceDataAttribute = forceDataAttribute;
        }

        /// <summary>
        /// DEMO用のインスタンスを作成する
        /// </summary>
        /// <returns>インスタンス</returns>
        internal static CM700dMeasurementDataPropertyBuilder CreateInstanceForDemo()
        {
            return new CM700dMeasurementDataPropertyBuilder(DataAttribute.Measured);
        }

        /// <summary>
        /// 計測データプロパティのリストよりMeasuredDataを作成します。
        /// </summary>
        /// <param name="dataList">受信データのリスト</param>
        /// <param name="info">センサー情報</param>
        /// <param name="status">センサーの状態</param>
        /// <param name="warnings">センサーの警告状態</param>
        /// <param name="measurementArea">計測面積</param>
        /// <returns>作成したMeasuredData</returns>
        internal MeasuredData BuildMeasuredData(List<CM700dMeasurementDataPropertyBuilderReceiveData> dataList,
                                                SensorInfo info,
                                                SensorStatus status,
                                                SensorWarningStatus warnings,
                                                CM700dConst.CM700dMeasurementAreaEnum measurementArea)
        {
            // Collects every spectrum added in the loop below; Build at the end turns them all
            // into the single returned MeasuredData.
            var builder = new CM700dDataBuilder(GetDataAttribute(DataAttribute.Measured), info, warnings);
            // Read once, so every spectrum in the list gets the same measurement time instead of
            // slightly different clock readings.
            var now = DateTimeOffset.Now;

            // Shared by every spectrum, and also reused below as the area key for the
            // calibration-date lookup.
            var commonProperties = new CM700dDataBuilder.MeasuredDataProperties
            {
                MeasurementArea = ConvertToMeasurementArea(measurementArea),
                MeasurementDateTime = now,
            };

            var index = 0;
            foreach (var data in dataList)
            {
                // Calibration dates are always looked up for the white calibration type.
                var calibrationType = CalibrationTypeEnum.White;

                var sci = data.SpecularComponent == CM700dConst.CM700dSpecularComponentEnum.SCI;     // TRUE:SCI FALSE:SCE

                // Any value other than SCI is treated as SCE here.
                var speclarConponent = sci ? SpecularComponent.SCI : SpecularComponent.SCE;
                SpectrumBuilder spectrumBuilder;
                // The user-calibration flag comes from the sensor status, so all spectra of one
                // build carry the same flag.
                spectrumBuilder = builder.NewSpectrum(commonProperties, status.IsUserCalibrationMode ? SensorUserCalibrationMode.True : SensorUserCalibrationMode.False);
                // The array filled by SetReflectanceValue becomes the spectrum data; its length is
                // the count given to the receive-data constructor.
                spectrumBuilder.Data(data.ReflectanceValueList);
                spectrumBuilder.Property(speclarConponent);
                spectrumBuilder.Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()));
                spectrumBuilder.Property(CreateGeometry(speclarConponent));
                // Looks up the calibration date for this model, serial, area and component; the
                // lookup result may be null, and it is passed on unchanged.
                spectrumBuilder.Property(new CalibratedDate(GetCalibrationDate(status.CalibrationHistories, info.Name.Value, info.Serial.Value, commonProperties.MeasurementArea, speclarConponent, calibrationType)));

                index++;
            }

            return builder.Build();
        }

        /// <summary>
        /// CM700dでサポートしているMeasurementAreaからHathorのMeasurementAreaに変換します。
        /// </summary>
        /// <param name="measurementArea">CM700dでサポートしているMeasurementArea</param>
        /// <returns>Hathorの定義に従ったMeasurementArea</returns>
        private MeasurementArea ConvertToMeasurementArea(CM700dConst.CM700dMeasurementAreaEnum measurementArea)
        {
            // MAV maps to 8 mm and SAV to 3 mm, and any other enum value falls through to USAV 24
            // mm; this initial value is always overwritten by one of the branches.
            var result = MeasurementArea.SAV_3mm;

            if (measurementArea == CM700dConst.CM700dMeasurementAreaEnum.MAV)
            {
                result = MeasurementArea.MAV_8mm;
            }
            else if (measurementArea == CM700dConst.CM700dMeasurementAreaEnum.SAV)
            {
                result = MeasurementArea.SAV_3mm;
            }
            else
            {
                result = MeasurementArea.USAV_24mm;
            }

            return result;
        }

        /// <summary>
        /// CM700dの光沢条件からHathor Geometryに変換する
        /// </summary>
        /// <param name="speclarConponent">変換前の光沢成分</param>
        /// <returns>変換後のHathor Geometry</returns>
        private Geometry CreateGeometry(SpecularComponent speclarConponent)
        {
            // SCI maps to di:8 and SCE to de:8; BuildMeasuredData only passes SCI or SCE, so it
            // never reaches the fallback at the end.
            if (speclarConponent == SpecularComponent.SCI)
            {
                return Geometry.Geo_di8;
            }
            else if (speclarConponent == SpecularComponent.SCE)
            {
                return Geometry.Geo_de8;
            }

            return Geometry.Geo_Applicable;
        }    

        /// <summary>
        /// ValueData/RawDataの指定を上書きするための処理です。
        /// RawDataを返すコマンド等が使用できない場合に、上書きを行います。
        /// </summary>
        /// <returns>DataAttribute</returns>
        private DataAttribute GetDataAttribute(DataAttribute dataAttribute)
        {
            // Example: a demo instance returns Measured whatever is passed, while an instance from
            // the internal constructor returns its argument unchanged.
            return this._forceDataAttribute ?? dataAttribute;
        }

        /// <summary>
        /// 校正日時を取得します。
        /// </summary>
        /// <param name="histories">校正履歴のインスタンス</param>
        /// <param name="instrumentName">モデル名</param>
        /// <param name="serialNumber">シリアルNo</param>
        /// <param name="measurementArea">計測面積</param>
        /// <param name="specularComponent">SCI/SCE</param>
        /// <param name="calibrationType">校正タイプ</param>
        /// <returns>校正日時</returns>
        private DateTimeOffset? GetCalibrationDate(ICalibrationHistories histories, string instrumentName, string serialNumber, MeasurementArea measurementArea, SpecularComponent specularComponent, CalibrationTypeEnum calibrationType)
        {
            // The measured type is fixed to reflectance and the last argument is 0; area,
            // component and calibration type are passed as their integer values.
            return histories.GetCaibrationDate(instrumentName, serialNumber, (int)MeasuredType.Reflectance.Value, (int)measurementArea.Value, (int)specularComponent.Value, (int)calibrationType, 0);
        }
    }


    /// <summary>
    /// MeasurementDataBuilderで利用するデータを受け渡すクラスです。
    /// </summary>
    internal class CM700dMeasurementDataPropertyBuilderReceiveData
    {
        /// <summary>
        /// Fixed at construction; used both as the array size and as the input length that
        /// SetReflectanceValue requires.
        /// </summary>
        private int _spectrumDataCount;
        private double[] _reflectanceValueList;
        private string _errcode;
        private CM700dConst.CM700dSpecularComponentEnum _specularComponent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="spectrumDataCount">スペクトルデータ数</param>
        /// <param name="specularComponent">正反射光</param>
        public CM700dMeasurementDataPropertyBuilderReceiveData(int spectrumDataCount, CM700dConst.CM700dSpecularComponentEnum specularComponent)
        {
            this._errcode = String.Empty;
            this._spectrumDataCount = spectrumDataCount;
            // Allocated at full length up front, so ReflectanceValueList holds zeros until
            // SetReflectanceValue fills it.
            _reflectanceValueList = new double[SpectrumDataCount];
            this._specularComponent = specularComponent;
        }

        /// <summary>
        /// スペクトルデータ数
        /// </summary>
        public int SpectrumDataCount
        {
            get
            {
                return this._spectrumDataCount;
            }
        }

        /// <summary>
        /// 反射率リスト
        /// </summary>
        public double[] ReflectanceValueList
        {
            get
            {
                return _reflectanceValueList;
            }
        }

        /// <summary>
        /// 正反射光
        /// </summary>
        public CM700dConst.CM700dSpecularComponentEnum SpecularComponent
        {
            get{
                return _specularComponent;
            }
        }

        /// <summary>
        /// エラーコードをセット(ゲット)します
        /// </summary>
        /// <remarks>
        /// Builder内の処理で利用します
        /// </remarks>
        public string Errcode
        {
            get
            {
                return this._errcode;
            }
            set
            {
                this._errcode = value;
            }
        }

        /// <summary>
        /// 反射率をセットします
        /// </summary>
        /// <param name="refValList">反射率のリスト</param>
        public void SetReflectanceValue(PoweredFloatCommandParameter[] refValList)
        {
            // The input must have exactly SpectrumDataCount entries; for example, with a count of
            // 31, a 30-element array fails this check.
            WelrevelAssert.Assert(refValList.Length == SpectrumDataCount, "refValList.Length == SpectrumDataCount");
            for (var index = 0; index < SpectrumDataCount; index++)
            {
                // Only the Value of each parameter is kept, and it is written in place into the
                // same array the property exposes.
                ReflectanceValueList[index] = refValList[index].Value;
            }
        }

    }
}
