using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned CreateUserID DTOs (CreateUserIDDTO_V1).
    /// </summary>
    public interface ICreateUserIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
