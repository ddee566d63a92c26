/*
 * Four calibration states numbered 0 to 3, from DarkCalInvalid_WhiteCalInvalid at 0 to
 * UserWhiteCalValid at 3.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum STR_WhiteCalibrationExistenceEnum : int
    {
        DarkCalInvalid_WhiteCalInvalid,
        DarkCalValid_WhiteCalInvalid,
        OwnWhiteCalValid,
        UserWhiteCalValid
    }
}
