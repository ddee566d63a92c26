using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorSpace DTOs (ColorSpaceDTO_V1).
    /// </summary>
    public interface IColorSpaceDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
