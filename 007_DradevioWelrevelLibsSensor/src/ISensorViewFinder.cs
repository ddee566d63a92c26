/*
 * Reports whether trigger mode can be on at the same time as other use, and whether it can also
 * run alongside getting a measurement image.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorViewFinder
    {
        bool CanSimultaneousUseOfTriggerModeOn();

        bool CanSimultaneousUseOfTriggerModeOnAndGetMeasurementImage();
    }
}
