using System.Threading;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Waiting for the instrument's trigger through the CMMISDK adaptor.
    /// </summary>
    internal static class CmmisdkAdaptorTriggerExtension
    {
        /// <summary>
        /// Polls the instrument every 250 ms until it holds trigger data. Cancelling the token
        /// source ends the wait with an OperationCanceledException.
        /// </summary>
        internal static CmmisdkAdaptor.ResultCodeEnum EnableTriggerMeasure(this CmmisdkAdaptor sdk, ref CancellationTokenSource cts)
        {
            while (true)
            {
                cts.Token.ThrowIfCancellationRequested();
                var ret = sdk.IsTriggerData(out _CMMISDK_OnOff isTriggerData);
                if (isTriggerData == _CMMISDK_OnOff.ON)
                {
                    return ret;
                }
                cts.Token.WaitHandle.WaitOne(250);
            }
        }
    }
}
