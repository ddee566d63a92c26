using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinedInformations DTOs (UserDefinedInformationsDTO_V1).
    /// </summary>
    public interface IUserDefinedInformationsDTO : IWelrevelSerializable
    {
    }
}
