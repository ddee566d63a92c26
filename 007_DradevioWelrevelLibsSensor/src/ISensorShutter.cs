/*
 * Declares two calls, one that opens the sensor's shutter and one that closes it.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorShutter
    {
        void OpenShutter();

        void CloseShutter();
    }
}
