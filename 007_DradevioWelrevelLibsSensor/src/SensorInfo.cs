using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// To store the information of Sensor.
    /// </summary>
    public class SensorInfo : ISensorInfo
    {
        private DeviceModel _name;
        /// <summary>
        /// Device Name. The actual value to be set is determined in Core.Property.DeviceModel.cs.
        /// </summary>
        public DeviceModel Name { get { return _name; } set { _name = value; } }

        private DeviceVariation _variation;
        /// <summary>
        /// Device Variation. Information of individuals who Sensor corresponds such as Japanese and Overseas.
        /// </summary>
        public DeviceVariation Variation { get { return _variation; } set { _variation = value; } }

        private DeviceSerial _serial;
        /// <summary>
        /// Device Serial No.
        /// </summary>
        public DeviceSerial Serial { get { return _serial; } set { _serial = value; } }

        private DeviceFirmwareVersion _firmwareVersion;
        /// <summary>
        /// Device firmware version.
        /// </summary>
        public DeviceFirmwareVersion FirmwareVersion { get { return _firmwareVersion; } set { _firmwareVersion = value; } }

        private SensorWavelengthFrom _wavelengthFrom;
        /// <summary>
        /// Device FROM Wavelength
        /// </summary>
        public SensorWavelengthFrom WavelengthFrom { get { return _wavelengthFrom; } set { _wavelengthFrom = value; } }

        private SensorWavelengthTo _wavelengthTo;
        /// <summary>
        /// Device TO Wavelength
        /// </summary>
        public SensorWavelengthTo WavelengthTo { get { return _wavelengthTo; } set { _wavelengthTo = value; } }

        private SensorWavelengthPitch _wavelengthPitch;
        /// <summary>
        /// Device wavelength PITCH
        /// </summary>
        public SensorWavelengthPitch WavelengthPitch { get { return _wavelengthPitch; } set { _wavelengthPitch = value; } }

        private SensorWavelengthSize _wavelengthSize;
        /// <summary>
        /// Device wavelength 
        /// SIZE
        /// </summary>
        public SensorWavelengthSize WavelengthSize { get { return _wavelengthSize; } set { _wavelengthSize = value; } }

        public SensorInfo()
        {
            // Each field starts with a placeholder value so it is never left at its type default
            // before the device reports real values. Code reading this object before a device is
            // identified will see Unknown or NotAvailable.
            Name = DeviceModel.Unknown;
            Variation = DeviceVariation.NotAvailable;
            Serial = DeviceSerial.Unknown;
            FirmwareVersion = DeviceFirmwareVersion.NotAvailable;
            // All four wavelength values start at 0. A WavelengthSize of 0 means no spectral
            // points are known yet, so code that loops over wavelengths does nothing until real
            // values are set.
            WavelengthFrom = new SensorWavelengthFrom(0);
            WavelengthTo = new SensorWavelengthTo(0);
            WavelengthPitch = new SensorWavelengthPitch(0);
            WavelengthSize = new SensorWavelengthSize(0);
        }
    }
}
