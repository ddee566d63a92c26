using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DataNumber DTOs (DataNumberDTO_V1).
    /// </summary>
    public interface IDataNumberDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
