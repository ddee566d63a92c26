using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned SignalColorIndexRule DTOs (SignalColorIndexRuleDTO_V1).
    /// </summary>
    public interface ISignalColorIndexRuleDTO : IWelrevelSerializable
    {
    }
}
