using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserIlluminantDocumentData DTOs (UserIlluminantDocumentDataDTO_V1, UserIlluminantDocumentDataDTO_V2).
    /// </summary>
    public interface IUserIlluminantDocumentDataDTO : IWelrevelSerializable
    {
    }
}
