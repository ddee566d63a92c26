using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned GlossCalibratedDate DTOs (GlossCalibratedDateDTO_V1).
    /// </summary>
    public interface IGlossCalibratedDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
