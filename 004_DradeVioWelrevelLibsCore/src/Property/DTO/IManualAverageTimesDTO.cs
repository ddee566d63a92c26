using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned ManualAverageTimes DTOs (ManualAverageTimesDTO_V1).
    /// </summary>
    public interface IManualAverageTimesDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
