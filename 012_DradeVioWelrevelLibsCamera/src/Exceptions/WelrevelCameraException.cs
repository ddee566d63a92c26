/*
 * Defines the camera exception types, each carrying only a message and all deriving from
 * WelrevelCameraException, which in turn derives from WelrevelRuntimeException. Callers can catch
 * the base type for any camera failure or a subclass for a specific kind of failure.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Camera.Exceptions
{
    /// <summary>
    /// The adaptor's GetLastException builds this base type from the library's last error code.
    /// </summary>
    public class WelrevelCameraException : WelrevelRuntimeException
    {
        public WelrevelCameraException(string message) : base(message)
        {
        }
    }

    public class DeviceNotFoundCameraException : WelrevelCameraException
    {
        public DeviceNotFoundCameraException(string message) : base(message)
        {
        }
    }

    public class OpenFailedCameraException : WelrevelCameraException
    {
        public OpenFailedCameraException(string message) : base(message)
        {
        }
    }

    public class CloseFailedCameraException : WelrevelCameraException
    {
        public CloseFailedCameraException(string message) : base(message)
        {
        }
    }

    public class ImageTransferFailedCameraException : WelrevelCameraException
    {
        public ImageTransferFailedCameraException(string message) : base(message)
        {
        }
    }

    public class InvalidOperationCameraException : WelrevelCameraException
    {
        public InvalidOperationCameraException(string message) : base(message)
        {
        }
    }

    public class InvalidParameterCameraException : WelrevelCameraException
    {
        public InvalidParameterCameraException(string message) : base(message)
        {
        }
    }
}
