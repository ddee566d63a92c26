/*
 * Wraps the StCam camera library behind ICameraSdk, mapping each library call's bool result to
 * CameraSdkResult through GetCameraSdkResult. Open obtains the handle, applies exposure and white
 * balance through LoadSettings, and registers the preview callback; Close reverses this and clears
 * the handle. Every other call uses that handle, so Open must come first. _isRunningTransfer is
 * the shared flag that lets SetScale and GetSnapshot stop streaming, resize the capture window and
 * restart only if streaming was on before. Preview frames and snapshots are copied into managed
 * arrays and turned into System.Drawing bitmaps by GenerateBitmap.
 */
using DradeVio.Welrevel.Libs.Camera.Exceptions;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using static SensorTechnology.StCam;

namespace DradeVio.Welrevel.Libs.Camera
{
    public class CameraSdkAdaptorForO : ICameraSdk, IDisposable
    {
        /// <summary>
        /// Fixed, read-only values; the preview is a square whose side is the shorter sensor side,
        /// min(1280, 1024) = 1024.
        /// </summary>
        public class CameraSettings
        {
            #region Setting parameters for preview
            public float ExposureTime => 0.04f;
            public byte WhiteBalanceMode => 1; // NONE:0 AWB:1 ONE_SHOT_AWB:2 P_WB ＊ no use PureWhite:3 MANUAL:4
            public UInt16 Gain => 0x40;
            #endregion
            #region Setting parameters for image size
            public UInt32 OriginalWidth => 1280;
            public UInt32 OriginalHeight => 1024;
            public UInt32 PreviewWidth => Math.Min(OriginalWidth, OriginalHeight);
            public UInt32 PreviewHeight => Math.Min(OriginalWidth, OriginalHeight);
            #endregion
        }
        /// <summary>
        /// ST-Camのエラーコード
        /// (http://www.sensor-technology.co.jp/file/stcam_e.htm#error)
        /// </summary>
        public enum ErrorCodeEnum : UInt32
        {
            NOT_FOUND_CAMERA = 0xE0000001,
            ALL_CAMARA_OPENED = 0xE0000002,
            INVALID_CAMERA_HANDLE = 0xE0000003,
            INVALID_FUNCTION_RECEIVING = 0xE0000004,
            USB_COMMAND_TRANSFER = 0xE0000005,
            WINDOW_ALREADY_EXISTS = 0xE0000006,
            WINDOW_DOES_NOT_EXISTS = 0xE0000007,
            INVALID_FUNCTION_RECORDING = 0xE0000008,
            AVI_STREAM = 0xE0000009,
            AVI_NOCOMPRESSOR = 0xE000000A,
            AVI_UNSUPPORTED = 0xE000000B,
            AVI_DISK = 0xE000000C,
            AVI_CANCELED = 0xE000000D,
            AVI_WRITE = 0xE000000E,
            INVALID_FILE_NAME = 0xE000000F,
            FILE_OPEN = 0xE0000010,
            FILE_WRITE = 0xE0000011,
            NOT_SUPPORTED_FUNCTION = 0xE0000021
        }
        private IntPtr _cameraHandler;
        /// <summary>
        /// Tracks whether this instance started streaming; the flag changes only through
        /// StartTransfer and StopTransfer.
        /// </summary>
        private bool _isRunningTransfer = false;
        /// <summary>
        /// Kept in a field so the delegate handed to native code is not garbage-collected while the
        /// library can still call it.
        /// </summary>
        private fStCamPreviewBitmapCallbackFunc callbackFunc;
        private CameraSettings _settings;
        /// <summary>
        /// Raised once per preview frame with a Bitmap as the payload, from the library's callback.
        /// </summary>
        public event EventHandler<object> PreviewBitmapEventHander;
        public CameraSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Used by the test setter; the device arguments are not used by Open either.
        /// </summary>
        internal CameraSdkAdaptorForO() : this(0, string.Empty)
        {
        }

        internal CameraSdkAdaptorForO(
            int deviceId,
            string deviceIdStr)
        {
            // A zero handle means "not open", which Open and Close test before acting.
            this._cameraHandler = IntPtr.Zero;
            this._settings = new CameraSettings();
        }

