using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserIlluminantCollection DTOs (UserIlluminantCollectionDTO_V1).
    /// </summary>
    public interface IUserIlluminantCollectionDTO : IWelrevelSerializable
    {
    }
}
