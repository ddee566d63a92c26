/*
 * Creates spectrum and colour builders for readings of a CM-2600d-series sensor. Each builder is
 * filled from the SensorInfo kept at construction: wavelength start, pitch and size, name,
 * variation and serial. Every method takes a fresh builder from the MeasuredDataBuilder base, sets
 * its values and returns it for the caller to finish. One NewSpectrum overload takes the values
 * and checks their count, while the other takes no values but attaches the measurement properties
 * and firmware version.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600dシリーズ用データビルダ
    /// </summary>
    public class CM2600dDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Every builder method reads this field. A null info gets through the constructor and only
        /// fails at the first builder call.
        /// </summary>
        private SensorInfo _info;

        /// <summary>
        /// The warning status argument is accepted but not stored; only the sensor info is kept.
        /// </summary>
        public CM2600dDataBuilder(DataAttribute at, SensorInfo info, SensorWarningStatus warningStatus = null)
            : base(at)
        {
            _info = info;
        }

        public struct MeasuredDataProperties
        {
            public MeasurementArea MeasurementArea { get; set; }
            /// <summary>
            /// A default struct leaves this at DateTimeOffset.MinValue, which TimeStamp then
            /// receives unchanged.
            /// </summary>
            public DateTimeOffset MeasurementDateTime { get; set; }
        }

        /// <summary>
        /// 分光データビルダを作成する
        /// </summary>
        /// <param name="spectrumValue">分光データ</param>
        /// <returns>分光データビルダ</returns>
        public SpectrumBuilder NewSpectrum(double[] spectrumValue)
        {
            // A spectrum whose length differs from the device's wavelength count is rejected.
            if (spectrumValue.Length != _info.WavelengthSize.Value)
            {
                // For example, with a WavelengthSize of 31, a 40-value array ends here, and the
                // exception carries the parameter's name. A null array throws
                // NullReferenceException earlier, at the Length read.
                throw new WelrevelApplicationException(nameof(spectrumValue));
            }

            SpectrumBuilder builder = base.NewSpectrum();
            // Size repeats the count that was just checked, so in this overload the grid's size
            // and the array's length agree.
            builder
                .From(_info.WavelengthFrom.Value)
                .Pitch(_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// 色データビルダを作成する; the caller sets the original color space.
        /// </summary>
        public XYZBuilder NewColor(ObserverEnum observer, IlluminantEnum illuminant, double x, double y, double z)
        {
            XYZBuilder builder = base.NewColor();
            builder
                .Illuminant(illuminant)
                .Observer(observer)
                .XYZ(x, y, z)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// 分光データビルダを作成する; the caller attaches the data afterwards.
        /// </summary>
        /// <param name="measuredDataProperties">測定データ属性</param>
        /// <param name="sensorUserCalibrationMode">ユーザキャリブレーション</param>
        /// <returns>分光データビルダ</returns>
        public SpectrumBuilder NewSpectrum(MeasuredDataProperties measuredDataProperties, SensorUserCalibrationMode sensorUserCalibrationMode)
        {
            SpectrumBuilder builder = base.NewSpectrum();
            // There is no Data call and no length check, so a spectrum from this overload has only
            // its grid and properties until the caller adds values. Reflectance, Xenon and
            // DradeVio are set on every call, whatever the arguments.
            builder
                .Property(sensorUserCalibrationMode)
                .From(_info.WavelengthFrom.Value)
                .Pitch(_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .Property(measuredDataProperties.MeasurementArea)
                .Property(MeasuredType.Reflectance)
                .Property(DeviceLightSource.Xenon)
                .TimeStamp(measuredDataProperties.MeasurementDateTime);
            return builder;
        }
    }
}
