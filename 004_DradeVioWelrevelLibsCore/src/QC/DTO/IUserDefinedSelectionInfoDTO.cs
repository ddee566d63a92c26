using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinedSelectionInfo DTOs.
    /// </summary>
    public interface IUserDefinedSelectionInfoDTO : IWelrevelSerializable, IUserDefinedInfomationDTO
    {
    }
}
