using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned InstrumentItem DTOs (InstrumentItemDTO_V1).
    /// </summary>
    public interface IInstrumentItemDTO : IWelrevelSerializable
    {
    }
}
