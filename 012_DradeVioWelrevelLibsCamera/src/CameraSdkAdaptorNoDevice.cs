using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Camera.Exceptions;

namespace DradeVio.Welrevel.Libs.Camera
{
    /// <summary>
    /// SDKアダプタ
    /// デバイスなし用
    /// </summary>
    public class CameraSdkAdaptorNoDevice : ICameraSdk
    {
        /// <summary>
        /// カメラ画像取得イベント
        /// </summary>
        public event EventHandler<object> PreviewBitmapEventHander;

        /// <summary>
        /// SDK終了
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult Close()
        {
            // Every operation on this adaptor reports ERROR, so callers can treat the no-device
            // case like a failed camera without null checks.
            return CameraSdkResult.ERROR;
        }

        #region IDisposable実装

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Disposing has no effect beyond Close, because this adaptor holds no resources.
            Close();
        }
        #endregion

        /// <summary>
        /// 明るさ取得
        /// </summary>
        /// <param name="brightness">明るさ</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult GetBrightness(out int brightness)
        {
            // Out values are always set to zero, so a caller that ignores the ERROR result still
            // reads a defined value.
            brightness = 0;
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// プレビュー画像横幅
        /// </summary>
        /// <returns>横幅</returns>
        public int GetPreviewWidth()
        {
            // Zero width and height here report that no camera preview is available.
            return 0;
        }

        /// <summary>
        /// プレビュー画像高さ
        /// </summary>
        /// <returns>高さ</returns>
        public int GetPreviewHeight()
        {
            return 0;
        }

        /// <summary>
        /// 最小明るさを返す
        /// </summary>
        /// <returns>最小明るさ</returns>
        public int GetMinimumBrightness()
        {
            return 0;
        }

        /// <summary>
        /// 最大明るさを返す
        /// </summary>
        /// <returns>最大明るさ</returns>
        public int GetMaximumBrightness()
        {
            return 0;
        }

        /// <summary>
        /// 画像スケール取得
        /// </summary>
        /// <param name="scale">スケール</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult GetScale(out double scale)
        {
            scale = 0;
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// カメラ接続状況確認
        /// </summary>
        /// <param name="isConnect">接続状況</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult IsConnect(out bool isConnect)
        {
            isConnect = false;
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// SDK開始
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult Open()
        {
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// 明るさ設定
        /// </summary>
        /// <param name="brightness">明るさ</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult SetBrightness(int brightness)
        {
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// 映像スケール補正
        /// </summary>
        /// <param name="scale">スケール</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult SetScale(double scale)
        {
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// プレビュー画像取得開始
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult StartTransfer()
        {

            // Subscribers get exactly one empty bitmap and no more frames, so a preview can clear
            // itself even though ERROR is returned.
            PreviewBitmapEventHander?.Invoke(this, new Bitmap(1, 1));

            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// プレビュー画像取得停止
        /// </summary>
        /// <returns>実行結果</returns>
        public CameraSdkResult StopTransfer()
        {
            return CameraSdkResult.ERROR;
        }

        /// <summary>
        /// ラストExceptionを返す
        /// </summary>
        /// <returns>ラストException</returns>
        public WelrevelCameraException GetLastException()
        {
            return null;
        }

        /// <summary>
        /// スナップショットを取得する
        /// </summary>
        /// <param name="image">取得した画像</param>
        /// <returns>実行結果</returns>
        public CameraSdkResult GetSnapshot(out object image)
        {
            // A 1x1 bitmap is returned and not null, so the snapshot display has an image object
            // to work with.
            image = new Bitmap(1, 1); // プレビュー表示用にダミーイメージ作成
            return CameraSdkResult.ERROR;
        }
    }
}
