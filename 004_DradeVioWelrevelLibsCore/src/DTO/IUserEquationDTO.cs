using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UserEquation DTOs (UserEquationDTO_V1).
    /// </summary>
    public interface IUserEquationDTO : IWelrevelSerializable
    {
    }
}
