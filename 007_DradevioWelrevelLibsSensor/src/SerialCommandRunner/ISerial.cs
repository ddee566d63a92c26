/*
 * Abstracts a disposable serial port. It covers open and close, raw writes and reads, line reads,
 * and the newline, delimiter and timeout settings. Received data reaches callers through two kinds
 * of handler, one given the bytes and one given nothing; SwitchDataReceivedEvent takes a read-only
 * flag. Errors arrive at registered callbacks as WelrevelRuntimeException.
 */
using System;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner
{
    /// <summary>
    /// Receives the bytes of one receive event.
    /// </summary>
    public delegate void DataReceivedNormalHandler(byte[] data);

    public delegate void DataReceivedOnlyHandler();

    public delegate void SerialExceptionCallback(DradeVio.Welrevel.Libs.Infrastructure.WelrevelRuntimeException exception);

    public interface ISerial : IDisposable
    {
        string NewLine { get; set; }
        byte[] DelimiterByte { get; set; }
        int ReceiveTimeOut { get; set; }

        void Open();

        void Close();

        bool IsOpen();

        void Write(byte[] writedata, int offset, int count);

        int Read(byte[] readdata, int offset, int count);

        string ReadLine();

        void AddDataReceivedNormalHandler(DataReceivedNormalHandler dataReceivedNormalHandler);
        void RemoveDataReceivedNormalHandler(DataReceivedNormalHandler dataReceivedNormalHandler);

        void AddDataReceivedOnlyHandler(DataReceivedOnlyHandler dataReceivedOnlyHandler);

        void RemoveDataReceivedOnlyHandler(DataReceivedOnlyHandler dataReceivedOnlyHandler);

        void SwitchDataReceivedEvent(bool isReadOnly);

        void AddSerialExceptionCallback(SerialExceptionCallback callback);
        void RemoveSerialExceptionCallback(SerialExceptionCallback callback);

        void RequestToSend(bool sendOk);

        /// <summary>
        /// Takes a response count, the same int type as ISerialCommand.ResponseCount.
        /// </summary>
        void SetReceiveHandleringCount(int responseCount);
    }
}
