using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned ListItem DTOs.
    /// </summary>
    public interface IListItemDTO : IWelrevelSerializable
    {
    }
}
