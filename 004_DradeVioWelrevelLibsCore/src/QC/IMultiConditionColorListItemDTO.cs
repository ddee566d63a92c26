using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned MultiConditionColorListItem DTOs (MultiConditionColorListItemDTO_V1, MultiConditionColorListItemDTO_V2).
    /// </summary>
    public interface IMultiConditionColorListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
