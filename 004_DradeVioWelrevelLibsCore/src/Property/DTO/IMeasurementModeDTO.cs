using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasurementMode DTOs (MeasurementModeDTO_V1).
    /// </summary>
    public interface IMeasurementModeDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
