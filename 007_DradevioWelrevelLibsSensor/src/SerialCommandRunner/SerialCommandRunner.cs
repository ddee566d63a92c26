/*
 * Sends text commands over a serial link, collects the CRLF-terminated reply lines in one shared
 * byte buffer, and hands those lines to the command object to parse. In command/response mode,
 * Execute writes the packet. The serial's normal data event (DataReceiveNormal) then appends bytes
 * and counts delimiters, while a polling task waits for each expected line under its own timeout.
 * In a no-command sequence, a receive-only handler reads lines itself, parses them and invokes the
 * caller's callback. Execute, the receive-only handlers and sequence start, end and revert all
 * take one static lock. Serial errors come in through a callback and are either forwarded to the
 * sequence's error callback or kept in SerialException for the waiting Execute to throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner
{
    /// <summary>
    /// The buffer and line count are shared between the serial event handlers and the Execute
    /// waits. Callers must not start an Execute while a receive-only read is still using them.
    /// </summary>
    public class SerialCommandRunner : ISerialCommandRunner, IDisposable
    {
        /// <summary>
        /// Milliseconds. This is only the starting value; the constructor overwrites it with its
        /// defaultTimeoutTime argument.
        /// </summary>
        public const int DEFAULT_TIMEOUT_TIME = 10000;    // Command Timeout. [msec]
        
        /// <summary>
        /// Matches digits, one run of spaces and digits, then exactly one trailing space: "12 34 "
        /// matches, "12 34" does not. A first reply line that matches cuts
        /// ExecuteForVariableResponsCount down to that single line.
        /// </summary>
        private static readonly string ERRORCODE_PATTERN = @"^\d+( +\d+) $";    // Pattern of 'ErrorCode,Spectrimeter INITBK Error'

        private static readonly string DelimiterString = "\r\n";

        /// <summary>
        /// Static, so every runner instance in the process serializes on the same lock, not just
        /// calls on this object.
        /// </summary>
        private static object syncExecuteObj = new object();
        /// <summary>
        /// CRLF as ASCII bytes. It is used both to count finished lines and to split the buffer
        /// into lines.
        /// </summary>
        private readonly byte[] delimiterByte;

        private ISerial _serial;

        /// <summary>
        /// Bytes of the current reply. SendCommand and ParseByDelimiter reset it to null, and the
        /// receive handlers grow it by reallocating.
        /// </summary>
        private byte[] _readdata;

        /// <summary>
        /// Non-null only while a no-command sequence is active; the receive-only handlers refuse to
        /// run without it.
        /// </summary>
        private ISerialCommand _noCommandReceiver;

        /// <summary>
        /// Count of complete lines seen for the current reply. DataReceiveNormal sets it from the
        /// delimiter count, and the receive-only loops add one per ReadLine.
        /// </summary>
        private int _numberLines;

        private Action _noCommandReceived;

        private Action<WelrevelRuntimeException> _noCommandReceivedError;

        // Kept by ExecuteNoCommandSequenceEnd so RevertNoCommandSequenceEnd can resume the sequence.
        private ISerialCommand _endedNoCommandReceiver;

        private Action _endedNoCommandReceived;

        private Action<WelrevelRuntimeException> _endedNoCommandReceivedError;

        /// <summary>
        /// Records which receive-only handler the last Start registered, so
        /// RevertNoCommandSequenceEnd re-adds the same one.
        /// </summary>
        private bool _isCR400Sequence;

        private int _defaultTimeoutTime;

        /// <summary>
        /// Filled by SetSerialException. Execute throws it, except a
        /// ReceivedDataEndFuncSensorException, which is tolerated and parsing continues.
        /// </summary>
        public WelrevelRuntimeException SerialException
        {
            get { return _serialException; }
            private set { _serialException = value; }
        }

        private WelrevelRuntimeException _serialException;

        public bool IsNoCommandSequence
        {
            get { return _isNoCommandSequence; }
            private set { _isNoCommandSequence = value; }
        }

        private bool _isNoCommandSequence;


        /// <summary>
        /// Takes an already open serial and configures it; Dispose later closes and disposes this
        /// same serial.
        /// </summary>
        public SerialCommandRunner(ISerial serial, int defaultTimeoutTime)
        {
            delimiterByte = Encoding.ASCII.GetBytes(DelimiterString);

            _defaultTimeoutTime = DEFAULT_TIMEOUT_TIME;

            // The runner never opens the port itself, so an unopened serial fails here.
            WelrevelAssert.Assert(serial.IsOpen(), "serial.IsOpen()", "LibsSensor/SerialCommandRunner");

            _serial = serial;
            // setting for serial
            _serial.NewLine = DelimiterString;
            _serial.DelimiterByte = delimiterByte;
            // -1 means reads are not time-limited in command mode. The no-command Start methods
            // replace it with a finite value.
            _serial.ReceiveTimeOut = -1; // The spectrometer does not return an answer.

            // Normal-mode replies reach DataReceiveNormal through this handler for the runner's
            // whole life.
            _serial.AddDataReceivedNormalHandler(DataReceiveNormal);
            _serial.AddSerialExceptionCallback(SetSerialException);

            // Overrides the constant assigned above, so the constructor argument is the timeout
            // Execute and Revert actually use.
            _defaultTimeoutTime = defaultTimeoutTime;
        }

        // Send command to the device and wait for command result within the default timeout.
        public void Execute(ISerialCommand serialCommand)
        {
            // Uses the timeout from the constructor argument, not DEFAULT_TIMEOUT_TIME.
            Execute(serialCommand, _defaultTimeoutTime);
        }

        // Send command to the device and wait for command result with the timeout
        public void Execute(ISerialCommand serialCommand, int timeout_msec)
        {
            lock (syncExecuteObj)
            {
                try
                {
                    // Resets the line count before sending so lines from an earlier reply cannot
                    // satisfy this wait.
                    _numberLines = 0;
                    if (!IsNoCommandSequence)
                    {
                        // for no command sequence, do NOT reset serial exception here to capture exception occured just before command issued (e.g. ACK not received).
                        SerialException = null;
                    }

                    // SendCommand clears the buffer before writing, so any bytes received before
                    // this point are dropped.
                    SendCommand(serialCommand);
                    // An error reported during the write is thrown at once, before any waiting
                    // starts.
                    ThrowIfSerialExceptionOccured();

                    int numberOfResponse = serialCommand.ResponseCount;
                    // Waiting at index i ends once more than i lines are counted. With
                    // ResponseCount 3 the waits need 1, 2 and 3 lines. If one data event brings
                    // all three, the count becomes 3 and the check below skips the remaining
                    // waits.
                    for (int index = 0; index < numberOfResponse; index++)
                    {
                        if (_numberLines >= numberOfResponse)
                        {
                            break;
                        }

                        // Each line gets a fresh timeout, so the whole reply can take up to
                        // ResponseCount times timeout_msec.
                        using (var cancellationToken = new CancellationTokenSource())
                        {
                            var timeoutToken = cancellationToken.Token;

                            try
                            {
                                var task = new Task(() => this.IsLineReceivedTask(timeoutToken, index), timeoutToken);
                                task.Start();
                                // The task checks the token every 5 ms. After cancellation it
                                // throws OperationCanceledException, which Wait rethrows inside an
                                // AggregateException.
                                cancellationToken.CancelAfter(timeout_msec);
                                task.Wait();
                            }
                            catch (AggregateException ae)
                            {
                                // Turns a cancellation into TimeoutSensorException or
                                // SerialPortSensorException, and any other inner exception into
                                // WelrevelLogicException.
                                ErrorHandlingInReceiveData(ae, serialCommand.Command);
                            }
                        }
                    }
                }
                catch (Exception e) when (e is TimeoutException)
                {
                    // Only TimeoutException is wrapped here; other exceptions from the send or the
                    // waits pass up unchanged.
                    throw new WelrevelSensorException(e.Message);
                }

                if (SerialException == null || SerialException is ReceivedDataEndFuncSensorException)
                {
                    // Parsing also clears the buffer, so the next command starts from an empty
                    // reply.
                    ParseByDelimiter(serialCommand);
                }
                else
                {
                    throw SerialException;
                }
            }
        }

        // Send command to the device and wait for command result.
        // After receiving response with 'ErrorCode,SpectrometerError', response is fixed as 1 line.
        public void ExecuteForVariableResponsCount(ISerialCommand serialCommand)
        {
            ExecuteForVariableResponsCount(serialCommand, _defaultTimeoutTime);
        }

        // Send command to the device and wait for command result with the timeout.
        // After receiving response with 'ErrorCode,SpectrometerError', response is fixed as 1 line.
        public void ExecuteForVariableResponsCount(ISerialCommand serialCommand, int timeout_msec)
        {
            lock (syncExecuteObj)
            {
                try
                {
                    _numberLines = 0;
                    if (!IsNoCommandSequence)
                    {
                        // for no command sequence, do NOT reset serial exception here to capture exception occured just before command issued (e.g. ACK not received).
                        SerialException = null;
                    }

                    SendCommand(serialCommand);
                    ThrowIfSerialExceptionOccured();

                    using (var cancellationToken = new CancellationTokenSource())
                    {
                        var timeoutToken = cancellationToken.Token;

                        try
                        {
                            var task = new Task(() => this.IsLineReceivedTask(timeoutToken, 0), timeoutToken);
                            task.Start();
                            cancellationToken.CancelAfter(timeout_msec);
                            task.Wait();
                        }
                        catch (AggregateException ae)
                        {
                            ErrorHandlingInReceiveData(ae, serialCommand.Command);
                        }
                    }

                    // A stored error stops the call before the partial buffer is split.
                    if (SerialException != null && !(SerialException is ReceivedDataEndFuncSensorException))
                    {
                        throw SerialException;
                    }

                    IEnumerable<byte[]> data = null;
                    // Splits the buffer as it is now; only the first line is used here.
                    data = Split(_readdata, delimiterByte);
                    // The first line is parsed into the command as index 0 before ResponseCount is
                    // read on the next line.
                    serialCommand.FromPacket(data.First(), 0);
                    int numberOfResponse = serialCommand.ResponseCount;
                    var text = Encoding.ASCII.GetString(data.First());
                    // For example, a first line "12 34 " matches and sets the count to 1, so the
                    // loop below runs no waits.
                    if (Regex.IsMatch(text, ERRORCODE_PATTERN))
                    {
                        numberOfResponse = 1;
                    }

                    for (int index = 1; index < numberOfResponse; index++)
                    {
                        if (_numberLines >= numberOfResponse)
                        {
                            break;
                        }

                        using (var cancellationToken = new CancellationTokenSource())
                        {
                            var timeoutToken = cancellationToken.Token;

                            try
                            {
                                var task = new Task(() => this.IsLineReceivedTask(timeoutToken, index), timeoutToken);
                                task.Start();
                                cancellationToken.CancelAfter(timeout_msec);
                                task.Wait();
                            }
                            catch (AggregateException ae)
                            {
                                ErrorHandlingInReceiveData(ae, serialCommand.Command);
                            }
                        }
                    }
                }
                catch (Exception e) when (e is TimeoutException)
                {
                    throw new WelrevelSensorException(e.Message);
                }

                if ((SerialException == null) || SerialException is ReceivedDataEndFuncSensorException)
                {
                    // targetIndex 1 skips the first line, which was already parsed above, and
                    // parses the rest from index 1 onward.
                    ParseByDelimiter(serialCommand, 1);
                }
                else
                {
                    throw SerialException;
                }
            }
        }

        /// <summary>
        /// Expects an AggregateException from a wait task. Cancellation is reported as a timeout;
        /// anything else is reported as a logic error.
        /// </summary>
        private void ErrorHandlingInReceiveData(AggregateException ae, string command)
        {
            // Merge into only one exception (only one of <Timeout, IOE. etc..> is expected)
            // If timeout, device could be resetting by flash-writing.
            var isTimeout = false;
            foreach (var exception in ae.InnerExceptions)
            {
                // TaskCanceledException derives from OperationCanceledException, so both branches
                // treat it the same way, as a timeout.
                if (exception is TaskCanceledException)
                {
                    isTimeout = true;
                    continue;
                }
                else if (exception is OperationCanceledException)
                {
                    isTimeout = true;
                    continue;
                }
                else
                {
                    // The first non-cancellation inner exception ends the scan, even if
                    // cancellations were also present.
                    throw new WelrevelLogicException(exception.Message);  // Unknown exception considered as bug.
                }
            }
            // If no timeout was found, the method returns normally and the caller goes on to the
            // next line.
            if (isTimeout)
            {
                TheLogger.Error(string.Format("ExecuteForVariableResponsCount: Faield to receive the last positive reponse for the command[ {0} ]. spectroMetress_sendCommandを見直すこと", command), "TimeoutError", "LibsSensor/SerialCommandRunner");
                // In order to identify cause, check _serial.IsOpen()
                if (_serial.IsOpen())
                {
                    throw new TimeoutSensorException("Time out is occurred. port=[{0}], command=[{1}]. Outout of serial port timeout value");
                }
                else
                {
                    throw new SerialPortSensorException("Time out is occurred. port=[{0}], command=[{1}]. Output of serial port timeout value");
                }
            }
        }

        /// <summary>
        /// targetLine is zero-based: target 2 is finished only once 3 lines have been counted.
        /// </summary>
        private bool IsDataReceiveFinish(int targetLine)
        {
            return (_numberLines > targetLine);
        }

        /// <summary>
        /// Polls every 5 ms and returns normally once the line arrives or a serial error other than
        /// ReceivedDataEndFuncSensorException is stored. Otherwise it throws when the token is
        /// cancelled. A stored error therefore ends the wait early, and Execute throws it
        /// afterwards.
        /// </summary>
        private void IsLineReceivedTask(CancellationToken timeoutToken, int targetLine)
        {
            while (true)
            {
                Thread.Sleep(5);

                if (IsDataReceiveFinish(targetLine) || (SerialException != null && !(SerialException is ReceivedDataEndFuncSensorException)))
                {
                    break;
                }

                timeoutToken.ThrowIfCancellationRequested();
            }
        }

        // Event of data received to serial
        private void DataReceiveNormal(byte[] data)
        {
            // Runs from the serial's event without the lock and grows the shared buffer by
            // copying.
            if (_readdata == null)
            {
                _readdata = new byte[data.Length];
                System.Array.Copy(data, 0, _readdata, 0, data.Length);
            }
            else
            {
                System.Array.Resize(ref _readdata, _readdata.Length + data.Length);
                System.Array.Copy(data, 0, _readdata, _readdata.Length - data.Length, data.Length);
            }

            // Rescans the whole buffer on every event. For example, "A\r\nB\r\n" gives indexes 1
            // and 4, so the count becomes 2.
            IEnumerable<int> patternIndexes = PatternAt(_readdata, delimiterByte);

            if (patternIndexes != null)
            {
                // The count only ever rises here; the Execute methods are what reset it to 0.
                if (patternIndexes.Count() > _numberLines)
                {
                    _numberLines = patternIndexes.Count();
                }
            }
        }

        /// <summary>
        /// This runs on the receive-only event while a no-command sequence is active. Each read
        /// waits at most the ReceiveTimeOut set when the sequence started. A timeout is logged and
        /// rethrown, and the partial buffer is discarded.
        /// </summary>
        private void DataReceiveOnly()
        {
            // Holding the lock keeps an Execute from interleaving with this read loop.
            lock (syncExecuteObj)
            {
                // Clears any stored error so one from before the read does not leak into this
                // sequence.
                SerialException = null;

                if (_noCommandReceiver == null || _noCommandReceived == null)
                {
                    // Thrown when the sequence has ended or has no callback, and no parsing takes
                    // place.
                    throw new ReceivedDataEndFuncSensorException("DataReceiveOnly() : Callback executor does not exist");
                }
                string line = string.Empty;

                _numberLines = 0;

                do
                {
                    Thread.Sleep(5);

                    try
                    {
                        line = _serial.ReadLine();
                    }
                    catch (TimeoutException timeoutexception)
                    {
                        TheLogger.Error(timeoutexception.Message, "TimeoutError", "LibsSensor/SerialCommandRunner");
                        // On timeout the partial buffer is discarded before rethrowing, so the
                        // next read starts empty.
                        _readdata = null;
                        throw timeoutexception;
                    }

                    // An empty line adds no bytes, but it is still counted as a line below.
                    if (line != null && line.Length > 0)
                    {
                        var tempData = Encoding.ASCII.GetBytes(line);
                        if (_readdata == null)
                        {
                            // The extra 2 bytes leave room for the CRLF written just after, giving
                            // the same layout as DataReceiveNormal.
                            _readdata = new byte[tempData.Length + 2];
                            System.Array.Copy(tempData, 0, _readdata, 0, tempData.Length);
                        }
                        else
                        {
                            System.Array.Resize(ref _readdata, _readdata.Length + tempData.Length + 2);
                            System.Array.Copy(tempData, 0, _readdata, _readdata.Length - (tempData.Length + 2), tempData.Length);
                        }
                        _readdata[_readdata.Length - 2] = Encoding.ASCII.GetBytes(DelimiterString)[0];
                        _readdata[_readdata.Length - 1] = Encoding.ASCII.GetBytes(DelimiterString)[1];
                    }

                    _numberLines++;

                    // A line starting with SENSOR_STATUS_STABILIZING sets the count to
                    // ResponseCount, so the loop ends after this line whatever the expected count.
                    if (line.StartsWith(ASCommonDefine.SENSOR_STATUS_STABILIZING))
                    {
                        _numberLines = _noCommandReceiver.ResponseCount;
                    }
                }
                while (!IsDataReceiveFinish(_noCommandReceiver.ResponseCount - 1));

                // RTS is dropped only after all expected lines have been read.
                _serial.RequestToSend(false);
                // Parsing clears the buffer before the callback runs, so the callback sees results
                // only through the command object.
                ParseByDelimiter(_noCommandReceiver);
                _noCommandReceived?.Invoke();
            }
        }

        /// <summary>
        /// Works like DataReceiveOnly, with these differences: it clears the buffer at the start,
        /// keeps it on timeout, and has no status-line shortcut. If the final line equals
        /// CR400_ERROR_RESPONSE, it returns without parsing or calling back.
        /// </summary>
        private void DataReceiveOnlyForCR400()
        {
            lock (syncExecuteObj)
            {
                SerialException = null;

                if (_noCommandReceiver == null || _noCommandReceived == null)
                {
                    throw new ReceivedDataEndFuncSensorException("DataReceiveOnly() : Callback executor does not exist");
                }

                string line = string.Empty;

                _numberLines = 0;
                _readdata = null;

                do
                {
                    Thread.Sleep(5);

                    try
                    {
                        line = _serial.ReadLine();
                    }
                    catch (TimeoutException timeoutexception)
                    {
                        TheLogger.Error(timeoutexception.Message, "TimeoutError", "LibsSensor/SerialCommandRunner");
                        throw timeoutexception;
                    }

                    if (line != null && line.Length > 0)
                    {
                        var tempData = Encoding.ASCII.GetBytes(line);
                        if (_readdata == null)
                        {
                            _readdata = new byte[tempData.Length + 2];
                            System.Array.Copy(tempData, 0, _readdata, 0, tempData.Length);
                        }
                        else
                        {
                            System.Array.Resize(ref _readdata, _readdata.Length + tempData.Length + 2);
                            System.Array.Copy(tempData, 0, _readdata, _readdata.Length - (tempData.Length + 2), tempData.Length);
                        }
                        _readdata[_readdata.Length - 2] = Encoding.ASCII.GetBytes(DelimiterString)[0];
                        _readdata[_readdata.Length - 1] = Encoding.ASCII.GetBytes(DelimiterString)[1];
                    }

                    _numberLines++;
                }
                while (!IsDataReceiveFinish(_noCommandReceiver.ResponseCount - 1));

                _serial.RequestToSend(false);

                // Only the last line read is compared. On this path the buffer is left unparsed
                // and the callback is not invoked.
                if (line == ASCommonDefine.CR400_ERROR_RESPONSE)
                {
                    return;
                }

                ParseByDelimiter(_noCommandReceiver);
                _noCommandReceived?.Invoke();
            }
        }

        /// <summary>
        /// Appends the bytes exactly as DataReceiveNormal does, then always throws
        /// WelrevelSensorException.
        /// </summary>
        private void ErrorDataReceive(byte[] data)
        {
            if (_readdata == null)
            {
                _readdata = new byte[data.Length];
                System.Array.Copy(data, 0, _readdata, 0, data.Length);
            }
            else
            {
                System.Array.Resize(ref _readdata, _readdata.Length + data.Length);
                System.Array.Copy(data, 0, _readdata, _readdata.Length - data.Length, data.Length);
            }
            throw new WelrevelSensorException("Serial Error");
        }

        // Transmission
        private void SendCommand(ISerialCommand sendcommand)
        {
            // Appends CRLF to the command packet: a 5-byte packet is written as 7 bytes.
            var tempSendData = sendcommand.ToPacket();
            var senddata = new byte[tempSendData.Length + 2];
            System.Array.Copy(tempSendData, 0, senddata, 0, tempSendData.Length);
            senddata[senddata.Length - 2] = Encoding.ASCII.GetBytes(DelimiterString)[0];
            senddata[senddata.Length - 1] = Encoding.ASCII.GetBytes(DelimiterString)[1];
            // Cleared before the write so the reply accumulates from an empty buffer.
            _readdata = null;

            // The serial is told how many replies to expect before the write goes out.
            _serial.SetReceiveHandleringCount(sendcommand.ResponseCount);
            _serial.Write(senddata, 0, senddata.Length);
        }

        // Send command for log.
        private string ToStringSendCommand(byte[] senddata)
        {
            // For "A,B" this yields "Send command:" followed by "  Response#0: A" and "
            // Response#1: B", each on its own line.
            var sb = new StringBuilder("Send command:")
                .AppendLine();
            foreach (var cmd in Encoding.ASCII.GetString(senddata).Split(',').Select((x, i) => (x, i)))  // Reformat command sets
            {
                sb.Append(String.Format("  Response#{0}: {1}", cmd.i, cmd.x))
                    .AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lazily yields every start index of pattern in source, including overlapping ones. Near
        /// the end, Take returns fewer bytes than the pattern, so no match is found there. Each
        /// enumeration rescans from the start.
        /// </summary>
        public static IEnumerable<int> PatternAt(byte[] source, byte[] pattern)
        {
            for (var i = 0; i < source.Length; i++)
            {
                if (source.Skip(i).Take(pattern.Length).SequenceEqual(pattern))
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Split specifed byte[] by specified delimiter and return as sequential value.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="delimiterByte"></param>
        /// <returns>sequential value is returned.</returns>
        public static IEnumerable<byte[]> Split(byte[] source, byte[] delimiterByte)
        {
            // With no delimiter at all, a copy of the whole source is the only element; an empty
            // source yields one empty array.
            if (PatternAt(source, delimiterByte).Count() == 0)
            {
                yield return source.ToArray<byte>();
            }
            else
            {
                var idx = 0;
                var skipNum = 0;
                byte[] buffer = null;
                foreach (var index in PatternAt(source, delimiterByte))
                {
                    // Each element is the bytes between the previous delimiter and this one,
                    // without the CRLF. For example, "A\r\nB\r\n" yields "A" then "B".
                    buffer = source.Skip(skipNum).Take(index - skipNum).ToArray();
                    skipNum = index + delimiterByte.Length;
                    idx++;

                    yield return buffer;

                    // After the last delimiter, any remaining bytes are yielded as a final
                    // element. For example, "A\r\nB" yields "A" then "B". Take's count exceeds
                    // what remains, so this takes all of it.
                    if (PatternAt(source, delimiterByte).Count() == idx && (index + delimiterByte.Length) < source.Length)
                    {
                        buffer = source.Skip(skipNum).Take(source.Length - 1).ToArray();
                        yield return buffer;
                    }
                }
            }
        }

        /// <summary>
        /// Parse with delimiter.
        /// Obtained data is reflected in serialCommand
        /// </summary>
        /// <param name="receiveCommand"></param>
        /// <param name="targetIndex">Lines with this index and subsequent lines are reflected in serialCommand</param>
        public void ParseByDelimiter(ISerialCommand receiveCommand, int targetIndex = 0)
        {
            // Splits whatever the receive handlers collected; the buffer must be non-null by the
            // time this runs.
            IEnumerable<byte[]> parseData = null;
            parseData = Split(_readdata, delimiterByte);

            // If the Generic Type of serialCommand is Array, specify the index to fromPacket.
            int lineIndex = 0;
            if (parseData != null)
            {
                foreach (var line in parseData)
                {
                    // Lines below targetIndex are skipped but still counted, so array indexes stay
                    // aligned with line positions.
                    if (targetIndex > lineIndex)
                    {
                        lineIndex++;
                        continue;
                    }

                    // Non-array commands receive every remaining line through the same FromPacket
                    // call. Array commands get each line's position: with targetIndex 1 and lines
                    // L0, L1, L2, L1 goes to index 1 and L2 to index 2.
                    if (!receiveCommand.IsResponseArray)
                    {
                        receiveCommand.FromPacket(line);
                    }
                    else
                    {
                        receiveCommand.FromPacket(line, lineIndex);
                        lineIndex++;
                    }
                }
            }

            // The buffer is consumed by parsing, so the next reply starts empty.
            if (_readdata != null)
            {
                _readdata = null;
            }
        }

        public void ExecuteNoCommandSequenceStart(ISerialCommand noCommandReceiver, Action noCommandReceived, Action<WelrevelRuntimeException> noCommandReceivedError)
        {
            // Uses the constructor's default timeout as the per-read limit for the sequence.
            ExecuteNoCommandSequenceStart(noCommandReceiver, noCommandReceived, noCommandReceivedError, _defaultTimeoutTime);
        }

        // for No Command Sequence
        public void ExecuteNoCommandSequenceStart(ISerialCommand noCommandReceiver, Action noCommandReceived, Action<WelrevelRuntimeException> noCommandReceivedError, int timeout_msec)
        {
            lock (syncExecuteObj)
            {
                // A finite ReadLine limit for the receive-only loop; a timeout there is logged and
                // rethrown.
                _serial.ReceiveTimeOut = timeout_msec;
                _serial.AddDataReceivedOnlyHandler(DataReceiveOnly);
                _isCR400Sequence = false;
                // Turns the serial's receive-only event on; ExecuteNoCommandSequenceEnd turns it
                // off again with false.
                _serial.SwitchDataReceivedEvent(true);
                _noCommandReceiver = noCommandReceiver;
                _noCommandReceived = noCommandReceived;
                _noCommandReceivedError = noCommandReceivedError;
                // While this is true, Execute keeps a stored serial error instead of clearing it,
                // and SetSerialException routes new errors to the sequence's error callback.
                IsNoCommandSequence = true;
            }

            // RTS is raised outside the lock, after the sequence state is in place.
            _serial.RequestToSend(true);
        }


        public void ExecuteNoCommandSequenceStartForCR400(ISerialCommand noCommandReceiver, Action noCommandReceived, Action<WelrevelRuntimeException> noCommandReceivedError)
        {
            ExecuteNoCommandSequenceStartForCR400(noCommandReceiver, noCommandReceived, noCommandReceivedError, _defaultTimeoutTime);
        }

        // for No Command Sequence（CR400)
        public void ExecuteNoCommandSequenceStartForCR400(ISerialCommand noCommandReceiver, Action noCommandReceived, Action<WelrevelRuntimeException> noCommandReceivedError, int timeout_msec)
        {
            lock (syncExecuteObj)
            {
                // Same setup as the plain Start, except that it registers the CR400 handler and
                // does not raise RTS.
                _serial.ReceiveTimeOut = timeout_msec;
                _serial.AddDataReceivedOnlyHandler(DataReceiveOnlyForCR400);
                _isCR400Sequence = true;
                _serial.SwitchDataReceivedEvent(true);
                _noCommandReceiver = noCommandReceiver;
                _noCommandReceived = noCommandReceived;
                _noCommandReceivedError = noCommandReceivedError;
                IsNoCommandSequence = true;
            }
        }

        // for No Command Sequence
        public void ExecuteNoCommandSequenceEnd()
        {
            lock (syncExecuteObj)
            {
                // The event is switched off first, so no receive-only handler starts while the
                // state is being cleared.
                _serial.SwitchDataReceivedEvent(false);
                // A fixed 500 ms read limit applies after the sequence ends.
                _serial.ReceiveTimeOut = 500;
                // Saves only when a sequence is active, so calling End twice keeps the first saved
                // receiver and callbacks.
                if (_noCommandReceiver != null)
                {
                    _endedNoCommandReceiver = _noCommandReceiver;
                    _endedNoCommandReceived = _noCommandReceived;
                    _endedNoCommandReceivedError = _noCommandReceivedError;
                }
                _noCommandReceivedError = null;
                _noCommandReceived = null;
                _noCommandReceiver = null;
                // Removes both handler variants, whichever one Start registered.
                _serial.RemoveDataReceivedOnlyHandler(DataReceiveOnly);
                _serial.RemoveDataReceivedOnlyHandler(DataReceiveOnlyForCR400);
                IsNoCommandSequence = false;
            }

            _serial.RequestToSend(false);
        }

        // for No Command Sequence
        public void RevertNoCommandSequenceEnd()
        {
            lock (syncExecuteObj)
            {
                // Restores the constructor's default timeout rather than the value that was passed
                // to Start.
                _serial.ReceiveTimeOut = _defaultTimeoutTime;
                // Restores the saved receiver and re-adds its handler only if no sequence is
                // currently set. Otherwise it only re-enables the event and the flag.
                if (_noCommandReceiver == null && _endedNoCommandReceiver != null)
                {
                    _noCommandReceiver = _endedNoCommandReceiver;
                    _noCommandReceived = _endedNoCommandReceived;
                    _noCommandReceivedError = _endedNoCommandReceivedError;
                    if (_isCR400Sequence)
                    {
                        _serial.AddDataReceivedOnlyHandler(DataReceiveOnlyForCR400);
                    }
                    else
                    {
                        _serial.AddDataReceivedOnlyHandler(DataReceiveOnly);
                    }
                }
                _serial.SwitchDataReceivedEvent(true);
                IsNoCommandSequence = true;
            }

            // RTS is raised here even when the restored sequence is the CR400 one, whose Start did
            // not raise it.
            _serial.RequestToSend(true);
        }

        public void Dispose()
        {
            // Closes and disposes the serial given to the constructor, so callers must not keep
            // using it afterwards.
            _serial.RemoveSerialExceptionCallback(SetSerialException);
            _serial.Close();
            _serial.Dispose();
        }

        private void SetSerialException(WelrevelRuntimeException exception)
        {
            // During a sequence the error goes to the sequence's callback and is then cleared, so
            // a later Execute does not throw it. Outside a sequence it is kept for Execute.
            if (_noCommandReceivedError != null)
            {
                SerialException = exception;
                _noCommandReceivedError.Invoke(SerialException);
                SerialException = null;
            }
            else
            {
                SerialException = exception;
            }
        }

        private void ThrowIfSerialExceptionOccured()
        {
            // Throws the stored exception object itself, so its type reaches the caller of Execute
            // unchanged.
            if (SerialException != null)
            {
                throw SerialException;
            }
        }
    }
}
