using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned GanzGriesserCoefficient DTOs (GanzGriesserCoefficientDTO_V1).
    /// </summary>
    public interface IGanzGriesserCoefficientDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
