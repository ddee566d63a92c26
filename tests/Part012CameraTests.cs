using DradeVio.Welrevel.Libs.Camera;
using Xunit;

namespace CMSA.Tests
{
    public class Part012CameraTests
    {
        [Fact]
        public void CameraDetectionWithNoCameraFallsBackToTheNoDeviceAdaptor()
        {
            AbstractCameraSdk.SetCurrentSdk();

            Assert.False(AbstractCameraSdk.ExistsDevices());
            var sdk = AbstractCameraSdk.GetCurrentSdk();
            Assert.IsType<CameraSdkAdaptorNoDevice>(sdk);
            Assert.Equal(CameraSdkResult.ERROR, sdk.Open());
            Assert.Equal(CameraSdkResult.ERROR, sdk.IsConnect(out var isConnect));
            Assert.False(isConnect);
        }
    }
}
