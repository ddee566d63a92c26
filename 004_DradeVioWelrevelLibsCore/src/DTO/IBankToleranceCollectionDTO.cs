using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned BankToleranceCollection DTOs (BankToleranceCollectionDTO_V1).
    /// </summary>
    public interface IBankToleranceCollectionDTO : IWelrevelSerializable
    {
    }
}
