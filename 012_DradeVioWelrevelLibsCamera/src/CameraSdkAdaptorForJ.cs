/*
 * Drives one JAI camera through the PvDotNet API behind the ICameraSdk interface. Open connects to
 * the device, writes the fixed frame size and frame rate from CameraSettings, opens a stream and
 * queues up to 16 buffers. StartTransfer then runs a task that pulls frames through
 * GetBitmapFromStream and raises PreviewBitmapEventHander until its token is cancelled, while
 * GetSnapshot pauses that loop, grabs one full-height square frame and resumes it. SetScale stores
 * a centred crop that GetBitmapFromStream applies to every frame. Failures go to _exceptionList,
 * read back by GetLastException, and Close stops transfer, waits for the task and releases stream
 * and device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Camera.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Helper;
using PvDotNet;
using BmpLib = System.Drawing.Bitmap;

namespace DradeVio.Welrevel.Libs.Camera
{
    /// <summary>
    /// SDKアダプタ
    /// JAI用
    /// </summary>
    public class CameraSdkAdaptorForJ : ICameraSdk
    {
        /// <summary>
        /// デバイス情報
        /// </summary>
        private readonly PvDeviceInfo _deviceInfo = null;

        /// <summary>
        /// デバイス
        /// </summary>
        private PvDevice _device = null;

        /// <summary>
        /// ストリーム
        /// </summary>
        private PvStream _stream = null;

        /// <summary>
        /// cancel_token
        /// </summary>
        private CancellationTokenSource _cts = null;

        /// <summary>
        /// プレビュータスク
        /// </summary>
        private Task _previewTask = null;

        /// <summary>
        /// モードパラメータ
        /// </summary>
        private CameraSettings _settings = null;

        /// <summary>
        /// 画像横幅サイズ
        /// </summary>
        private uint _imageWidth;

        /// <summary>
        /// 画像高さサイズ
        /// </summary>
        private uint _imageHeight;

        /// <summary>
        /// 画像横端オフセット
        /// </summary>
        private uint _offsetX;

        /// <summary>
        /// 画像縦端オフセット
        /// </summary>
        private uint _offsetY;

        /// <summary>
        /// プレビュー撮影中かどうか
        /// </summary>
        private bool _isRunningTransfer = false;

        /// <summary>
        /// SdkException管理
        /// </summary>
        private IList<WelrevelCameraException> _exceptionList;

        /// <summary>
        /// constractor
        /// </summary>
        internal CameraSdkAdaptorForJ() : this(null)
        {
            // デバイスを取得
            PvSystem pvSystem = new PvSystem();
            // The parameterless form, used by SetCurrentSdkForTest, chains to the info constructor
            // with null to get the list and settings, then binds to the first device discovered;
            // with none found, _deviceInfo stays null and Open returns NONE.
            pvSystem.Find();

            if (pvSystem.DeviceCount > 0)
            {
                // 見つかった 0 番のデバイス
                _deviceInfo = pvSystem.GetDeviceInfo(0);
            }
        }

        /// <summary>
        /// constractor
        /// </summary>
        /// <param name="deviceInfo">デバイス情報</param>
        internal CameraSdkAdaptorForJ(PvDeviceInfo deviceInfo)
        {
            // Both constructors pass through here, so the exception list and settings exist before
            // any other method runs.
            _exceptionList = new List<WelrevelCameraException>();
            _settings = new CameraSettings();
            _deviceInfo = deviceInfo;
        }

        /// <summary>
        /// プレビュー取得用イベント
        /// </summary>
        public event EventHandler<object> PreviewBitmapEventHander;

        /// <summary>
        /// 設定パラメータを取得する
        /// </summary>
        public CameraSdkAdaptorForJ.CameraSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        /// <summary>
        /// SDK開始
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult Open()
        {
            // Clearing first means GetLastException reports only failures from this session.
            _exceptionList.Clear();
            CameraSdkResult ret = CameraSdkResult.NONE;

            // Without device info nothing is connected and NONE is returned rather than ERROR.
            if (_deviceInfo is null)
            {
                return ret;
            }

            // Order matters: the frame size is written to the connected device before the stream
            // is opened and PayloadSize is read, so the queued buffers are sized for the 2560x2048
            // frame.
            try
            {
                // 接続
                _device = PvDevice.CreateAndConnect(_deviceInfo);

                // 設定を適用する
                LoadSettings();

                // ストリームを開いてバッファを準備する
                AddPreviewBitmapCallBack();

                ret = CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                TheLogger.Error(ex.Message);
                ret = CameraSdkResult.ERROR;
            }

            return ret;
        }

        /// <summary>
        /// SDK終了
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult Close()
        {
            CameraSdkResult ret = CameraSdkResult.NONE;

            try
            {
                // Cancelling the preview loop and stopping acquisition come before the task is
                // awaited, so Wait returns once the loop sees the cancelled token.
                StopTransfer();

                // プレビュータスクの終了を待つ
                try
                {
                    // A cancelled or faulted preview task makes Wait throw AggregateException; it
                    // is swallowed so the stream and device are still released.
                    _previewTask?.Wait();
                }
                catch (AggregateException)
                {
                }

                // ストリーム解放
                _stream?.Dispose();

                //デバイス切断
                _device?.Disconnect();
                ret = CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                TheLogger.Error(ex.Message);
                ret = CameraSdkResult.ERROR;
            }

            // 例外を破棄
            _exceptionList.Clear();

            return ret;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose does exactly what Close does and discards its result.
            Close();
        }

        /// <summary>
        /// 明るさ取得
        /// 取得できない場合下限値を返却する
        /// </summary>
        /// <param name="brightness">明るさ</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult GetBrightness(out int brightness)
        {
            // デバイス接続チェック
            AssertAvailableDevice();

            brightness = 0;
            CameraSdkResult ret = CameraSdkResult.NONE;
            int tmpBrightness = GetMinimumBrightness();
            try
            {
                // 内部ではフレームレート
                double frameRate = _device.Parameters.GetFloatValue("AcquisitionFrameRate");
                // The cast truncates: a frame rate of 15.9 is reported as brightness 15.
                tmpBrightness = (int)frameRate;
                ret = CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                TheLogger.Error(ex.Message);
                ret = CameraSdkResult.ERROR;
                InvalidParameterCameraException exception = new InvalidParameterCameraException(ex.Message);
                AddException(exception);
                // The failure is recorded for GetLastException and also thrown to the caller.
                throw exception;
            }

            brightness = tmpBrightness;

            return ret;
        }

        /// <summary>
        /// 明るさ設定
        /// </summary>
        /// <param name="brightness">明るさ</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult SetBrightness(int brightness)
        {
            // デバイス接続チェック
            AssertAvailableDevice();
            CameraSdkResult ret = CameraSdkResult.NONE;

            // 内部ではフレームレート
            float frameRate = brightness;

            try
            {
                // The integer is written as a float frame rate, so brightness 30 sets 30.0; a
                // PvException from the write is recorded and rethrown as
                // InvalidParameterCameraException.
                _device.Parameters.SetFloatValue("AcquisitionFrameRate", frameRate);
                ret = CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                TheLogger.Error(ex.Message);
                ret = CameraSdkResult.ERROR;
                InvalidParameterCameraException exception = new InvalidParameterCameraException(ex.Message);
                AddException(exception);
                throw exception;
            }

            return ret;
        }

        /// <summary>
        /// 最大明るさを返す
        /// </summary>
        /// <returns>最大明るさ</returns>
        public int GetMaximumBrightness()
        {
            // 上限は暫定値
            // 測り方が不明だったので 20230621
            double value = 16049;
            // Both brightness bounds are fixed values, not read from the device.
            return (int)value;
        }

        /// <summary>
        /// 最小明るさを返す
        /// </summary>
        /// <returns>最小明るさ</returns>
        public int GetMinimumBrightness()
        {
            // 下限は暫定値
            // 測り方が不明だったので 20230621
            double value = 10;
            return (int)value;
        }

        /// <summary>
        /// プレビュー画像横幅
        /// </summary>
        /// <returns>横幅</returns>
        public int GetPreviewWidth()
        {
            // Preview size comes from CameraSettings, the square side min(2560, 2048) = 2048, not
            // from the current crop.
            return (int)Settings.PreviewWidth;
        }

        /// <summary>
        /// プレビュー画像高さ
        /// </summary>
        /// <returns>高さ</returns>
        public int GetPreviewHeight()
        {
            return (int)Settings.PreviewHeight;
        }

        /// <summary>
        /// 画像スケール取得
        /// </summary>
        /// <param name="scale">スケール</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult GetScale(out double scale)
        {
            CameraSdkResult ret = CameraSdkResult.NONE;
            scale = 1;

            try
            {
                uint paramHeight = _imageHeight;

                // Scale is the full sensor height over the crop height: 2048 / 1024 gives 2.0, and
                // right after Open, with _imageHeight at 2048, it is 1.0. Before Open _imageHeight
                // is 0 and the double division yields positive infinity instead of throwing.
                scale = (double)_settings.OriginalHeight / paramHeight;

                ret = CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                TheLogger.Error(ex.Message);
                ret = CameraSdkResult.ERROR;
                InvalidParameterCameraException exception = new InvalidParameterCameraException(ex.Message);
                AddException(exception);
                throw exception;
            }

            return ret;
        }

        /// <summary>
        /// 映像スケール補正
        /// </summary>
        /// <param name="scale">スケール</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult SetScale(double scale)
        {
            CameraSdkResult ret = CameraSdkResult.NONE;

            try
            {
                // The crop is square, both sides taken from the height: scale 2 gives 1024x1024,
                // leaving 1536 by 1024, so offsets 768 and 512 centre it; scale 1 gives 2048x2048
                // with offsets 256 and 0.
                _imageWidth = (uint)(_settings.OriginalHeight / scale);
                _imageHeight = (uint)(_settings.OriginalHeight / scale);

                uint remainWidth = _settings.OriginalWidth - _imageWidth;
                uint remainHeight = _settings.OriginalHeight - _imageHeight;

                _offsetX = remainWidth / 2;
                _offsetY = remainHeight / 2;
                ret = CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                TheLogger.Error(ex.Message);
                ret = CameraSdkResult.ERROR;
                InvalidParameterCameraException exception = new InvalidParameterCameraException(ex.Message);
                AddException(exception);
                throw exception;
            }

            return ret;
        }

        /// <summary>
        /// スナップショットを取得する
        /// </summary>
        /// <param name="image">取得した画像</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult GetSnapshot(out object image)
        {
            CameraSdkResult ret = CameraSdkResult.NONE;
            image = null;
            try
            {
                // 画像転送中は停止する
                bool isRunningTransfer = _isRunningTransfer;
                // The transfer state is captured before StopTransfer clears _isRunningTransfer, so
                // the preview can be restarted afterwards.
                if (isRunningTransfer)
                {
                    StopTransfer();
                }

                //本取得用に取得開始する
                StartAcquisition();

                // 設定を変更して開始する
                GetScale(out double currentScale);
                // The caller's scale is saved and put back after the grab; in between, scale 1
                // crops the full-height 2048x2048 square from X offset 256.
                SetScale(1);
                // Up to 10 reads of at most 100 ms each wait for a frame, about the second that the
                // StCam adaptor's snapshot waits; a camera that delivers none gives ERROR below.
                for (int retry = 0; image is null && retry < 10; retry++)
                {
                    image = GetBitmapFromStream();
                }
                SetScale(currentScale);

                // 取得を止める
                StopAcquisition();

                // 画像転送中だったら続きから
                if (isRunningTransfer)
                {
                    // StartTransfer finds _cts cancelled by the StopTransfer above and launches a
                    // new preview task.
                    StartTransfer();
                }

                ret = image is null ? CameraSdkResult.ERROR : CameraSdkResult.SUCCESS;
            }
            catch (PvException ex)
            {
                ret = CameraSdkResult.ERROR;
                // Here a PvException is recorded and reported as ERROR instead of being thrown as
                // in the brightness and scale methods.
                AddException(new InvalidOperationCameraException(ex.Message));
            }

            return ret;
        }

        /// <summary>
        /// カメラ接続状況確認
        /// </summary>
        /// <param name="isConnect">接続状況</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult IsConnect(out bool isConnect)
        {
            // A connected device is confirmed by a fresh discovery in which a device with the same
            // serial number appears; the method returns SUCCESS either way and reports absence
            // through isConnect and the exception list.
            isConnect = _device.IsConnected;
            if (isConnect)
            {
                // もういちど検索をし、デバイスが見つかるか/一致するかでIsConnectを変更する
                isConnect = false;
                // デバイスを取得
                PvSystem pvSystem = new PvSystem();
                pvSystem.Find();

                if (pvSystem.DeviceCount == 0)
                {
                    // An empty discovery records DeviceNotFoundCameraException; a non-empty one
                    // without the serial records nothing and only leaves isConnect false.
                    AddException(new DeviceNotFoundCameraException("Camera is not connected."));
                }

                for (int i = 0; i < pvSystem.DeviceCount; i++)
                {
                    if (pvSystem.GetDeviceInfo((uint)i).SerialNumber == _deviceInfo.SerialNumber)
                    {
                        isConnect = true;
                        break;
                    }
                }
            }
            else
            {
                AddException(new WelrevelCameraException("Camera is not connect."));
            }

            return CameraSdkResult.SUCCESS;
        }

        /// <summary>
        /// プレビュー画像取得開始
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult StartTransfer()
        {
            // Throws OpenFailedCameraException unless Open has connected the device.
            AssertAvailableDevice();

            // A live, uncancelled source means a preview loop is already running, so a second call
            // returns NONE instead of starting another.
            if (_cts != null && !_cts.IsCancellationRequested)
            {
                return CameraSdkResult.NONE;
            }

            _cts = new CancellationTokenSource();
            CancellationToken token = _cts.Token;
            // The loop watches the token of the _cts it was started with, so a later
            // StartTransfer that replaces _cts does not keep an older loop running.
            Task previewTask = new Task(() =>
            {
                // bitmapを取得してイベントを実行する
                while (!token.IsCancellationRequested)
                {
                    var bmp = GetBitmapFromStream();
                    if (bmp != null)
                    {
                        // The event is raised on the task's thread once per retrieved frame, with
                        // a new Bitmap typed as object that this loop does not dispose.
                        PreviewBitmapEventHander?.Invoke(this, bmp);
                    }
                }
            }, _cts.Token);

            _previewTask = previewTask;
            // The task starts before acquisition; until frames arrive, each pass waits up to the
            // 100 ms retrieve timeout and gets null.
            previewTask.Start();
            StartAcquisition();

            return CameraSdkResult.SUCCESS;
        }

        /// <summary>
        /// プレビュー画像取得停止
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult StopTransfer()
        {
            try
            {
                // Cancelling first stops the loop at its next token check; with _cts and _device
                // null both calls are skipped, so Close can run this before Open.
                _cts?.Cancel();

                StopAcquisition();
            }
            catch (PvException ex)
            {
                InvalidParameterCameraException exception = new InvalidParameterCameraException(ex.Message);
                AddException(exception);
            }

            // SUCCESS is returned even when stopping failed; such a failure shows only through
            // GetLastException.
            return CameraSdkResult.SUCCESS;
        }

        /// <summary>
        /// ラストExceptionを返す
        /// </summary>
        /// <returns>ラストException</returns>
        public WelrevelCameraException GetLastException()
        {
            if (_exceptionList.Count() <= 0)
            {
                return null;
            }
            // Returns the newest entry; entries stay until Open or Close clears the list.
            return _exceptionList[_exceptionList.Count - 1];
        }

        #region private
        /// <summary>
        /// 取得開始
        /// </summary>
        private void StartAcquisition()
        {
            // GetSnapshot reads this flag to decide whether the preview must be restarted after
            // its grab.
            _isRunningTransfer = true;
            // Streaming is enabled before AcquisitionStart, and StopAcquisition undoes the two in
            // reverse order.
            _device.StreamEnable();
            _device.Parameters.ExecuteCommand("AcquisitionStart");
        }

        /// <summary>
        /// 取得停止
        /// </summary>
        private void StopAcquisition()
        {
            _device?.Parameters.ExecuteCommand("AcquisitionStop");
            _device?.StreamDisable();
            _isRunningTransfer = false;
        }

        /// <summary>
        /// 画像データを取得する
        /// </summary>
        private BmpLib GetBitmapFromStream()
        {
            BmpLib bmp = null;

            try
            {
                PvBuffer pvBuffer = null;
                PvResult opResult = new PvResult(0);

                // タイムアウト時間は適当
                PvResult result = _stream.RetrieveBuffer(ref pvBuffer, ref opResult, 100);

                // result covers the retrieve call itself and opResult the acquisition into the
                // returned buffer; a buffer with a failed opResult yields no bitmap but is still
                // requeued.
                if (result.IsOK)
                {
                    if (opResult.IsOK)
                    {
                        var pvImage = pvBuffer.Image;
                        // The frame is copied into a new 24-bit RGB bitmap of the frame's own
                        // size, 2560x2048 after LoadSettings.
                        var pixelFormat = PixelFormat.Format24bppRgb;
                        bmp = new BmpLib(
                                (int)pvImage.Width,
                                (int)pvImage.Height,
                                pixelFormat);
                        pvImage.CopyToBitmap(bmp);

                        // A non-zero X offset alone triggers cropping; after Open both offsets are
                        // 0 and the whole frame is returned, while scale 1 and above give an X
                        // offset of at least 256.
                        if (_offsetX > 0)
                        {
                            Rectangle rect = new Rectangle(
                                (int)_offsetX,
                                (int)_offsetY,
                                (int)_imageWidth,
                                (int)_imageHeight);
                            BmpLib source = bmp;
                            // The crop is a copy, so the full frame is disposed and only the
                            // cropped bitmap is returned.
                            bmp = source.Clone(rect, source.PixelFormat);
                            source.Dispose();
                        }
                    }

                    // Requeueing hands the buffer back for later frames; without it the buffers
                    // queued by AddPreviewBitmapCallBack would be used up.
                    if (_device.IsConnected && _stream.IsOpen)
                    {
                        _stream.QueueBuffer(pvBuffer);
                    }
                }
                else
                {
                    // Only this result code is recorded as an exception; any other failed retrieve
                    // just returns null.
                    if(result.InternalCode == 21)
                    {
                        // 取得タイムアウト
                        AddException(new ImageTransferFailedCameraException(result.Description));
                    }
                }
            }
            catch (PvException ex)
            {
                AddException(new ImageTransferFailedCameraException(ex.Message));
            }

            // Null means no frame this time; the preview loop skips it and GetSnapshot retries.
            return bmp;
        }

        /// <summary>
        /// デバイスの有効性を判定する
        /// </summary>
        private void AssertAvailableDevice()
        {
            // Both a never-opened adaptor and one whose device has lost its connection fail this
            // check.
            if (_device is null || !_device.IsConnected)
            {
                throw new OpenFailedCameraException("SDK is not opened.");
            }
        }

        /// <summary>
        /// 設定を読み込んで適用する
        /// </summary>
        private void LoadSettings()
        {
            // 有効画素数
            _imageWidth = Settings.OriginalWidth;
            _imageHeight = Settings.OriginalHeight;
            // The device gets the full 2560x2048 window at offset zero, matching _imageWidth and
            // _imageHeight, so scale reads 1.0 and no crop applies until SetScale changes it.
            _device.Parameters.SetIntegerValue("Width", Settings.OriginalWidth);
            _device.Parameters.SetIntegerValue("Height", Settings.OriginalHeight);
            _device.Parameters.SetIntegerValue("OffsetX", 0);
            _device.Parameters.SetIntegerValue("OffsetY", 0);

            // Starting frame rate, which GetBrightness then reports as 15.
            _device.Parameters.SetFloatValue("AcquisitionFrameRate", 15.0f);
        }

        /// <summary>
        /// ストリームを開いて画像取得バッファをキューイングする
        /// </summary>
        private void AddPreviewBitmapCallBack()
        {
            // オープンストリーム
            _stream = PvStream.CreateAndOpen(_deviceInfo);

            // 動的にネゴ
            if (_device is PvDeviceGEV deviceGEV)
            {
                // For GigE Vision devices the packet size is negotiated and the camera is told to
                // send to the stream's local address and port; other device kinds skip this.
                deviceGEV.NegotiatePacketSize();
                PvStreamGEV streamGEV = _stream as PvStreamGEV;
                deviceGEV.SetStreamDestination(
                    streamGEV.LocalIPAddress,
                    streamGEV.LocalPort);
            }

            // サイズ指定
            uint pSize = _device.PayloadSize;

            // 取得バッファ数指定
            uint BUFFER_COUNT = 16;
            // Uses 16 buffers, or the stream's queue maximum if smaller; a maximum of 8 gives 8
            // buffers.
            uint bCount = (_stream.QueuedBufferMaximum < BUFFER_COUNT
                ? _stream.QueuedBufferMaximum
                : BUFFER_COUNT);

            // 画像取得バッファ作成
            PvBuffer[] pvBuffs = new PvBuffer[bCount];
            for (uint i = 0; i < bCount; i++)
            {
                pvBuffs[i] = new PvBuffer();
                // Each buffer is sized to the device payload, which is read after LoadSettings has
                // set the frame size.
                pvBuffs[i].Alloc(pSize);
            }

            // バッファをキューイング
            for (uint i = 0; i < bCount; i++)
            {
                _stream.QueueBuffer(pvBuffs[i]);
            }
        }

        /// <summary>
        /// WelrevelException管理リストに追加する
        /// </summary>
        /// <param name="e">WelrevelException</param>
        private void AddException(WelrevelCameraException e)
        {
            // The list only grows between Open and Close, which both clear it.
            _exceptionList.Add(e);
        }
        #endregion

        /// <summary>
        /// camera設定項目
        /// </summary>
        public class CameraSettings
        {
            /// <summary>
            /// 露光時間
            /// </summary>
            public float ExposureTime
            {
                get
                {
                    return 0.04f;
                }
            }

            /// <summary>
            /// ゲイン
            /// </summary>
            public float Gain
            {
                get
                {
                    return 1.0f;
                }
            }

            /// <summary>
            /// 画像割合横
            /// </summary>
            public uint OriginalWidth
            {
                get
                {
                    // This sensor size is written to the device as Width and Height by
                    // LoadSettings and is the base of every scale and crop computation.
                    return 2560;
                }
            }

            /// <summary>
            /// 画像割合縦
            /// </summary>
            public uint OriginalHeight
            {
                get
                {
                    return 2048;
                }
            }

            /// <summary>
            /// プレビュー横サイズ
            /// </summary>
            public uint PreviewWidth
            {
                get
                {
                    // Preview is a square of the shorter side, 2048 for 2560x2048, the same square
                    // that SetScale(1) crops.
                    return Math.Min(OriginalWidth, OriginalHeight);
                }
            }

            /// <summary>
            /// プレビュー縦サイズ
            /// </summary>
            public uint PreviewHeight
            {
                get
                {
                    return Math.Min(OriginalWidth, OriginalHeight);
                }
            }
        }
    }
}
