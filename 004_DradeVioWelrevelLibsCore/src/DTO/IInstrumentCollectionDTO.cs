using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned InstrumentCollection DTOs (InstrumentCollectionDTO_V1).
    /// </summary>
    public interface IInstrumentCollectionDTO : IWelrevelSerializable
    {
    }
}
