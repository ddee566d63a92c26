using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned JudgeListItem DTOs (JudgeListItemDTO_V1, JudgeListItemDTO_V2).
    /// </summary>
    public interface IJudgeListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
