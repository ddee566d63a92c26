using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorWavelengthTo DTOs (SensorWavelengthToDTO_V1).
    /// </summary>
    public interface ISensorWavelengthToDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
