using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned NullProperty DTOs (NullPropertyDTO_V1).
    /// </summary>
    public interface INullPropertyDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
