using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SearchUserDefinedInfoItem DTOs.
    /// </summary>
    public interface ISearchUserDefinedInfoItemDTO : IWelrevelSerializable
    {
    }
}
