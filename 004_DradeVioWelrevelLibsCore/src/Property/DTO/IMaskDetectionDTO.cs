using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MaskDetection DTOs (MaskDetectionDTO_V1).
    /// </summary>
    public interface IMaskDetectionDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
