using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SampleMeasurementCondition DTOs.
    /// </summary>
    public interface ISampleMeasurementConditionDTO : IWelrevelSerializable
    {
    }
}
