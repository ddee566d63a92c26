using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned WhiteCalibratedDate DTOs (WhiteCalibratedDateDTO_V1).
    /// </summary>
    public interface IWhiteCalibratedDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
