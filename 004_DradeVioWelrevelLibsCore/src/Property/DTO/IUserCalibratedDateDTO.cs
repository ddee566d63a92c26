using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UserCalibratedDate DTOs (UserCalibratedDateDTO_V1).
    /// </summary>
    public interface IUserCalibratedDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
