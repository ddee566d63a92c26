/*
 * Adds a size, resizing and an index-taking FromPacket to a packet parameter.
 */
namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    public interface ISerialCommandArrayParameter : ISerialCommandParameter
    {
        int Size { get; }

        void Resize(int n);

        int FromPacket(byte[] buffer, int i, int from, int length);
    }
}
