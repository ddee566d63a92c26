using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinedInfomation DTOs.
    /// </summary>
    public interface IUserDefinedInfomationDTO : IWelrevelSerializable
    {
    }
}
