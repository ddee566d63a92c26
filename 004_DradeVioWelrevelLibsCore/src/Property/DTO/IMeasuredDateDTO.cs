using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredDate DTOs (MeasuredDateDTO_V1).
    /// </summary>
    public interface IMeasuredDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
