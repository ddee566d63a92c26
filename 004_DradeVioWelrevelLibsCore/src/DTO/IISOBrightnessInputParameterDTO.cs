using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ISOBrightnessInputParameter DTOs (ISOBrightnessInputParameterDTO_V1).
    /// </summary>
    public interface IISOBrightnessInputParameterDTO : IWelrevelSerializable, IUvInputParameterDTO
    {
    }
}
