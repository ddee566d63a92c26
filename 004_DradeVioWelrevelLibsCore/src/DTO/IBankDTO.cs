using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Bank DTOs.
    /// </summary>
    public interface IBankDTO : IWelrevelSerializable
    {
    }
}
