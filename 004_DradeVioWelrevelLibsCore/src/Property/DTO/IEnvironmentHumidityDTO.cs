using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned EnvironmentHumidity DTOs (EnvironmentHumidityDTO_V1).
    /// </summary>
    public interface IEnvironmentHumidityDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
