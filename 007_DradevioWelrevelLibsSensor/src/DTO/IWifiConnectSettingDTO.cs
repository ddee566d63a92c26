using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    /// <summary>
    /// WifiConnectSettingのDTOインタフェース
    /// </summary>
    public interface IWifiConnectSettingDTO : IWelrevelSerializable
    {
    }
}
