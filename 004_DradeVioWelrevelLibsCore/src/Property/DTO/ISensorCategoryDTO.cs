using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorCategory DTOs (SensorCategoryDTO_V1).
    /// </summary>
    public interface ISensorCategoryDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
