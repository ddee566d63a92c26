/*
 * Describes one serial command: its text and separator, how many responses it expects, whether the
 * response is finished or an array, and conversion to and from byte packets.
 */
namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    public interface ISerialCommand
    {
        string Command { get; }

        char Separator { get; }

        int ResponseCount { get; }

        bool IsResponseFinished { get; }

        bool IsResponseArray { get; }

        byte[] ToPacket();

        void FromPacket(byte[] packet);

        /// <param name="packet">byte[]</param>
        /// <param name="i">バイト列の何個目で設定したコマンドか</param>
        void FromPacket(byte[] packet, int i);
    }
}
