/*
 * Creates spectrum and XYZ color builders stamped with the name, variation and serial from the
 * SensorInfo given at construction. A spectrum either takes its wavelength grid from that
 * SensorInfo, checked against the data length, or uses a fixed 400 to 700 grid with measurement
 * properties attached.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using System;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public class CM16dDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Sensor description that supplies the wavelength grid and the identity stamped on each
        /// builder these methods create.
        /// </summary>
        private SensorInfo _info;
        public CM16dDataBuilder(DataAttribute at, SensorInfo info, SensorWarningStatus warningStatus = null) : base(at)
        {
            _info = info;
        }

        public SensorInfo SensorInfo => _info;

        public SpectrumBuilder NewSpectrum(double[] spectrumValue)
        {
            // Rejects data whose length differs from the sensor's wavelength count, e.g. 30 values
            // against a size of 31, so the grid and the data always agree.
            if (spectrumValue.Length != _info.WavelengthSize.Value)
            {
                throw new WelrevelApplicationException(
                    Resources.SensorCommon_Messenger_CannotCreateModelResult, "");
            }

            var builder = this.NewSpectrum();

            builder.From((Wavelength)_info.WavelengthFrom.Value)
                .Pitch((Wavelength)_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);

            return builder;
        }

        public SpectrumBuilder NewSpectrum(MeasuredDataProperties measuredDataProperties, SensorUserCalibrationMode sensorUserCalibrationMode)
        {
            var builder = this.NewSpectrum();
            // Uses a fixed grid from 400 with pitch 10 and 31 points, ending at 400 + 30 × 10 =
            // 700, whatever the SensorInfo grid is; no data values are set here.
            builder.Property(sensorUserCalibrationMode).From((Wavelength)400).Pitch((Wavelength)10).Size(31)
            .MeasuredBy(_info.Name, _info.Variation, _info.Serial).Property(_info.FirmwareVersion)
            .Property(DeviceManufacture.DradeVio)
            .Property(measuredDataProperties.MeasurementArea)
            .Property(MeasuredType.Reflectance)
            .Property(BandPassCorrection.HasCorrection)
            .Property(DeviceLightSource.Xenon)
            .TimeStamp(measuredDataProperties.MeasurementDateTime);
            return builder;
        }

        public XYZBuilder NewColor(ObserverEnum obs, IlluminantEnum ill, double x, double y, double z)
        {
            var builder = this.NewColor();
            // Tags the XYZ values with the illuminant and observer they belong to, plus the sensor
            // identity.
            builder.Illuminant(ill).Observer(obs).XYZ(x, y, z).MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// Per-measurement values for the second NewSpectrum, which reads the area and timestamp
        /// from it.
        /// </summary>
        public struct MeasuredDataProperties
        {
            public MeasurementArea MeasurementArea { get; set; }
            public IlluminationArea IlluminationArea { get; set; }
            public DateTimeOffset MeasurementDateTime { get; set; }
        }
    }
}
