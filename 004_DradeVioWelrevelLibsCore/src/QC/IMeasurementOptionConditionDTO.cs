using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned MeasurementOptionCondition DTOs (MeasurementOptionConditionDTO_V1, MeasurementOptionConditionDTO_V2, MeasurementOptionConditionDTO_V3, MeasurementOptionConditionDTO_V4).
    /// </summary>
    public interface IMeasurementOptionConditionDTO : IWelrevelSerializable
    {
    }
}
