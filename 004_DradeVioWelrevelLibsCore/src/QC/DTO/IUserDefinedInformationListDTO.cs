using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinedInformationList DTOs (UserDefinedInformationListDTO_V1).
    /// </summary>
    public interface IUserDefinedInformationListDTO : IWelrevelSerializable
    {
    }
}
