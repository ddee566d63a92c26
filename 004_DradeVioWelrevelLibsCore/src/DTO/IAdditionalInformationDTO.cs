using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned AdditionalInformation DTOs (AdditionalInformationDTO_V2).
    /// </summary>
    public interface IAdditionalInformationDTO : IWelrevelSerializable
    {
    }
}
