using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned StringUserDefinedInfoItem DTOs (StringUserDefinedInfoItemDTO_V1).
    /// </summary>
    public interface IStringUserDefinedInfoItemDTO : IWelrevelSerializable, ISearchUserDefinedInfoItemDTO
    {
    }
}
