using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UvCut DTOs (UvCutDTO_V1).
    /// </summary>
    public interface IUvCutDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
