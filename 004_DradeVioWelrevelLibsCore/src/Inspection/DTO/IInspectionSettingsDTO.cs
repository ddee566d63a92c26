using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Inspection.DTO
{
    /// <summary>
    /// Common interface of the versioned InspectionSettings DTOs.
    /// </summary>
    public interface IInspectionSettingsDTO : IWelrevelSerializable
    {
    }
}
