using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned IlluminationArea DTOs (IlluminationAreaDTO_V1).
    /// </summary>
    public interface IIlluminationAreaDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
