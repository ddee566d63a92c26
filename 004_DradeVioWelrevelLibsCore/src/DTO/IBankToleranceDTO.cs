using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned BankTolerance DTOs (BankToleranceDTO_V1).
    /// </summary>
    public interface IBankToleranceDTO : IWelrevelSerializable
    {
    }
}
