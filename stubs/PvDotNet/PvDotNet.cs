// Stand-in for the Pleora eBUS SDK (PvDotNet): no camera is ever found, and every device call fails with PvException.
using System;
using System.Drawing;

namespace PvDotNet
{
    /// <summary>Result of an SDK call.</summary>
    public class PvResult
    {
        public PvResult(int code)
        {
            InternalCode = code;
        }

        public int InternalCode { get; }

        public bool IsOK => InternalCode == 0;

        public string Description => IsOK ? "OK" : "No device";
    }

    /// <summary>Error raised by SDK calls.</summary>
    public class PvException : Exception
    {
        public PvException(string message) : base(message)
        {
        }

        internal static PvException NoDevice()
        {
            return new PvException("PvDotNet stand-in: no camera is available.");
        }
    }

    /// <summary>Finds devices; the stand-in finds none.</summary>
    public class PvSystem
    {
        public uint DeviceCount { get; private set; }

        public void Find()
        {
            // Finds nothing and leaves DeviceCount at 0, unlike the SDK, which counts the cameras
            // it finds; GetDeviceInfo throws for every index.
            DeviceCount = 0;
        }

        public PvDeviceInfo GetDeviceInfo(uint index)
        {
            throw PvException.NoDevice();
        }
    }

    /// <summary>Information about a found device.</summary>
    public class PvDeviceInfo
    {
        public bool IsConfigurationValid => false;

        public string SerialNumber => string.Empty;
    }

    /// <summary>The GenICam parameters of a device.</summary>
    public class PvGenParameterArray
    {
        public double GetFloatValue(string name)
        {
            throw PvException.NoDevice();
        }

        public void SetFloatValue(string name, double value)
        {
            throw PvException.NoDevice();
        }

        public void SetIntegerValue(string name, long value)
        {
            throw PvException.NoDevice();
        }

        public void ExecuteCommand(string name)
        {
            throw PvException.NoDevice();
        }
    }

    /// <summary>A connected device.</summary>
    public class PvDevice
    {
        public static PvDevice CreateAndConnect(PvDeviceInfo info)
        {
            throw PvException.NoDevice();
        }

        public PvGenParameterArray Parameters { get; } = new PvGenParameterArray();

        public bool IsConnected => false;

        public uint PayloadSize => 0;

        public void Disconnect()
        {
        }

        public void StreamEnable()
        {
            throw PvException.NoDevice();
        }

        public void StreamDisable()
        {
        }
    }

    /// <summary>A GigE Vision device.</summary>
    public class PvDeviceGEV : PvDevice
    {
        public void NegotiatePacketSize()
        {
            throw PvException.NoDevice();
        }

        public void SetStreamDestination(string address, ushort port)
        {
            throw PvException.NoDevice();
        }
    }

    /// <summary>An image stream from a device.</summary>
    public class PvStream : IDisposable
    {
        public static PvStream CreateAndOpen(PvDeviceInfo info)
        {
            throw PvException.NoDevice();
        }

        public bool IsOpen => false;

        public uint QueuedBufferMaximum => 0;

        public PvResult RetrieveBuffer(ref PvBuffer buffer, ref PvResult operationResult, uint timeout)
        {
            // Fails with a non-OK result and leaves buffer and operationResult untouched, unlike
            // the SDK, which hands back a filled buffer; QueueBuffer fails alike.
            return new PvResult(21);
        }

        public PvResult QueueBuffer(PvBuffer buffer)
        {
            return new PvResult(21);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A GigE Vision stream.</summary>
    public class PvStreamGEV : PvStream
    {
        public string LocalIPAddress => string.Empty;

        public ushort LocalPort => 0;
    }

    /// <summary>An acquisition buffer.</summary>
    public class PvBuffer
    {
        public PvImage Image { get; } = new PvImage();

        public PvResult Alloc(uint size)
        {
            // Reports OK but allocates nothing, unlike the SDK, which reserves the buffer's
            // memory.
            return new PvResult(0);
        }
    }

    /// <summary>The image held by a buffer.</summary>
    public class PvImage
    {
        public uint Width => 0;

        public uint Height => 0;

        public void CopyToBitmap(Bitmap bitmap)
        {
        }
    }
}
