using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned NodeSelectionInfo DTOs.
    /// </summary>
    public interface INodeSelectionInfoDTO : IWelrevelSerializable
    {
    }
}
