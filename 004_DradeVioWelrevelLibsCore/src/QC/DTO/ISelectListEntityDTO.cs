using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SelectListEntity DTOs (SelectListEntityDTO_V1).
    /// </summary>
    public interface ISelectListEntityDTO : IWelrevelSerializable
    {
    }
}
