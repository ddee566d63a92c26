/*
 * Holds a user calibration array. The constructor asserts that the array has exactly 39 values,
 * and the array is exposed through Data.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2600dUserCalibrationData
    {
        private double[] _data;

        public CM2600dUserCalibrationData(double[] data)
        {
            WelrevelAssert.Assert(data.Length == 39,
                "CM2600dUserCalibrationData.cs",
                "",
                14);

            // The array is kept by reference, so later changes the caller makes to it show through
            // Data.
            _data = data;
        }

        public double[] Data
        {
            get { return _data; }
            private set { _data = value; }
        }
    }
}
