using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SampleImage DTOs (SampleImageDTO_V1).
    /// </summary>
    public interface ISampleImageDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
