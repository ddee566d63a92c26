using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned OpacityBacking DTOs (OpacityBackingDTO_V1).
    /// </summary>
    public interface IOpacityBackingDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
