using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorBank DTOs (ColorBankDTO_V1).
    /// </summary>
    public interface IColorBankDTO : IWelrevelSerializable, IBankDTO, IMeasuredDataComponentDTO
    {
    }
}
