/*
 * Exposes read-only facts about a sensor: its model, variation, serial and firmware version, and
 * the start, end, pitch and size of its wavelength range, each as its own typed property.
 */
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorInfo
    {
        DeviceModel Name { get; }

        DeviceVariation Variation { get; }

        DeviceSerial Serial { get; }

        DeviceFirmwareVersion FirmwareVersion { get; }

        SensorWavelengthFrom WavelengthFrom { get; }

        SensorWavelengthTo WavelengthTo { get; }

        SensorWavelengthPitch WavelengthPitch { get; }

        SensorWavelengthSize WavelengthSize { get; }
    }
}
