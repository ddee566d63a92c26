using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    /// <summary>
    /// InstrumentCommunicationSettingCollectionのDTOインタフェース
    /// </summary>
    public interface IInstrumentCommunicationSettingCollectionDTO : IWelrevelSerializable
    {
    }
}
