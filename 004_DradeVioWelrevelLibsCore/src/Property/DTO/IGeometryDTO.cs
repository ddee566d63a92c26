using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned Geometry DTOs (GeometryDTO_V1).
    /// </summary>
    public interface IGeometryDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
