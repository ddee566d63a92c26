/*
 * Public illuminant values from D65 at 0 to None at 11, numbered like the internal illuminant
 * enums.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public enum EnvironmentCondition_IlluminantEnum : int
    {
        D65,
        D50,
        C,
        A,
        F2,
        F6,
        F7,
        F8,
        F10,
        F11,
        F12,
        None
    }
}
