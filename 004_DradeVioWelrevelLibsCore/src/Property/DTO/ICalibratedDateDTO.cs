using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned CalibratedDate DTOs (CalibratedDateDTO_V1).
    /// </summary>
    public interface ICalibratedDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
