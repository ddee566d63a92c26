using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinitionTextInfo DTOs.
    /// </summary>
    public interface IUserDefinitionTextInfoDTO : IWelrevelSerializable, IUserDefinedInfomationDTO
    {
    }
}
