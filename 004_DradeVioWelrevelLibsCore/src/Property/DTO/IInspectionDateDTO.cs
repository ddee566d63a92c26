using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned InspectionDate DTOs (InspectionDateDTO_V1).
    /// </summary>
    public interface IInspectionDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
