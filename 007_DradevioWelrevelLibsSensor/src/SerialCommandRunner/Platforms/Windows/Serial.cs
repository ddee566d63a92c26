/*
 * Wraps a System.IO.Ports.SerialPort for exchanging commands with a sensor. The constructors
 * configure the port with fixed read and write timeouts. Open attaches the normal receive handler.
 * Write clears both buffers and, under manual flow control, raises RTS and waits for CTS before
 * sending. The port's DataReceived event then drives one of two private handlers, each passing its
 * result to at most one registered subscriber. IO, operation and CTS timeout errors are logged and
 * passed to one stored exception callback instead of being thrown, while RTS ties Write, Read,
 * RequestToSend and both receive handlers together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System.IO.Ports;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows
{
    public class Serial : ISerial, IDisposable
    {
        #region Constants of SerialPort Timeout
        /// <summary>
        /// read timeout [msec]
        /// </summary>
        public const int READ_TIMEOUT_MSEC = 500;

        /// <summary>
        /// write timeout [msec]
        /// </summary>
        public const int WRITE_TIMEOUT_MSEC = 10000;


        /// <summary>
        /// Interval from sending RTS on until CTS responds.
        /// </summary>
        public const int RTSON_TO_WRITE_INTERVAL_MSEC = 100;
        #endregion

        /// <summary>
        /// Holds at most one subscriber, because AddDataReceivedOnlyHandler only adds when the
        /// event is empty. It is raised without any data by DataReceivedOnlyEventHandler.
        /// </summary>
        private event DataReceivedOnlyHandler DataReceivedOnly;
        /// <summary>
        /// Holds at most one subscriber, for the same reason. It gets the buffer from the normal
        /// handler, which is null when no delimiter is set and nothing was waiting.
        /// </summary>
        private event DataReceivedNormalHandler DataReceivedNormal;
        /// <summary>
        /// A single callback. AddSerialExceptionCallback replaces it rather than combining
        /// delegates. When it is null, handled errors are dropped after any logging.
        /// </summary>
        private SerialExceptionCallback _setSerialExceptionCallback;
        /// <summary>
        /// Left null only by the private parameterless constructor. Every public member except the
        /// constants reads it.
        /// </summary>
        private System.IO.Ports.SerialPort _serialPort;
        /// <summary>
        /// When null or empty, the normal handler reads whatever is buffered instead of reading up
        /// to a delimiter.
        /// </summary>
        private byte[] _delimiterByte;
        /// <summary>
        /// Set only by the full constructor. When true, the port's handshake is None and this class
        /// drives RTS itself.
        /// </summary>
        private bool _enableManualFlowControl;
        /// <summary>
        /// Counts normal-handler passes since the last Write, which resets it to zero just before
        /// sending.
        /// </summary>
        private int _responseCount;
        /// <summary>
        /// Passes needed before RTS is lowered. It starts at 1 in each constructor, so with the
        /// default RTS drops after the first received message.
        /// </summary>
        private int _responseTargetCount;

        #region *** Declaration of SerialPort and Control Handshake ***
        /// <summary>Attribute of communication parity.</summary>
        public enum Parity
        {
            /// <summary>
            /// The constructors cast these members to System.IO.Ports.Parity by number, so the
            /// order None, Odd, Even, Mark, Space must stay as is. StopBits and Handshake below are
            /// cast the same way and keep that library's order too.
            /// </summary>
            None, // No Parity
            Odd,  // Odd Parity
            Even,  // Even Parity
            Mark,  // Mark Parity
            Space  // Space Parity
        }

        /// <summary>Attribute of Stop Bit.</summary>
        public enum StopBits
        {
            // No Stop Bit
            None,
            // One Stop Bit
            One,
            // Two Stop Bits
            Two,
            // 1.5 Stop Bits
            OnePointFive
        }

        /// <summary>Attribute of data flow.</summary>
        public enum Handshake
        {
            // No Data Flow
            None,
            // XOnXOff Data Flow
            XOnXOff,
            // Hardware(RTS/CTS) Data Flow
            RequestToSend,
            // XOnXOff + Hardware(RTS/CTS)
            RequestToSendXOnXOff
        }

        /// <summary>
        /// Passes through to the port. ReadLine stops at this text.
        /// </summary>
        public string NewLine
        {
            get
            {
                return _serialPort.NewLine;
            }
            set
            {
                _serialPort.NewLine = value;
            }
        }

        /// <summary>
        /// The normal handler reads this on every pass, so a change applies from the next received
        /// message.
        /// </summary>
        public byte[] DelimiterByte
        {
            get
            {
                return _delimiterByte;
            }
            set
            {
                _delimiterByte = value;
            }
        }

        /// <summary>
        /// Replaces the 500 ms read timeout set by the constructors. It limits how long Read and
        /// ReadLine block.
        /// </summary>
        public int ReceiveTimeOut
        {
            get
            {
                return _serialPort.ReadTimeout;
            }
            set
            {
                _serialPort.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Sets RTS directly, without the 100 ms pauses that SetRtsEnable adds around raising it.
        /// </summary>
        public bool RtsEnable
        {
            get
            {
                return _serialPort.RtsEnable;
            }
            set
            {
                _serialPort.RtsEnable = value;
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        private Serial()
        {
            // Sets only the response target; no port is created here.
            _responseTargetCount = 1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="portName">Port Name</param>
        public Serial(string portName)
        {
            _responseTargetCount = 1;
            // Each public constructor sets the target count to 1 and applies the 500 ms read and
            // 10000 ms write timeouts; the port stays closed until Open.
            _serialPort = new System.IO.Ports.SerialPort(portName);
            _serialPort.ReadTimeout = READ_TIMEOUT_MSEC;
            _serialPort.WriteTimeout = WRITE_TIMEOUT_MSEC;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="portName">Port Name</param>
        /// <param name="baudRate">Baud Rate</param>
        public Serial(string portName, int baudRate)
        {
            _responseTargetCount = 1;
            _serialPort = new System.IO.Ports.SerialPort(portName, baudRate);
            _serialPort.ReadTimeout = READ_TIMEOUT_MSEC;
            _serialPort.WriteTimeout = WRITE_TIMEOUT_MSEC;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="portName">Port Name</param>
        /// <param name="baudRate">Baud Rate</param>
        /// <param name="parity">Parity</param>
        public Serial(string portName, int baudRate, Serial.Parity parity)
        {
            _responseTargetCount = 1;
            // The Parity value is cast by number, as noted on the enum.
            _serialPort = new System.IO.Ports.SerialPort(portName, baudRate, (System.IO.Ports.Parity)parity);
            _serialPort.ReadTimeout = READ_TIMEOUT_MSEC;
            _serialPort.WriteTimeout = WRITE_TIMEOUT_MSEC;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="portName">Port Name</param>
        /// <param name="baudRate">Baud Rate</param>
        /// <param name="parity">Parity</param>
        /// <param name="dataBits">Data Bits</param>
        public Serial(string portName, int baudRate, Serial.Parity parity, int dataBits)
        {
            _responseTargetCount = 1;
            // dataBits is passed to SerialPort unchanged; SerialPort itself checks its range.
            _serialPort = new System.IO.Ports.SerialPort(portName, baudRate, (System.IO.Ports.Parity)parity, dataBits);
            _serialPort.ReadTimeout = READ_TIMEOUT_MSEC;
            _serialPort.WriteTimeout = WRITE_TIMEOUT_MSEC;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="portName">Port Name</param>
        /// <param name="baudRate">Baud Rate</param>
        /// <param name="parity">Parity</param>
        /// <param name="dataBits">Data Bits</param>
        /// <param name="stopBits">Stop Bits</param>
        public Serial(string portName, int baudRate, Serial.Parity parity, int dataBits, Serial.StopBits stopBits)
        {
            _responseTargetCount = 1;
            // StopBits is cast by number to the library enum, like Parity.
            _serialPort = new System.IO.Ports.SerialPort(portName, baudRate, (System.IO.Ports.Parity)parity, dataBits, (System.IO.Ports.StopBits)stopBits);
            _serialPort.ReadTimeout = READ_TIMEOUT_MSEC;
            _serialPort.WriteTimeout = WRITE_TIMEOUT_MSEC;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="portName">Port Name</param>
        /// <param name="baudRate">Baud Rate</param>
        /// <param name="parity">Parity</param>
        /// <param name="dataBits">Data Bits</param>
        /// <param name="stopBits">Stop Bits</param>
        /// <param name="handshake">Handshake</param>
        /// <param name="enableManualFlowControl">
        /// If a handshake has been installed,
        /// Manual Flow Control Setting available
        /// </param>
        public Serial(
              string portName,
              int baudRate,
              Serial.Parity parity,
              int dataBits,
              Serial.StopBits stopBits,
              Serial.Handshake handshake,
              bool enableManualFlowControl = false)
        {
            _responseTargetCount = 1;

            // SerialPort rejects setting RtsEnable while its own handshake uses RTS. The requested
            // handshake is therefore dropped, and code drives RTS in Write, Read and the receive
            // handlers.
            if (enableManualFlowControl)
            {
                handshake = Handshake.None;
            }

            // The handshake cast works like the Parity cast, so None here means no automatic flow
            // control.
            _serialPort = new System.IO.Ports.SerialPort(portName, baudRate, (System.IO.Ports.Parity)parity, dataBits, (System.IO.Ports.StopBits)stopBits)
            {
                Handshake = (System.IO.Ports.Handshake)handshake,
                ReadTimeout = READ_TIMEOUT_MSEC,
                WriteTimeout = WRITE_TIMEOUT_MSEC
            };

            if (enableManualFlowControl)
            {
                // Starts with RTS low, so the device is not cleared to send until Write raises it.
                SetRtsDisable();
            }

            // Assigned after the constructor's own RTS call, so that call is not gated by the
            // flag.
            _enableManualFlowControl = enableManualFlowControl;
        }

        /// <summary>
        /// Open SerialPort
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Requirement : Processing for SerialPort connection request
        /// </para>
        /// <para>
        ///   Output      : None
        /// </para>
        /// </remarks>
        public void Open()
        {
            TheLogger.AnalyseDebug("");
            // Fails on an instance built without a port.
            WelrevelAssert.Assert(_serialPort != null);

            // Opening an already open port does nothing, so the normal handler is not attached
            // twice.
            if (!IsOpen())
            {
                // Attached before the port opens, so events raised right after opening already
                // reach it.
                _serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(DataReceivedNormalEventHandler);
                try
                {
                    _serialPort.Open();
                }
                catch (UnauthorizedAccessException)
                {
                    // Close removes the handler here even though the port never opened.
                    Close();
                    throw;
                }
                catch (IOException)
                {
                    Close();
                    // A missing or busy port gets the same cleanup, and the original exception
                    // still reaches the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Close SerialPort
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Requirement : Processing for SerialPort disconnection request
        /// </para>
        /// <para>
        ///   Output      : none
        /// </para>
        /// </remarks>
        public void Close()
        {
            TheLogger.AnalyseDebug("");
            try
            {
                WelrevelAssert.Assert(_serialPort != null);

                // Both handlers are removed, even when the port is not open, so a later Open
                // attaches exactly one.
                _serialPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(DataReceivedNormalEventHandler);
                _serialPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(DataReceivedOnlyEventHandler);

                if (IsOpen())
                {
                    // Discarding repeats until BytesToRead reads zero, since bytes can keep
                    // arriving between a discard and the check.
                    while (_serialPort.BytesToRead != 0)
                    {
                        _serialPort.DiscardInBuffer();
                    }

                    // Pending output is dropped the same way instead of being sent before closing.
                    while (_serialPort.BytesToWrite != 0)
                    {
                        _serialPort.DiscardOutBuffer();
                    }

                    _serialPort.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors during closing are only logged and not rethrown, including when Close
                // runs from Open's failure paths.
                TheLogger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Check In of SerialPort
        /// </summary>
        /// <remarks>
        ///   <para>
        ///     Requirement : Request the open state of the target serial port.
        ///   </para>
        ///   <para>
        ///     Output      : Open State of Serial Port
        ///                     true  : is Open
        ///                     false : is Not Open
        ///   </para>
        /// </remarks>
        public bool IsOpen()
        {
            TheLogger.AnalyseDebug("");
            // Reads the port state directly and does not check whether the port exists.
            return _serialPort.IsOpen;
        }

        /// <summary>
        /// Processing of resource release (Dispose)
        /// </summary>
        /// <remarks>
        ///   <para>
        ///     Requirement : Release serial port resources.
        ///   </para>
        ///   <para>
        ///     Output      : none
        ///   </para>
        /// </remarks>
        public void Dispose()
        {
            TheLogger.AnalyseDebug("");
            // Closes the port directly, without the handler removal and buffer discards that Close
            // performs.
            _serialPort.Close();
            _serialPort.Dispose();
        }

        /// <summary>
        /// Serial port data transmission
        /// </summary>
        /// <remarks>
        ///   <para>
        ///     Requirement : :Transmit data to a serial port.
        ///   </para>
        ///   <para>
        ///     Output      : 
        ///   </para>
        /// </remarks>
        public void Write(byte[] writedata, int offset, int count)
        {
            WelrevelAssert.Assert(_serialPort != null);

            try
            {
                // Stale input is cleared, so reads that follow see only data that arrives after
                // this command.
                while (_serialPort.BytesToRead != 0)
                {
                    _serialPort.DiscardInBuffer();
                }

                // Unsent earlier output is dropped, so only this command goes out.
                while (_serialPort.BytesToWrite != 0)
                {
                    _serialPort.DiscardOutBuffer();
                }

                if (_enableManualFlowControl)
                {
                    // The interval constant also serves as the retry count. With 100 tries of 100
                    // ms each, CTS gets about 10 s, plus SetRtsEnable's 200 ms, before the
                    // timeout.
                    var retryCount = RTSON_TO_WRITE_INTERVAL_MSEC;

                    SetRtsEnable();

                    while (!_serialPort.CtsHolding)
                    {
                        if (retryCount > 0)
                        {
                            Thread.Sleep(RTSON_TO_WRITE_INTERVAL_MSEC);
                        }
                        else
                        {
                            // Thrown inside the try and caught below, so Write returns normally
                            // and the failure reaches only the exception callback.
                            throw new TimeoutSensorException("CTS response is insufficient.");
                        }

                        retryCount--;
                    }
                }

                // Restarts the response count for this command, so RTS lowering in the normal
                // handler counts only its replies.
                _responseCount = 0;

                // Blocks for up to the 10000 ms write timeout.
                _serialPort.Write(writedata, offset, count);
            }
            catch (IOException ex)
            {
                TheLogger.Error(ex.Message);

                var exp = new SerialPortSensorException("Detect a problem with a communication timeout or disconnection etc.");

                TheLogger.Error(TheGlobalization.Default.T(exp.Message));
                // The callback gets a new exception with a fixed message; the port's own message
                // appears only in the log.
                _setSerialExceptionCallback?.Invoke(exp);
            }
            catch (InvalidOperationException ex)
            {
                // SerialPort throws this when the port is closed. It is reported like an IO error.
                TheLogger.Error(ex.Message);

                var exp = new SerialPortSensorException("Detect a problem with a communication timeout or disconnection etc.");

                TheLogger.Error(TheGlobalization.Default.T(exp.Message));
                _setSerialExceptionCallback?.Invoke(exp);
            }
            catch (TimeoutSensorException ex)
            {
                TheLogger.Error(ex.Message);

                // The CTS timeout is passed on unchanged.
                _setSerialExceptionCallback?.Invoke(ex);
            }
        }

        /// <summary>
        /// Serial port receive
        /// </summary>
        /// <remarks>
        ///   <para>
        ///     Requirement : Receive data to a serial port.
        ///   </para>
        ///   <para>
        ///     Output      : Received data
        ///   </para>
        /// </remarks>
        public int Read(byte[] readdata, int offset, int count)
        {
            // Blocks for up to ReceiveTimeOut and may return fewer bytes than count. The return
            // value is the number actually read.
            var ret = _serialPort.Read(readdata, offset, count);

            // Under manual flow control, every Read lowers RTS, whatever the response target
            // count.
            if (_enableManualFlowControl)
            {
                SetRtsDisable();
            }

            return ret;
        }

        public string ReadLine()
        {
            // Reads up to NewLine, within ReceiveTimeOut, and does not touch RTS.
            return _serialPort.ReadLine();
        }

        /// <summary>
        /// Add DataReceivedNormalHandler
        /// </summary>
        public void AddDataReceivedNormalHandler(DataReceivedNormalHandler dataReceivedHandler)
        {
            // A second handler is ignored, with no error, until the first is removed.
            if (DataReceivedNormal == null)
                DataReceivedNormal += dataReceivedHandler;
        }

        /// <summary>
        /// Remove DataReceivedNormalHandler
        /// </summary>
        public void RemoveDataReceivedNormalHandler(DataReceivedNormalHandler dataReceivedHandler)
        {
            // Removing a delegate that is not subscribed leaves the event unchanged.
            DataReceivedNormal -= dataReceivedHandler;
        }

        /// <summary>
        /// Add DataReceivedOnlyHandler
        /// </summary>
        public void AddDataReceivedOnlyHandler(DataReceivedOnlyHandler dataReceivedOnlyHandler)
        {
            // As with the normal handler, only the first subscriber is kept.
            if (DataReceivedOnly == null)
                DataReceivedOnly += dataReceivedOnlyHandler;
        }

        /// <summary>
        /// Remove DataReceivedOnlyHandler
        /// </summary>
        public void RemoveDataReceivedOnlyHandler(DataReceivedOnlyHandler dataReceivedOnlyHandler)
        {
            DataReceivedOnly -= dataReceivedOnlyHandler;
        }

        /// <summary>
        /// Switch Normal event handler and Readonly event handler
        /// </summary>
        public void SwitchDataReceivedEvent(bool isReadOnly)
        {
            // Both are removed first, so exactly one handler is attached afterwards. For example,
            // isReadOnly true leaves only the read-only handler, and the normal subscriber gets
            // nothing until switched back.
            _serialPort.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedOnlyEventHandler);
            _serialPort.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedNormalEventHandler);

            if (isReadOnly)
            {
                _serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedOnlyEventHandler);
            }
            else
            {
                _serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedNormalEventHandler);
            }
        }

        /// <summary>
        /// Add ExceptionCallback
        /// </summary>
        public void AddSerialExceptionCallback(SerialExceptionCallback callback)
        {
            // Replaces any earlier callback rather than adding to it.
            _setSerialExceptionCallback = callback;
        }

        /// <summary>
        /// Remove ExceptionCallback
        /// </summary>
        public void RemoveSerialExceptionCallback(SerialExceptionCallback callback)
        {
            // Removing the stored delegate sets the field to null. Removing any other delegate
            // leaves it unchanged.
            _setSerialExceptionCallback -= callback;
        }

        /// <summary>
        /// Has no effect unless manual flow control is on. Raising RTS costs 200 ms of sleeping.
        /// </summary>
        public void RequestToSend(bool sendOk)
        {
            if (_enableManualFlowControl)
            {
                if (sendOk)
                {
                    SetRtsEnable();
                }
                else
                {
                    SetRtsDisable();
                }
            }
        }

        /// <summary>
        /// For example, 2 keeps RTS high through the first normal-handler pass and lowers it after
        /// the second. Read still lowers it on every call.
        /// </summary>
        public void SetReceiveHandleringCount(int responseCount)
        {
            _responseTargetCount = responseCount;
        }

        /// <summary>
        /// Collects bytes until the tail of the buffer equals the delimiter, and returns them with
        /// the delimiter included. Idle polling is capped at 50 waits of 10 ms, about 500 ms in
        /// total for the whole message, because the counter is never reset. On that cap it returns
        /// whatever arrived, possibly an empty array. Example: with delimiter {0x10, 0x20} and
        /// input 0x01 0x10 0x20, it returns all three bytes.
        /// </summary>
        private byte[] ReadToDelimiter(SerialPort port, byte[] delimiter)
        {
            var result = new List<byte>();
            var waitingTimeout = 50;

            while (true)
            {
                if (port.BytesToRead == 0)
                {
                    if (waitingTimeout <= 0)
                        break;

                    System.Threading.Thread.Sleep(10);
                    waitingTimeout--;
                    continue;
                }

                // Called only after BytesToRead is above zero, so a byte is already waiting.
                var receivedByte = (byte)port.ReadByte();

                result.Add(receivedByte);

                // The first byte is never tested. A one-byte delimiter arriving as the very first
                // byte therefore does not end the read.
                if (result.Count() <= 1)
                    continue;

                // While the buffer is shorter than the delimiter, Skip skips nothing and the
                // lengths differ, so the match is false.
                if (result.Skip(result.Count() - delimiter.Length).Take(delimiter.Length).SequenceEqual<byte>(delimiter))
                    break;

            }

            return result.ToArray();
        }

        private bool IsSetDelimiter()
        {
            // Null and empty both mean that no delimiter is set.
            return DelimiterByte != null && DelimiterByte.Length > 0;
        }

        /// <summary>
        /// SerialPort raises DataReceived on its own worker thread. This handler and the subscriber
        /// call it waits on both block that thread.
        /// </summary>
        private // Data receive from Serial Port
        void DataReceivedNormalEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            var port = (SerialPort)sender;
            // Keeps reading messages while the port is open. Each pass ends with a break, whether
            // the message was handled, timed out or hit an IO error; after an operation error the
            // loop goes on to the next pass.
            do
            {
                try
                {
                    // Stays null when no delimiter is set and nothing is waiting; the subscriber
                    // then receives null.
                    byte[] buffer = null;

                    if (IsSetDelimiter())
                    {
                        buffer = ReadToDelimiter(port, _delimiterByte);
                    }
                    else
                    {
                        // A snapshot of the count. Bytes arriving later are left for a later event
                        // or pass.
                        int BytesToRead = port.BytesToRead;

                        if (BytesToRead > 0)
                        {
                            buffer = new byte[BytesToRead];
                            int offset = 0;
                            while (offset < BytesToRead)
                            {
                                // Read may return fewer bytes than asked. For example, with 12
                                // waiting, a first Read of 8 leads to a second that asks for 4.
                                int actual = port.Read(buffer, offset, BytesToRead - offset);
                                offset += actual;
                            }
                        }
                    }

                    // The token cancels after 20 ms, but it is only checked while waiting for a
                    // subscriber. Once the subscriber is called, it runs to completion.
                    using (var source = new CancellationTokenSource())
                    {
                        var token = source.Token;

                        try
                        {
                            var task = new Task(() => InvokeDataReceivedNormal(token, buffer));
                            task.Start();
                            source.CancelAfter(20);
                            task.Wait();
                        }
                        catch (AggregateException)
                        {
                            // Any fault of the task ends up here, whether the subscriber wait was
                            // cancelled or the subscriber itself threw. Both are reported below as
                            // a data conflict.
                            throw new TimeoutException();
                        }
                    }

                    // One message is delivered per pass, so the loop ends after a successful
                    // dispatch.
                    break;
                }
                catch (TimeoutException)
                {
                    // This is not logged, unlike the other branches.
                    _setSerialExceptionCallback?.Invoke(new WelrevelTriggerDataConflictException());
                    break;
                }
                catch (IOException ex)
                {
                    TheLogger.Error(ex.Message);

                    var exp = new SerialPortSensorException("Detect a problem with a communication timeout or disconnection etc.");

                    TheLogger.Error(TheGlobalization.Default.T(exp.Message));
                    _setSerialExceptionCallback?.Invoke(exp);
                    break;
                }
                catch (InvalidOperationException ex)
                {
                    TheLogger.Error(ex.Message);

                    var exp = new SerialPortSensorException("Detect a problem with a communication timeout or disconnection etc.");

                    TheLogger.Error(TheGlobalization.Default.T(exp.Message));
                    _setSerialExceptionCallback?.Invoke(exp);
                }
                catch (WelrevelRuntimeException ex)
                {
                    TheLogger.Error(ex.Message);
                    _setSerialExceptionCallback?.Invoke(ex);
                }
                finally
                {
                    // Runs on every pass, including those that end in a break or an error, so
                    // every message attempt counts toward the target.
                    _responseCount++;

                    // With the default target of 1, RTS drops after the first pass following a
                    // Write.
                    if (_enableManualFlowControl && _responseCount >= _responseTargetCount)
                    {
                        SetRtsDisable();
                    }
                }
            } while (port.IsOpen);
        }

        /// <summary>
        /// Polls for a subscriber every 5 ms and sleeps before the first check, so even a present
        /// subscriber is called about 5 ms late. Within the 20 ms deadline, that gives roughly four
        /// checks.
        /// </summary>
        private void InvokeDataReceivedNormal(CancellationToken token, byte[] buffer)
        {
            while (true)
            {
                Thread.Sleep(5);
                if (DataReceivedNormal != null)
                {
                    // Called on the task's thread; the event thread waits for it to return.
                    DataReceivedNormal(buffer);
                    return;
                }

                // Cancellation raises an exception that faults the task, which the caller turns
                // into a TimeoutException.
                token.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Event handling when receiving data from SerialPort
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Requirement : When receiving data using DataReceivedOnlyHandler
        /// </para>
        /// <para>
        ///   Output      : none
        /// </para>
        /// </remarks>
        private void DataReceivedOnlyEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // Events that arrive after the port has closed are ignored.
            if (((SerialPort)sender).IsOpen)
            {
                try
                {
                    // Having no subscriber is raised as this exception and caught just below,
                    // where it is reported as a data conflict.
                    if (DataReceivedOnly == null)
                    {
                        throw new ReceivedDataEndFuncSensorException("Can not specify a receive completion function.");
                    }
                    else
                    {
                        // The subscriber gets no bytes. Nothing is read from the port here, so
                        // received data stays in the input buffer.
                        DataReceivedOnly?.Invoke();
                    }
                }
                catch (ReceivedDataEndFuncSensorException ex)
                {
                    TheLogger.Error(ex.Message);
                    _setSerialExceptionCallback?.Invoke(new WelrevelTriggerDataConflictException());
                }
                catch (WelrevelRuntimeException ex)
                {
                    TheLogger.Error(ex.Message);
                    _setSerialExceptionCallback?.Invoke(ex);
                }
                catch (TimeoutException ex)
                {
                    // The original exception becomes a TimeoutSensorException that keeps its
                    // message, and it is not logged.
                    _setSerialExceptionCallback?.Invoke(new TimeoutSensorException(ex.Message));
                }
                catch (IOException ex)
                {
                    TheLogger.Error(ex.Message);

                    var exp = new SerialPortSensorException("Detect a problem with a communication timeout or disconnection etc.");
                    TheLogger.Error(TheGlobalization.Default.T(exp.Message));
                    _setSerialExceptionCallback?.Invoke(exp);
                }
                catch (InvalidOperationException ex)
                {
                    TheLogger.Error(ex.Message);

                    var exp = new SerialPortSensorException("Detect a problem with a communication timeout or disconnection etc.");
                    TheLogger.Error(TheGlobalization.Default.T(exp.Message));
                    _setSerialExceptionCallback?.Invoke(exp);
                }
                finally
                {
                    // Under manual flow control, each read-only event raises RTS again, even after
                    // a failure. This adds 200 ms of sleeping on the event thread.
                    if (_enableManualFlowControl)
                    {
                        SetRtsEnable();
                    }
                }
            }
        }

        private void SetRtsEnable()
        {
            // Pauses 100 ms before and after raising RTS, so every call takes at least 200 ms.
            Thread.Sleep(RTSON_TO_WRITE_INTERVAL_MSEC);
            _serialPort.RtsEnable = true;
            Thread.Sleep(RTSON_TO_WRITE_INTERVAL_MSEC);
        }

        private void SetRtsDisable()
        {
            // RTS is lowered at once, without the pauses used when raising it.
            _serialPort.RtsEnable = false;
        }
    }
}
