using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ListItemContent DTOs (ListItemContentDTO_V1).
    /// </summary>
    public interface IListItemContentDTO : IWelrevelSerializable
    {
    }
}
