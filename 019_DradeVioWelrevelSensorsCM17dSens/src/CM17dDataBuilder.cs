/*
 * Builds measured-data records for a single sensor and stamps each one with that sensor's name,
 * variation and serial. The constructor passes the data attribute to the base builder and keeps
 * the sensor info, which every factory method reads. One spectrum path takes caller-supplied
 * values and builds the wavelength grid from the sensor info, after checking the array length. The
 * other spectrum path uses a fixed grid and attaches measurement properties. A third path returns
 * a configured XYZ color builder.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System;
using DradeVio.Welrevel.Libs.Infrastructure.Resources;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// CM-17システム用データビルダ
    /// </summary>
    [InjectInterceptors]
    public class CM17dDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Set once in the constructor and read by every factory method for identity and grid
        /// settings.
        /// </summary>
        private SensorInfo _info;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="at">測定データ属性</param>
        /// <param name="info">センサ情報</param>
        /// <param name="warningStatus">センサ警告情報</param>
        public CM17dDataBuilder(DataAttribute at, SensorInfo info, SensorWarningStatus warningStatus = null)
            : base(at)
        {
            _info = info;
        }

        /// <summary>
        /// センサ情報を参照する
        /// </summary>
        public SensorInfo SensorInfo => _info;

        /// <summary>
        /// 分光データビルダを作成する
        /// </summary>
        /// <param name="spectrumValue">分光データ</param>
        /// <returns>分光データビルダ</returns>
        public SpectrumBuilder NewSpectrum(double[] spectrumValue)
        {
            //スペクトル配列が不正な場合、エラーにする
            if (spectrumValue.Length != _info.WavelengthSize.Value)
            {
                // The array length must equal the sensor's WavelengthSize exactly. For example, a
                // sensor reporting 31 points rejects a 36-value array, and the exception is thrown
                // before any builder is created.
                throw new WelrevelApplicationException("CM17d-00000011", Resources.CM17dId00000011);
            }

            // The base builder is configured fluently. From, Pitch and Size come from the sensor
            // info and define the grid that the caller's array fills, one value per point.
            SpectrumBuilder builder = base.NewSpectrum();
            builder
                .From((Wavelength)_info.WavelengthFrom.Value)
                .Pitch((Wavelength)_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// 分光データビルダを作成する
        /// </summary>
        /// <param name="measuredDataProperties">測定データ属性</param>
        /// <param name="sensorUserCalibrationMode">ユーザキャリブレーション</param>
        /// <returns>分光データビルダ</returns>
        public SpectrumBuilder NewSpectrum(MeasuredDataProperties measuredDataProperties,
            Libs.Core.Property.SensorUserCalibrationMode sensorUserCalibrationMode)
        {
            // The grid is fixed rather than read from the sensor info: 31 points starting at 400
            // with pitch 10 end at 400 + 10 × 30 = 700. No spectrum values are set here, so the
            // returned builder carries only the grid, the identity and the properties.
            SpectrumBuilder builder = base.NewSpectrum();
            builder
                .Property(sensorUserCalibrationMode)
                .From((Wavelength)400)
                .Pitch((Wavelength)10)
                .Size(31)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial)
                .Property(_info.FirmwareVersion)
                .Property(Libs.Core.Property.DeviceManufacture.DradeVio)
                .Property(measuredDataProperties.MeasurementArea)
                .Property(Libs.Core.Property.MeasuredType.Reflectance)
                .Property(Libs.Core.Property.BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                .TimeStamp(measuredDataProperties.MeasurementDateTime);

            return builder;
        }
        
        /// <summary>
        /// 刺激値ビルダを作成する
        /// </summary>
        /// <param name="observationConditionItem">観察条件</param>
        /// <param name="colorSpace">色空間</param>
        /// <param name="x">X刺激値</param>
        /// <param name="y">Y刺激値</param>
        /// <param name="z">Z刺激値</param>
        /// <returns>刺激値ビルダ</returns>
        public XYZBuilder NewColor(
            ObservationConditionItem observationConditionItem,
            ColorSpaceEnum colorSpace,
            double x, 
            double y, 
            double z)
        {
            // Calls the base NewColor and sets X, Y and Z exactly as given, with no range check.
            XYZBuilder builder = NewColor();
            builder
                .X(x)
                .Y(y)
                .Z(z)
                .Observer(observationConditionItem.Observer)
                .Illuminant(observationConditionItem.Illuminant)
                .OriginalColorSpace(colorSpace)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            // The user illuminant GUID is attached only when the illuminant is USER and the item
            // reports a user illuminant. A USER item without one gets no GUID.
            if (observationConditionItem.Illuminant == IlluminantEnum.USER && observationConditionItem.HasUserIlluminant())
            {
                builder.UserIlluminantGuid(observationConditionItem.UserIlluminant.GUID);
            }

            return builder;
        }
        
        /// <summary>
        /// Holds per-measurement values for the property-based spectrum path. Because it is a
        /// struct, it is copied by value when passed in.
        /// </summary>
        public struct MeasuredDataProperties
        {
            public MeasurementArea MeasurementArea { get; set; }
            public IlluminationArea IlluminationArea { get; set; }
            /// <summary>
            /// Passed to TimeStamp as a DateTimeOffset, so the offset travels with the time.
            /// </summary>
            public DateTimeOffset MeasurementDateTime { get; set; }
        }
    }
}
