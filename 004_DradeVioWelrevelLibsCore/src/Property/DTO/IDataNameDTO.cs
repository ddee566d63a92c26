using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DataName DTOs (DataNameDTO_V1).
    /// </summary>
    public interface IDataNameDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
