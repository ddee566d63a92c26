using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned ManualAverageMethod DTOs (ManualAverageMethodDTO_V1).
    /// </summary>
    public interface IManualAverageMethodDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
