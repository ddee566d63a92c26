using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SemanticVersion DTOs (SemanticVersionDTO_V1).
    /// </summary>
    public interface ISemanticVersionDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
