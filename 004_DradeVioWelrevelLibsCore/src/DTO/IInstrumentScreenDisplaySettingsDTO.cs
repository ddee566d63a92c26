using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned InstrumentScreenDisplaySettings DTOs (InstrumentScreenDisplaySettingsDTO_V1).
    /// </summary>
    public interface IInstrumentScreenDisplaySettingsDTO : IWelrevelSerializable
    {
    }
}
