using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredDataStatus DTOs (MeasuredDataStatusDTO_V1).
    /// </summary>
    public interface IMeasuredDataStatusDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
