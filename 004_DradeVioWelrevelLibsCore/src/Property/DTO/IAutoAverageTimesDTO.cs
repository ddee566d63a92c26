using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned AutoAverageTimes DTOs (AutoAverageTimesDTO_V1).
    /// </summary>
    public interface IAutoAverageTimesDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
