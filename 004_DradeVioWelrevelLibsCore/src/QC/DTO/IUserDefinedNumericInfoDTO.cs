using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinedNumericInfo DTOs.
    /// </summary>
    public interface IUserDefinedNumericInfoDTO : IWelrevelSerializable, IUserDefinedInfomationDTO
    {
    }
}