        public void Dispose()
        {
            // Streaming stops before Close so the handle is not released while a transfer still
            // uses it.
            this.StopTransfer();
            this.Close();
        }
        #region ICameraSdk実装
        public CameraSdkResult Open()
        {
            var rtn = CameraSdkResult.NONE;
            // A second Open on an open instance does nothing and returns NONE.
            if (_cameraHandler == IntPtr.Zero)
            {
                _cameraHandler = SensorTechnology.StCam.Open(0);
                // The returned result comes from LoadSettings, not from opening the device; the
                // callback is registered whatever that result is.
                rtn = LoadSettings();
                this.AddPreviewBitmapCallBack();
            }
            return rtn;
        }
        public CameraSdkResult Close()
        {
            if (_cameraHandler != IntPtr.Zero)
            {
                this.SaveSettings();
                this.RemovePreviewBitmapCallBack();
                SensorTechnology.StCam.Close(this._cameraHandler);
                this._cameraHandler = IntPtr.Zero;
            }
            // Returns SUCCESS in every case, including when nothing was open.
            return CameraSdkResult.SUCCESS;
        }
        public CameraSdkResult StartTransfer()
        {
            var rst = CameraSdkResult.NONE;
            if (!this._isRunningTransfer)
            {
                rst = GetCameraSdkResult(SensorTechnology.StCam.StartTransfer(this._cameraHandler));
                // The flag is set whichever result the call returns, so a repeated call is a no-op
                // that returns NONE.
                this._isRunningTransfer = true;
            }
            return rst;
        }
        public CameraSdkResult StopTransfer()
        {
            var rst = CameraSdkResult.NONE;
            if (this._isRunningTransfer)
            {
                rst = GetCameraSdkResult(SensorTechnology.StCam.StopTransfer(this._cameraHandler));
                this._isRunningTransfer = false;
            }
            return rst;
        }
        public CameraSdkResult GetBrightness(out int brightness)
        {
            var rtn = CameraSdkResult.NONE;
            // If the gain query fails, the caller still receives the minimum brightness, 64.
            brightness = this.GetMinimumBrightness();
            ushort digiHighGain;
            rtn = GetCameraSdkResult(SensorTechnology.StCam.GetDigitalGain(
                                            this._cameraHandler,
                                            out digiHighGain));
            if (rtn != CameraSdkResult.SUCCESS)
            {
                return rtn;
            }
            brightness = digiHighGain;
            return rtn;
        }
        public CameraSdkResult SetBrightness(int brightness)
        {
            var rtn = CameraSdkResult.NONE;
            // Unchecked cast keeps the low 16 bits, so for example 65600 becomes 64.
            var gain = (ushort)brightness;
            rtn = GetCameraSdkResult(SensorTechnology.StCam.SetDigitalGain(
                                            this._cameraHandler,
                                            gain));
            return rtn;
        }
        public CameraSdkResult GetScale(out double scale)
        {
            var rtn = CameraSdkResult.NONE;
            scale = 1.0;
            uint height;
            uint width;
            ushort widthBin;
            uint hstart;
            uint vstart;
            uint vstep;
            //現在の画像サイズを取得
            rtn = GetCameraSdkResult(SensorTechnology.StCam.GetImageSize(
                                                this._cameraHandler,
                                                out width,
                                                out widthBin,
                                                out hstart,
                                                out vstart,
                                                out vstep,
                                                out height));
            if (rtn != CameraSdkResult.SUCCESS)
            {
                return rtn;
            }
            // Scale is the fixed preview side divided by the current capture height, for example
            // 1024 / 819 ≈ 1.25 after SetScale(1.25) and 1.0 at full height.
            scale = (double)this._settings.PreviewHeight / height;  //備忘：表示領域固定です
            return rtn;
        }
        public CameraSdkResult SetScale(double scale)
        {
            //カメラを一度停止(SetImageSizeでは稼働中だと動作しないため)
            var isRunningTransfer = this._isRunningTransfer;
            this.StopTransfer();
            var rtn = CameraSdkResult.NONE;
            try
            {
                // Shrinks the capture window around the sensor centre, for example scale 1.25
                // gives 1024×819, cutting 256 and 205 pixels, so hstart 128 and vstart 102.
                uint newWidth = (uint)((double)this._settings.OriginalWidth / scale);
                uint newHeight = (uint)((double)this._settings.OriginalHeight / scale);
                uint reduceWidth = this._settings.OriginalWidth - newWidth;
                uint reduceHeight = this._settings.OriginalHeight - newHeight;
                //オリジナルの大きさをscaleで除算して画像サイズを小さくする
                uint newHstart = reduceWidth / 2;
                uint newVstart = reduceHeight / 2;
                ////撮影画像サイズ変更
                rtn = GetCameraSdkResult(SensorTechnology.StCam.SetImageSize(
                                                    this._cameraHandler,
                                                    0x0000,
                                                    0x8000,
                                                    newHstart,
                                                    newVstart,
                                                    newWidth,
                                                    newHeight));
                if (rtn != CameraSdkResult.SUCCESS)
                {
                    return rtn;
                }
            }
            finally
            {
                //カメラを再始動
                if (isRunningTransfer)
                {
                    this.StartTransfer();
                }
            }
            return rtn;
        }
        public Int32 GetMinimumBrightness()
        {
            return 0x40; //アナログゲインの最小値を設定
        }
        public Int32 GetMaximumBrightness()
        {
            return 0x1FF; //プレビューなのでアナログゲインの最大値を設定
        }
        public Int32 GetPreviewWidth()
        {
            return (int)Settings.PreviewWidth;
        }
        public Int32 GetPreviewHeight()
        {
            return (int)Settings.PreviewHeight;
        }
        public CameraSdkResult GetSnapshot(out object image)
        {
            var rst = CameraSdkResult.NONE;
            image = null;
            var scale = 0.0;
            var isRunningTransfer = this._isRunningTransfer;
            // Once streaming is stopped here, the nested SetScale calls see the flag as false and
            // do not restart it; only this method's finally block does.
            this.StopTransfer();
            try
            {
                // Remembers the live zoom so it can be restored after capturing at full sensor
                // size.
                rst = this.GetScale(out scale);
                if(rst != CameraSdkResult.SUCCESS)
                {
                    return rst;
                }
                // The snapshot is taken with the whole 1280×1024 window.
                rst = this.SetScale(1.0);
                if(rst != CameraSdkResult.SUCCESS)
                {
                    return rst;
                }
                uint bufferSize;
                uint imgWidth;
                uint imgHeight;
                uint pixelFormat;
                rst = GetCameraSdkResult(SensorTechnology.StCam.GetPreviewDataSize(
                                                        this._cameraHandler,
                                                        out bufferSize,
                                                        out imgWidth,
                                                        out imgHeight,
                                                        out pixelFormat));
                if (rst != CameraSdkResult.SUCCESS)
                {
                    return rst;
                }
                uint previewPixelFormat;
                rst = GetCameraSdkResult(SensorTechnology.StCam.GetPreviewPixelFormat(
                                                        this._cameraHandler,
                                                        out previewPixelFormat));
                if(rst != CameraSdkResult.SUCCESS)
                {
                    return rst;
                }
                // Codes 4 and 8 select 24- and 32-bit RGB; any other code is treated as 8-bit
                // grayscale.
                PixelFormat pixelf = PixelFormat.Format8bppIndexed;
                switch (previewPixelFormat)
                {
                    case 4:
                        pixelf = PixelFormat.Format24bppRgb;
                        break;
                    case 8:
                        pixelf = PixelFormat.Format32bppRgb;
                        break;
                    default:
                        break;
                }
                byte[] pBytePreview = new byte[bufferSize];
                // Pinning keeps the array at a fixed address while native code writes into it; the
                // pin is released right after the call.
                GCHandle pin = GCHandle.Alloc(pBytePreview, GCHandleType.Pinned);
                IntPtr pPostPreview = pin.AddrOfPinnedObject();
                uint[] pFrameNo = new uint[1];
                uint dwActualSize;
                rst = GetCameraSdkResult(SensorTechnology.StCam.TakePreviewSnapShot(
                                                        this._cameraHandler,
                                                        pPostPreview,
                                                        bufferSize,
                                                        out dwActualSize,
                                                        pFrameNo,
                                                        1000));
                // Freed before the result check so the handle is released on failure too.
                pin.Free();
                if (rst != CameraSdkResult.SUCCESS)
                {
                    return rst;
                }
                image = GenerateBitmap(
                                (int)imgWidth,
                                (int)imgHeight,
                                pBytePreview,
                                bufferSize,
                                pixelf);
            }
            finally
            {
                // scale is still 0 only if GetScale never returned, and then there is no zoom to
                // restore.
                if (scale != 0)
                {
                    this.SetScale(scale);
                }
                if (isRunningTransfer)
                {
                    this.StartTransfer();
                }
            }
            return rst;
        }

