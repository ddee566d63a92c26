using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UserName DTOs (UserNameDTO_V1).
    /// </summary>
    public interface IUserNameDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
