using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SpecularComponent DTOs (SpecularComponentDTO_V1).
    /// </summary>
    public interface ISpecularComponentDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
