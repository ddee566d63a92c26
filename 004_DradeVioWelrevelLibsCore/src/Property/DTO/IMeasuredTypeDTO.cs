using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredType DTOs (MeasuredTypeDTO_V1).
    /// </summary>
    public interface IMeasuredTypeDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
