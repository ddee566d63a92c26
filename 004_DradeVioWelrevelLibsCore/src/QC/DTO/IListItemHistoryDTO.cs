using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned ListItemHistory DTOs.
    /// </summary>
    public interface IListItemHistoryDTO : IWelrevelSerializable
    {
    }
}
