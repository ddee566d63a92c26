/*
 * Drives a serial-connected printer by writing control strings and encoded text through one
 * SerialPort. Callers set the port properties and SystemLanguageID, then call Connect, which opens
 * the port and sends the initial settings. Print, SendNewLine, SendCommand and FeedPaper all write
 * to that open port, and Dispose closes it through Disconnect. Each command is framed by
 * SendCommand, and each Print selects the Japanese or non-Japanese mode before sending its line.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Ports;

namespace DradeVio.Welrevel.Libs.Sensor.SerialPrinter
{
    /// <summary>
    /// DPuS245プリンタの動作を制御するクラス。
    /// </summary>
    public class DpuS245 : IDisposable
    {
        public string SystemLanguageID { get; set; }
        public int BaudRate { get; set; }
        public Parity ParityBit { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBit { get; set; }
        public string PortName { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DpuS245()
        {
            // Print truncates to this many encoded bytes when asked to limit the line length.
            maxByteLength = 24;
            serial = new SerialPort();
        }

        /// <summary>
        /// プリンタをシリアル通信で接続します。
        /// </summary>
        public void Connect()
        {
            // Settings are copied to the port only while it is closed, so property changes after
            // Connect take effect only after Disconnect and a new Connect.
            if (!serial.IsOpen)
            {
                serial.PortName = PortName;
                serial.BaudRate = BaudRate;
                serial.DataBits = DataBits;
                serial.StopBits = StopBit;
                serial.Parity = ParityBit;
                // Writes may block for up to 60000 ms before a TimeoutException.
                serial.WriteTimeout = 60000;

                serial.Open();
                // Settings are sent right after opening, before any print call uses the port.
                PrinterSetting();
            }
        }

        /// <summary>
        /// プリンタをシリアル通信で接続を解除します。
        /// </summary>
        public void Disconnect()
        {
            if (serial.IsOpen)
            {
                try
                {
                    serial.Close();
                }
                catch
                {
                    // Any failure from Close is replaced by this IOException.
                    throw new IOException("Error 02DpuS245 Close");
                }
            }
        }

        #region IDisposable の実装
        /// <summary>
        /// 接続を解除してリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }
        #endregion

        #region メソッド

        private void PrinterSetting()
        {
            // initDisable is written once on its own, then each command follows through
            // SendCommand, which also ends with initDisable.
            serial.Write(DpuS245Const.initDisable);
            SendCommand(DpuS245Const.timeOutInit);
            SendCommand(DpuS245Const.nonResponse);
        }

        /// <summary>
        /// プリンタに文字を印刷します。
        /// </summary>
        /// <param name="strtemp">印刷する文字列</param>
        public void Print(string strtemp, bool isLimitLength)
        {
            int outtemp = 0;
            int len = 0;
            string printCharCode;
            // The mode commands and the text encoding are chosen together: the printSHIFTJIS
            // encoding after the Japanese mode commands when the IDs are equal, otherwise the
            // printLat1 encoding after resetting the Japanese mode.
            if (SystemLanguageID == _systemJapaneseID)
            {
                SendCommand(DpuS245Const.setJapaneseMode);
                SendCommand(DpuS245Const.initJapaneseCode);
                printCharCode = DpuS245Const.printSHIFTJIS;
            }
            else
            {
                SendCommand(DpuS245Const.resetJapaneseMode);
                printCharCode = DpuS245Const.printLat1;
            }

            Encoding unicode = Encoding.GetEncoding(DpuS245Const.uniCode);
            Encoding printCode = Encoding.GetEncoding(printCharCode);

            if (isLimitLength)
            {
                // Counts how many leading characters fit in maxByteLength encoded bytes; the
                // running total only grows, so once one character overflows, no later one is
                // counted, and with 2 bytes per character 12 characters (24 bytes) fit while a
                // 13th would make 26.
                for (int i = 0; i < strtemp.Length; i++)
                {
                    outtemp = outtemp + printCode.GetByteCount(strtemp.Substring(i, 1));
                    if (outtemp <= maxByteLength)
                    {
                        len++;
                    }
                }

                strtemp = strtemp.Substring(0, len);
            }

            // The byte count is taken after truncation, so exactly the converted text is written.
            int byteNum = printCode.GetByteCount(strtemp);

            byte[] bytes = unicode.GetBytes(strtemp);
            byte[] bytes2 = Encoding.Convert(unicode, printCode, bytes);

            // WriteBytes adds a line end, so each Print call ends its own line.
            WriteBytes(bytes2, 0, byteNum);

        }

        /// <summary>
        /// プリンタに改行を送る。
        /// </summary>
        public void SendNewLine()
        {
            serial.Write(string.Empty);
            serial.Write(DpuS245Const.newLine);
        }

        public void WriteBytes(byte[] bytes, int num, int bytenum)
        {
            serial.Write(bytes, num, bytenum);
            serial.Write(DpuS245Const.newLine);
        }

        /// <summary>
        /// プリンタにコマンドを送る。
        /// </summary>
        public void SendCommand(String strtemp)
        {
            // Frame order is escapeString, the command, a line end, then initDisable.
            serial.Write(DpuS245Const.escapeString);
            serial.Write(strtemp);
            serial.Write(DpuS245Const.newLine);
            serial.Write(DpuS245Const.initDisable);
        }

        /// <summary>
        /// プリンタに現在印刷されている文字列を印刷して排出を行う。
        /// </summary>
        public void FeedPaper()
        {
            // The page eject string is followed by a line end.
            serial.Write(DpuS245Const.pageEject);
            serial.Write(DpuS245Const.newLine);
        }
        #endregion
        private SerialPort serial;
        private int maxByteLength;

        #region 定数
        private static readonly string _systemJapaneseID;
        #endregion
    }
}
