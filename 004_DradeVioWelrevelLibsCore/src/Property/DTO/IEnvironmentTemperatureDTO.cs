using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned EnvironmentTemperature DTOs (EnvironmentTemperatureDTO_V1).
    /// </summary>
    public interface IEnvironmentTemperatureDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
