// Stand-in for the Sentech StCam SDK's native calls (SensorTechnology.StCam): no camera is found, every call fails.
using System;
using System.Text;

namespace SensorTechnology
{
    /// <summary>The StCam calls; no camera is attached.</summary>
    public static class StCam
    {
        /// <summary>Preview frame callback of the StCam SDK.</summary>
        public delegate void fStCamPreviewBitmapCallbackFunc(
            IntPtr pbyteBitmap,
            UInt32 dwBufferSize,
            UInt32 dwWidth,
            UInt32 dwHeight,
            UInt32 dwFrameNo,
            UInt32 dwPreviewPixelFormat,
            IntPtr lpContext,
            IntPtr lpReserved);

        /// <summary>NOT_FOUND_CAMERA</summary>
        private const UInt32 ERROR_NOT_FOUND_CAMERA = 0xE0000001;

        public static IntPtr Open(UInt32 dwInstance) => IntPtr.Zero;

        public static void Close(IntPtr hCamera)
        {
        }

        /// <summary>
        /// CameraCount always returns 0 in this stub, so the program finds no camera; the SDK's
        /// call counts the cameras it actually detects.
        /// </summary>
        public static UInt32 CameraCount() => 0;

        public static UInt32 GetLastError(IntPtr hCamera) => ERROR_NOT_FOUND_CAMERA;

        public static bool ReadCameraUserID(IntPtr hCamera, out UInt32 pdwCameraID, StringBuilder pszCameraName, UInt32 dwBufferSize)
        {
            pdwCameraID = 0;
            return false;
        }

        public static bool StartTransfer(IntPtr hCamera) => false;

        public static bool StopTransfer(IntPtr hCamera) => false;

        public static bool GetDigitalGain(IntPtr hCamera, out UInt16 pwValue)
        {
            pwValue = 0;
            return false;
        }

        public static bool SetDigitalGain(IntPtr hCamera, UInt16 wValue) => false;

        public static bool GetImageSize(IntPtr hCamera, out UInt32 pdwReserved, out UInt16 pwScanMode, out UInt32 pdwOffsetX, out UInt32 pdwOffsetY, out UInt32 pdwWidth, out UInt32 pdwHeight)
        {
            pdwReserved = 0;
            pwScanMode = 0;
            pdwOffsetX = 0;
            pdwOffsetY = 0;
            pdwWidth = 0;
            pdwHeight = 0;
            return false;
        }

        public static bool SetImageSize(IntPtr hCamera, UInt32 dwReserved, UInt16 wScanMode, UInt32 dwOffsetX, UInt32 dwOffsetY, UInt32 dwWidth, UInt32 dwHeight) => false;

        public static bool GetPreviewDataSize(IntPtr hCamera, out UInt32 pdwPreviewBufferSize, out UInt32 pdwWidth, out UInt32 pdwHeight, out UInt32 pdwPreviewPixelFormat)
        {
            pdwPreviewBufferSize = 0;
            pdwWidth = 0;
            pdwHeight = 0;
            pdwPreviewPixelFormat = 0;
            return false;
        }

        public static bool GetPreviewPixelFormat(IntPtr hCamera, out UInt32 pdwPreviewPixelFormat)
        {
            pdwPreviewPixelFormat = 0;
            return false;
        }

        public static bool TakePreviewSnapShot(IntPtr hCamera, IntPtr pbyteBuffer, UInt32 dwBufferSize, out UInt32 pdwNumberOfByteTrans, UInt32[] pdwFrameNo, UInt32 dwMilliseconds)
        {
            pdwNumberOfByteTrans = 0;
            return false;
        }

        public static bool GetExposureClockFromTime(IntPtr hCamera, Single fExpTime, out UInt32 pdwExposureClock)
        {
            pdwExposureClock = 0;
            return false;
        }

        public static bool SetExposureClock(IntPtr hCamera, UInt32 dwExposureClock) => false;

        public static bool SetWhiteBalanceMode(IntPtr hCamera, Byte byteWBMode) => false;

        public static bool AddPreviewBitmapCallback(IntPtr hCamera, fStCamPreviewBitmapCallbackFunc func, IntPtr pvContext, out UInt32 pdwCallbackIdentifier)
        {
            pdwCallbackIdentifier = 0;
            return false;
        }

        public static bool RemoveAllPreviewBitmapCallback(IntPtr hCamera) => false;
    }
}
