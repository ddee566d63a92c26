using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned Property DTOs.
    /// </summary>
    public interface IPropertyDTO : IWelrevelSerializable
    {
    }
}
