/*
 * Builds outgoing command packets and parses responses. ToPacket joins the ASCII command name and
 * each send parameter's bytes with the separator. The FromPacket overloads walk the receive
 * parameters in order; each parameter consumes one separator-delimited field and returns the next
 * cursor. The single-packet form checks separators strictly and rejects leftover bytes, while the
 * indexed form fills element i of array parameters across ResponseCount packets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// シリアル通信コマンドの基底クラス
    /// </summary>
    public abstract class SerialCommandBase : ISerialCommand
    {
        public const char SEPARATOR = ',';
        private readonly string _command;
        private readonly char _separator;
        private readonly int _count;
        private readonly IList<ISerialCommandParameter> _sendParams;
        private readonly IList<ISerialCommandParameter> _recvParams;
        private bool _isResponseFinished;
        private readonly bool _isResponseArray;

        /// <summary>
        /// count is the number of array packets that FromPacket(packet, i) expects. isResponseArray
        /// is only stored and exposed.
        /// </summary>
        protected SerialCommandBase(string command, int count = 1, char separator = SEPARATOR, bool isResponseArray = false)
        {
            _command = command;
            _separator = separator;
            _count = count;
            _sendParams = new List<ISerialCommandParameter>();
            _recvParams = new List<ISerialCommandParameter>();
            IsResponseFinished = false;
            _isResponseArray = isResponseArray;
        }

        /// <summary>
        /// 送受信のコマンド（パケットの先頭部分を文字列で指定）
        /// </summary>
        public string Command
        {
            get { return _command; }
        }

        public char Separator
        {
            get { return _separator; }
        }

        public int ResponseCount
        {
            get { return _count; }
        }

        protected IList<ISerialCommandParameter> SendParams
        {
            get { return _sendParams; }
        }

        protected IList<ISerialCommandParameter> RecvParams
        {
            get { return _recvParams; }
        }

        public bool IsResponseFinished
        {
            get { return _isResponseFinished; }
            protected set { _isResponseFinished = value; }
        }

        /// <summary>
        /// Return if the response is an array command or not.
        /// </summary>
        public bool IsResponseArray
        {
            get
            {
                return this._isResponseArray;
            }
        }

        /// <summary>
        /// The command name always comes first, followed by the parameters in the order they were
        /// added to SendParams.
        /// </summary>
        public virtual byte[] ToPacket()
        {
            var args = new List<byte[]>();
            args.Add(Encoding.ASCII.GetBytes(Command));
            foreach (ISerialCommandParameter param in SendParams)
            {
                args.Add(param.ToPacket());
            }
            return CombineToPacket(args, Separator);
        }

        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            // Each part adds its length plus one separator, minus one for the last part. For
            // example, "ABC", "12" and "3" give 3+1+2+1+1+1-1 = 8 bytes, "ABC,12,3". args always
            // holds the command, so the size is never negative.
            var packet = new byte[args.Sum(c => c.Length + 1) - 1];
            int index = 0;
            foreach (byte[] a in args)
            {
                if (index != 0)
                {
                    packet[index] = (byte)separator;
                    index++;
                }
                a.CopyTo(packet, index);
                index += a.Length;
            }
            return packet;
        }

        /// <summary>
        /// Example: with receive parameters of lengths 4 and 2 and the packet "ABCD,12", parsing
        /// reads "ABCD" up to 4, steps over the comma to 5, then reads "12" to 7 and ends with
        /// nothing left over.
        /// </summary>
        public void FromPacket(byte[] packet)
        {
            int index = 0;
            int packetLength = packet.Length;
            bool isError = false;

            foreach (var param in RecvParams)
            {
                // Running out of data is an error, except for a variable-length string that starts
                // exactly at the end; that field is then parsed as empty.
                if (index >= packetLength)
                {
                    if (!(param is VariableLengthStringCommandParameter)
                        || (param is VariableLengthStringCommandParameter && index > packetLength))
                    {
                        throw new WelrevelSensorException(string.Format("The response of command '{0}' is invalid. received packet = '{1}'", Command, packet));
                    }
                }
                // Fields are split at the next separator, not by the parameter's declared length.
                // If a parameter returns a cursor that does not land on a separator or the end,
                // the check below throws.
                int lengthOfNext = LengthOfNextCommand(packet, index, Separator);
                try
                {
                    index = param.FromPacket(packet, index, lengthOfNext);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    string message = string.Format(TheGlobalization.Default.T(IDString.SerialCommandBase_FromPacket_ACommandIsMalformed), (!string.IsNullOrEmpty(Command) ? Command : string.Empty));
                    TheLogger.Error(message + (!string.IsNullOrEmpty(ex.ParamName) ? ", shortage data=" + ex.ParamName : string.Empty));
                    throw new WelrevelArgumentOutOfRangeSensorException(message);
                }

                if (index < packetLength)
                {
                    if (packet[index] != Separator)
                    {
                        throw new WelrevelSensorException(string.Format("The response of command '{0}' is invalid. received packet = '{1}'", Command, packet));
                    }
                    index++;
                }

                // An error response ends parsing and leaves later parameters unread. isError holds
                // the flag of the last response parameter seen.
                if (param is ResponseCommandParameter)
                {
                    var rcp = param as ResponseCommandParameter;
                    isError = rcp.IsError;
                    if (rcp.IsError)
                    {
                        break;
                    }
                }
            }

            // Leftover bytes after all parameters count as an error only when no error response
            // was seen.
            ErrorHandling(isError, index, packetLength, packet);

            IsResponseFinished = true;
        }

        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // A search starting at packet.Length is allowed and returns -1, which gives a zero
            // length for a field at the end.
            var idx = Array.IndexOf(packet, (byte)separator, from);
            if (idx >= 0)
            {
                return idx - from;
            }
            else
            {
                return packet.Length - from;
            }
        }

        /// <summary>
        /// Called once per array packet with its element index i. Each receive parameter must
        /// implement ISerialCommandArrayParameter and stores its field at index i.
        /// </summary>
        public virtual void FromPacket(byte[] packet, int i)
        {
            int index = 0;
            int packetLength = packet.Length;
 
            foreach (var param in RecvParams)
            {
                int lengthOfNext = LengthOfNextCommand(packet, index, Separator);
                var arrayParam = param as ISerialCommandArrayParameter;
                try
                {
                    index = arrayParam.FromPacket(packet, i, index, lengthOfNext);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    string message = string.Format(TheGlobalization.Default.T(IDString.SerialCommandBase_FromPacket_ACommandIsMalformed), (!string.IsNullOrEmpty(Command) ? Command : string.Empty));
                    TheLogger.Error(message + (!string.IsNullOrEmpty(ex.ParamName) ? ", shortage data=" + ex.ParamName : string.Empty));
                    throw new WelrevelArgumentOutOfRangeSensorException(message);
                }

                if (index < packetLength)
                {
                    // Unlike the single-packet form, a missing separator is reported by assertion
                    // rather than by exception, and leftover bytes are not checked.
                    WelrevelAssert.Assert(packet[index] == Separator);
                    index++;
                }

                if ((param is ResponseArrayCommandParameter) && (param as ResponseArrayCommandParameter).IsError(i))
                {
                    break;
                }
            }

            // Completion is signalled only after the last element index, ResponseCount - 1, has
            // been parsed.
            if (i == ResponseCount - 1)
                IsResponseFinished = true;
        }

        private int ParseSeparator(byte[] packet, int index)
        {
            if (packet[index] != Separator)
                throw new ArgumentOutOfRangeException();
            else
                return index + 1;
        }

        /// <summary>
        /// True when bytes remain after the cursor, meaning the packet carries more than the
        /// parameters consumed.
        /// </summary>
        private bool IsAnotherCommandReceived(int idx, int packetLength)
        {
            return idx < packetLength;
        }

        private void ErrorHandling(bool isError,int idx,int packetLength,byte[] packet)
        {
            if (!isError && IsAnotherCommandReceived(idx, packetLength))
                throw new ReceivedDataEndFuncSensorException(string.Format("The response of command '{0}' is invalid. received packet = '{1}'", Command, packet));
        }
    }
}
