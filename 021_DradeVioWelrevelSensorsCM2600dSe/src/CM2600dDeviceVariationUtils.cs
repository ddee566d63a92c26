/*
 * Sorts a sensor into CM-2600d, CM-2500c, CM-2300d or CM-2500d from its variation and firmware
 * version. The last three all match the variation "CM-25" and are told apart by firmware: 5.0.0 or
 * later is a CM-2500c, 3.0.0 up to but not including 4.0.0 is a CM-2300d, and any other "CM-25"
 * match is a CM-2500d.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal static class CM2600dDeviceVariationUtils
    {
        /// <summary>
        /// The name a CM-2500c reports.
        /// </summary>
        internal const string CM2500c_Name = "CM-2500c";

        internal static bool IsCM2600d(SensorInfo info)
        {
            return info.Variation.IsMatched("CM-2600d");
        }

        internal static bool IsCM2500d(SensorInfo info)
        {
            // Example: a "CM-25" match with firmware 4.2.0 fails both the 2500c test and the 2300d
            // test, so it counts as a CM-2500d.
            return info.Variation.IsMatched("CM-25") && !IsCM2500c(info) && !IsCM2300d(info);
        }

        internal static bool IsCM2500c(SensorInfo info)
        {
            return info.Variation.IsMatched("CM-25") &&
                ((info.FirmwareVersion.CompareTo(new DeviceFirmwareVersion(5, 0, 0, "")) >= 0));
        }

        internal static bool IsCM2300d(SensorInfo info)
        {
            return info.Variation.IsMatched("CM-25") && 
                ((info.FirmwareVersion.CompareTo(new DeviceFirmwareVersion(3, 0, 0, "")) >= 0) &&
                (info.FirmwareVersion.CompareTo(new DeviceFirmwareVersion(4, 0, 0, "")) < 0));
        }
    }
}