        public WelrevelCameraException GetLastException()
        {
            // The message is the error code's enum name, or its number if the code is not listed
            // in ErrorCodeEnum.
            return new WelrevelCameraException(this.GetLastErrorFromStCam().ToString());
        }

        #endregion ICameraSdk実装
        private void SaveSettings()
        {
            //Nothing to do.
        }

        private CameraSdkResult LoadSettings()
        {
            CameraSdkResult rtn = CameraSdkResult.NONE;
            UInt32 exposureClock;
            // The exposure time is first converted to the library's clock units, then applied.
            rtn = GetCameraSdkResult(SensorTechnology.StCam.GetExposureClockFromTime(
                                                    this._cameraHandler,
                                                    this._settings.ExposureTime,
                                                    out exposureClock));
            // Each call overwrites rtn, so only the white-balance result is returned.
            rtn = GetCameraSdkResult(SensorTechnology.StCam.SetExposureClock(
                                                    this._cameraHandler,
                                                    exposureClock));
            rtn = GetCameraSdkResult(SensorTechnology.StCam.SetWhiteBalanceMode(
                                                    this._cameraHandler,
                                                    this._settings.WhiteBalanceMode));
            return rtn;
        }

        private CameraSdkResult GetCameraSdkResult(bool result)
        {
            if (result)
            {
                return CameraSdkResult.SUCCESS;
            }
            else
            {
                // Reads the library's last error; the value is not kept here.
                this.GetLastErrorFromStCam();
                return CameraSdkResult.ERROR;
            }
        }
        private ErrorCodeEnum GetLastErrorFromStCam()
        {
            return (ErrorCodeEnum)SensorTechnology.StCam.GetLastError(this._cameraHandler);
        }
        private CameraSdkResult AddPreviewBitmapCallBack()
        {
            callbackFunc = new fStCamPreviewBitmapCallbackFunc(PreviewBitmapCallbackFunc);
            UInt32 CallbackIdentifier;
            // The identifier the library returns is not stored; removal goes through
            // RemoveAllPreviewBitmapCallback instead.
            return GetCameraSdkResult(SensorTechnology.StCam.AddPreviewBitmapCallback(this._cameraHandler, callbackFunc, IntPtr.Zero, out CallbackIdentifier));
        }
        private CameraSdkResult RemovePreviewBitmapCallBack()
        {
            int result = -1;
            SensorTechnology.StCam.RemoveAllPreviewBitmapCallback(_cameraHandler);
            return (CameraSdkResult)result;
        }

