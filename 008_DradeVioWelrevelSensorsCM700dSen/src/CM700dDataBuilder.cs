/*
 * Creates spectrum and XYZ color data builders for one sensor and stamps each with the sensor's
 * name, variation and serial. The constructor stores a SensorInfo that every factory method reads.
 * The array-based NewSpectrum takes its wavelength range from that info and rejects data of the
 * wrong length. The properties-based overload uses a fixed 400–700 nm range. Each method returns
 * the builder so the caller can chain more properties before building the parent data.
 */
using System;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public class CM700dDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Assigned once in the constructor and dereferenced without a null check by every New…
        /// method and by the SensorInfo getter.
        /// </summary>
        private SensorInfo _info = null;

        public CM700dDataBuilder(DataAttribute at, SensorInfo info, SensorWarningStatus warningStatus = null) : base(at)
        {
            _info = info;
        }

        public struct MeasuredDataProperties
        {
            public MeasurementArea MeasurementArea { get; set; }

            public IlluminationArea IlluminationArea { get; set; }

            public DateTimeOffset MeasurementDateTime { get; set; }
        }

        public SensorInfo SensorInfo
        {
            get { return _info; }
        }

        /// <summary>
        /// スペクトルデータを元に、分光データビルダーを生成する
        /// </summary>
        /// <param name="spectrumValue">スペクトル値</param>
        /// <returns>分光データビルダー</returns>
        public SpectrumBuilder NewSpectrum(double[] spectrumValue)
        {
            // The data array must match the sensor's wavelength count. For example, with
            // WavelengthSize 31, a 30-element array throws here before any builder is created.
            if (spectrumValue.Length != _info.WavelengthSize.Value)
            {
                throw new WelrevelApplicationException(Resources.INVALID_ARGUMENT, $"");
            }

            // The start, pitch and size all come from the same SensorInfo, so the axis described
            // always has exactly spectrumValue.Length points.
            SpectrumBuilder sb = base.NewSpectrum();
            sb
                .From(_info.WavelengthFrom.Value)
                .Pitch(_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return sb;
        }

        /// <summary>
        /// データプロパティーを指定して、分光データビルダーを生成する
        /// </summary>
        /// <param name="measuredDataProperties">MeasuredDataProperties</param>
        /// <param name="sensorUserCalibrationMode">SensorUserCalibrationMode</param>
        /// <returns>分光データビルダー</returns>
        public new SpectrumBuilder NewSpectrum(MeasuredDataProperties measuredDataProperties, SensorUserCalibrationMode sensorUserCalibrationMode)
        {
            SpectrumBuilder sb = base.NewSpectrum();

            // From 400 with pitch 10 and size 31 gives 400 + 10 × 30 = 700 nm. No Data call is
            // made here, so the caller must supply the values.
            sb
                // 波長帯は 400nm～700nm
                .Property(sensorUserCalibrationMode)
                .From(400).Pitch(10).Size(31)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial)
                // 計測条件
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .Property(measuredDataProperties.MeasurementArea)
                .Property(MeasuredType.Reflectance)
                .Property(BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                // 計測日時
                .TimeStamp(measuredDataProperties.MeasurementDateTime);

            return sb;
        }

        /// <summary>
        /// 色データを元に、色データビルダーを生成する
        /// </summary>
        /// <param name="obs">観測者</param>
        /// <param name="ill">光源</param>
        /// <param name="x">X値</param>
        /// <param name="y">Y値</param>
        /// <param name="z">Z値</param>
        /// <returns>色データビルダー</returns>
        public XYZBuilder NewColor(ObserverEnum obs, IlluminantEnum ill, double x, double y, double z)
        {
            // The illuminant, observer and tristimulus values are set on a fresh base color
            // builder. Callers such as the target flow then cast the result and set the original
            // color space.
            XYZBuilder xyz = base.NewColor();
            xyz
                .Illuminant(ill)
                .Observer(obs)
                .XYZ(x, y, z)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return xyz;
        }
    }
}
