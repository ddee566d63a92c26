using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UvLightIntensity DTOs (UvLightIntensityDTO_V1).
    /// </summary>
    public interface IUvLightIntensityDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