        /// <summary>
        /// Runs from the library for each preview frame while the callback is registered.
        /// </summary>
        private void PreviewBitmapCallbackFunc(
            IntPtr pbyteBitmap,
            UInt32 dwBufferSize,
            UInt32 dwWidth,
            UInt32 dwHeight,
            UInt32 dwFrameNo,
            UInt32 dwPreviewPixelFormat,
            IntPtr lpContext,                   //fStCamPreviewBitmapCallbackFuncの4つ目のパラメータ lpUserDataのポインタ
            IntPtr lpReserved
            )
        {
            uint bufferSize;
            uint imgWidth;
            uint imgHeight;
            uint pixelFormat;
            // Asks the library for the current data size, which sets how many bytes are copied
            // from the native buffer.
            var rtn = GetCameraSdkResult(SensorTechnology.StCam.GetPreviewDataSize(
                                                    this._cameraHandler,
                                                    out bufferSize,
                                                    out imgWidth,
                                                    out imgHeight,
                                                    out pixelFormat));
            if (rtn != CameraSdkResult.SUCCESS)
            {
                return;
            }
            PixelFormat pixelf = PixelFormat.Format8bppIndexed;
            switch (dwPreviewPixelFormat)
            {
                case 4:
                    pixelf = PixelFormat.Format24bppRgb;
                    break;
                case 8:
                    pixelf = PixelFormat.Format32bppRgb;
                    break;
                default:
                    break;
            }
            byte[] pBytePreview = new byte[bufferSize];
            // Copies the frame into managed memory so the bitmap does not depend on the native
            // buffer after the callback returns.
            Marshal.Copy(pbyteBitmap, pBytePreview, 0, (int)bufferSize);
            var bitmap = GenerateBitmap(
                            (int)dwWidth,
                            (int)dwHeight,
                            pBytePreview,
                            dwBufferSize,
                            pixelf);
            this.PreviewBitmapEventHander?.Invoke(this, bitmap);
        }
        /// <summary>
        /// Builds a bitmap and copies the raw bytes in one block starting at Scan0, so each source
        /// row must match the bitmap stride and bufferSize must not exceed stride × height.
        /// </summary>
        private Bitmap GenerateBitmap(int width, int height, byte[] pbyteImg, UInt32 bufferSize, PixelFormat pixelFormat)
        {
            Bitmap Source = new Bitmap(width, height, pixelFormat);
            BitmapData BmpData;

            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                // 256Gray Scale
                ColorPalette Palette = Source.Palette;
                for (int i = 0; i <= 255; i++)
                {
                    // Entry i maps to grey level i, so pixel value 0 is black and 255 is white.
                    Palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                Source.Palette = Palette;
            }

            // Locks the full image write-only; UnlockBits must follow before the bitmap is used.
            BmpData = Source.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, pixelFormat);
            IntPtr BmpPt = BmpData.Scan0;
            Marshal.Copy(pbyteImg, 0, BmpPt, (int)bufferSize);
            Source.UnlockBits(BmpData);

            return Source;
        }

        public CameraSdkResult IsConnect(out bool isConnect)
        {
            // Uses the library's camera count, so this can report true even when this instance has
            // not opened a camera.
            isConnect = (0 != CameraCount());
            return CameraSdkResult.SUCCESS;
        }
    }
}
