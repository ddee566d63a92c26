/*
 * Defines a result code and a disposable camera interface for opening, querying, adjusting and
 * streaming a camera; most operations return the result code and pass data through out parameters,
 * while a stored exception is read separately through GetLastException.
 */
using DradeVio.Welrevel.Libs.Camera.Exceptions;
using System;

namespace DradeVio.Welrevel.Libs.Camera
{
    public enum CameraSdkResult
    {
        /// <summary>
        /// Setting NONE to -1 makes the implicit numbering give SUCCESS 0 and ERROR 1.
        /// </summary>
        NONE = -1,
        SUCCESS,
        ERROR
    }

    public interface ICameraSdk : IDisposable
    {
        CameraSdkResult IsConnect(out bool isConnect);

        CameraSdkResult Open();

        CameraSdkResult Close();

        CameraSdkResult GetSnapshot(out object image);

        CameraSdkResult SetBrightness(int brightness);

        CameraSdkResult GetBrightness(out int brightness);

        CameraSdkResult SetScale(double scale);

        CameraSdkResult GetScale(out double scale);

        CameraSdkResult StartTransfer();

        CameraSdkResult StopTransfer();

        int GetMinimumBrightness();

        int GetMaximumBrightness();

        int GetPreviewWidth();

        int GetPreviewHeight();

        WelrevelCameraException GetLastException();

        event EventHandler<object> PreviewBitmapEventHander;
    }
}
