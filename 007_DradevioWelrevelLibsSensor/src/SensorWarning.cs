/*
 * A three-state warning result in which NoWarning is 0, so it is the default.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorWarning
    {
        NoWarning,
        Warning,
        NotAvailable
    }
}
