using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    /// <summary>
    /// InstrumentCommunicationSettingのDTOインタフェース
    /// </summary>
    public interface IInstrumentCommunicationSettingDTO : IWelrevelSerializable
    {
    }
}
