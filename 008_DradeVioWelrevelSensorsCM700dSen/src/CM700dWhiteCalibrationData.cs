/*
 * Wraps a white calibration spectrum, which is asserted at construction to have exactly 31
 * wavelength values.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
  using DradeVio.Welrevel.Libs.Infrastructure;

  public class CM700dWhiteCalibrationData
  {
    private double[] _calData;

    public CM700dWhiteCalibrationData(double[] calData)
    {
      WelrevelAssert.Assert2(calData.Length == 31, "必ず31波長データを指定してください");

      // The array reference is stored as given, so later changes made by the caller show through
      // CalData.
      this._calData = calData;
    }

    public double[] CalData
    {
      get { return this._calData; }
      private set { this._calData = value; }
    }
  }
}
