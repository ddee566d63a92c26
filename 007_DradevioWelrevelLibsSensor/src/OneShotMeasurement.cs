/*
 * Waits until the sensor can emit light, checking every 50 ms up to 200 times, then takes one
 * measurement. After about 10 seconds of false answers it throws StatusErrorApplicationException.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public static class OneShotMeasurement
    {
        public static MeasuredData Execute(ISensor sensor)
        {
            for (var retryCount = 0; retryCount < 200; retryCount++)
            {
                if (sensor.CanEmitLight())
                {
                    return sensor.MeasureOneTime();
                }
                System.Threading.Thread.Sleep(50);
            }

            throw new StatusErrorApplicationException("110001", "");
        }
    }
}
