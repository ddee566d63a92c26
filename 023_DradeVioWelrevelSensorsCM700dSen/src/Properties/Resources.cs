/*
 * Holds the plug-in's text keys as constants and its instrument and calibration images as
 * properties.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.Properties
{
    /// <summary>
    /// The one string and image table of this plug-in. A string is the key that TheGlobalization
    /// translates; the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each constant's value is the same text as its name, so renaming only the identifier
        /// keeps the key. Changing the quoted value changes the key that is looked up.
        /// </summary>
        internal const string ModifyMeasurementAreaBody = "ModifyMeasurementAreaBody";

        internal const string ModifyMeasurementAreaTitle = "ModifyMeasurementAreaTitle";

        internal const string SensingTabCalBatch = "SensingTabCalBatch";

        internal const string SensingTabCalUserDescription = "SensingTabCalUserDescription";

        internal const string SensingTabCalWhiteDescription = "SensingTabCalWhiteDescription";

        internal const string SensingTabCalZeroDescription = "SensingTabCalZeroDescription";

        /// <summary>
        /// The user, white and zero calibration keys each have a matching description key above.
        /// </summary>
        internal const string SensingTabUserCalibration = "SensingTabUserCalibration";

        internal const string SensingTabWhiteCalibration = "SensingTabWhiteCalibration";

        internal const string SensingTabZeroCalibration = "SensingTabZeroCalibration";

        internal const string WarnMeasurementAreaIncorrect = "WarnMeasurementAreaIncorrect";

        internal const string WarningTitle = "WarningTitle";

        internal const string WelrevelCannotChangeMeasurementArea = "WelrevelCannotChangeMeasurementArea";

        internal const string WelrevelInvalidDataFromDevice = "WelrevelInvalidDataFromDevice";

        internal const string WelrevelUnexpectedData = "WelrevelUnexpectedData";

        /// <summary>
        /// Each get creates a new 16 by 16 Bitmap, so two reads give two distinct images. Each one
        /// is a GDI+ object that the caller should dispose.
        /// </summary>
        internal static Bitmap Instrument_CM600d => new Bitmap(16, 16);

        internal static Bitmap Instrument_CM700d => new Bitmap(16, 16);

        internal static Bitmap Instrument_CM700dU => new Bitmap(16, 16);

        internal static Bitmap WhiteCalibration => new Bitmap(16, 16);

        /// <summary>
        /// Like the other images, this one is rebuilt blank on every access.
        /// </summary>
        internal static Bitmap ZeroCalibration => new Bitmap(16, 16);
    }
}
