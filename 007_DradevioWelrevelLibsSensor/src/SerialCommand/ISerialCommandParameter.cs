/*
 * A command parameter that converts itself to bytes and reads itself from a buffer range given by
 * start and length.
 */
namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    public interface ISerialCommandParameter
    {
        byte[] ToPacket();

        int FromPacket(byte[] buffer, int from, int length);
    }
}
