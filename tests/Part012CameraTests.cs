/*
 * Checks the camera layer with no camera attached. Detection falls back to the no-device adaptor.
 * That adaptor reports ERROR from open, the connect query, transfer and snapshot, yet still hands
 * out a preview and a snapshot image.
 */
using DradeVio.Welrevel.Libs.Camera;
using Xunit;

namespace CMSA.Tests
{
    public class Part012CameraTests
    {
        [Fact]
        public void CameraDetectionWithNoCameraFallsBackToTheNoDeviceAdaptor()
        {
            // Detection runs first, and the adaptor it chose is read back below.
            AbstractCameraSdk.SetCurrentSdk();

            Assert.False(AbstractCameraSdk.ExistsDevices());
            var sdk = AbstractCameraSdk.GetCurrentSdk();
            Assert.IsType<CameraSdkAdaptorNoDevice>(sdk);
            Assert.Equal(CameraSdkResult.ERROR, sdk.Open());
            Assert.Equal(CameraSdkResult.ERROR, sdk.IsConnect(out var isConnect));
            Assert.False(isConnect);
        }

        [Fact]
        public void NoDeviceAdaptorGivesDummyImagesForPreviewAndSnapshot()
        {
            var sdk = new CameraSdkAdaptorNoDevice();
            object preview = null;
            sdk.PreviewBitmapEventHander += (s, b) => preview = b;

            Assert.Equal(CameraSdkResult.ERROR, sdk.StartTransfer());
            Assert.NotNull(preview);
            Assert.Equal(CameraSdkResult.ERROR, sdk.GetSnapshot(out var image));
            Assert.NotNull(image);
        }
    }
}
