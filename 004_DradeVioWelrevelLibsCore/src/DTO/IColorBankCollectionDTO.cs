using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorBankCollection DTOs (ColorBankCollectionDTO_V1).
    /// </summary>
    public interface IColorBankCollectionDTO : IWelrevelSerializable
    {
    }
}
