using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SearchRangeItem DTOs (SearchRangeItemDTO_V1, SearchRangeItemDTO_V2).
    /// </summary>
    public interface ISearchRangeItemDTO : IWelrevelSerializable
    {
    }
}
