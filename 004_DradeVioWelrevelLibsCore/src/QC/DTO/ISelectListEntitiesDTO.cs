using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SelectListEntities DTOs (SelectListEntitiesDTO_V1).
    /// </summary>
    public interface ISelectListEntitiesDTO : IWelrevelSerializable
    {
    }
}
