using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned InstrumentScreenDisplayColorRule DTOs (InstrumentScreenDisplayColorRuleDTO_V1).
    /// </summary>
    public interface IInstrumentScreenDisplayColorRuleDTO : IWelrevelSerializable
    {
    }
}
