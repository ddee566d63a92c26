using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorSerial DTOs (SensorSerialDTO_V1).
    /// </summary>
    public interface ISensorSerialDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
