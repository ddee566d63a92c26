namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// These answers reflect the device as it is now, for example whether a camera is attached, so
    /// they can differ from one call to the next.
    /// </summary>
    public interface ISensorCapabilityOnDeviceCondition
    {
        /// <summary>
        /// カメラデバイスの存在を確認します
        /// </summary>
        bool ExistsCameraDevice();

        /// <summary>
        /// Jobを書き込むことが可能かどうか
        /// </summary>
        bool CanWriteJob();

        /// <summary>
        /// 器機の光源を制御する事が可能か
        /// </summary>
        bool CanTurnOnLed();
    }
}
