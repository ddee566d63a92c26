using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned FreeEllipsoidParameter DTOs.
    /// </summary>
    public interface IFreeEllipsoidParameterDTO : IWelrevelSerializable
    {
    }
}
