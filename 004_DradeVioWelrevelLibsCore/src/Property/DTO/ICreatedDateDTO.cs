using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned CreatedDate DTOs (CreatedDateDTO_V1).
    /// </summary>
    public interface ICreatedDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
