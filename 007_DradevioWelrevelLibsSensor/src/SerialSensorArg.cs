/*
 * Holds the serial-port settings for a measuring instrument as plain settable properties behind
 * ISensorArg. ToString renders them as an indented, multi-line text block. No values are validated
 * when they are set or printed.
 */
using System.Xml.Serialization;
using System.Linq;
using System.Text;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 測色機のシリアルポートの情報を保持します。
    /// </summary>
    public class SerialSensorArg : ISensorArg
    {
        /// <summary>
        /// 新規インスタンスを作成。
        /// </summary>
        public SerialSensorArg()
        {
            // Defaults are an empty port name, zero baud rate and data bits, and None for parity,
            // stop bits and handshake. No port is chosen until ComPort is assigned.
            this.ComPort = string.Empty;
            this.Baudrate = 0;
            this.DataBits = 0;
            this.Parity = SerialCommandRunner.Platforms.Windows.Serial.Parity.None;
            this.StopBits = SerialCommandRunner.Platforms.Windows.Serial.StopBits.None;
            this.Handshake = SerialCommandRunner.Platforms.Windows.Serial.Handshake.None;
        }

        /// <summary>
        /// コンポート番号。
        /// </summary>
        public string ComPort { get; set; }

        /// <summary>
        /// ビットレート
        /// </summary>
        public int Baudrate { get; set; }

        /// <summary>
        /// データビット
        /// </summary>
        public int DataBits { get; set; }

        /// <summary>
        /// パリティ
        /// </summary>
        public SerialCommandRunner.Platforms.Windows.Serial.Parity Parity { get; set; }

        /// <summary>
        /// ストップビット
        /// </summary>
        public SerialCommandRunner.Platforms.Windows.Serial.StopBits StopBits { get; set; }

        /// <summary>
        /// フロー制御
        /// </summary>
        public SerialCommandRunner.Platforms.Windows.Serial.Handshake Handshake { get; set; }

        /// <summary>
        /// オブジェクトを文字列化します。
        /// </summary>
        /// <returns>文字列化した情報</returns>
        public override string ToString ()
        {
            // Four spaces put before each property line so the values sit under the heading.
            const string INTENT = "    ";
            StringBuilder builder = new StringBuilder();

            // Example output: a "SerialSensorArg" heading, then lines such as "    ComPort = COM3"
            // and "    Parity = None". The enums print their member names through ToString.
            builder.AppendLine( "SerialSensorArg" );
            builder.Append( INTENT ).AppendLine( "ComPort = " + this.ComPort );
            builder.Append( INTENT ).AppendLine( string.Format( "Baudrate = {0}", this.Baudrate ) );
            builder.Append( INTENT ).AppendLine( string.Format( "DataBits = {0}", this.DataBits ) );
            builder.Append( INTENT ).AppendLine( string.Format( "Parity = {0}", this.Parity.ToString() ) );
            builder.Append( INTENT ).AppendLine( string.Format( "StopBits = {0}", this.StopBits.ToString() ) );
            builder.Append( INTENT ).AppendLine( string.Format( "Handshake = {0}", this.Handshake.ToString() ) );
            // The trailing empty line separates this block from any text appended after it.
            builder.AppendLine(); // 空白行
            return builder.ToString();
        }

    }
}
