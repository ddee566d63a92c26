using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Inspection.DTO
{
    /// <summary>
    /// Common interface of the versioned InspectionResult DTOs (InspectionResultDTO_V1).
    /// </summary>
    public interface IInspectionResultDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
