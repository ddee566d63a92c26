using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SearchEvaluationItem DTOs.
    /// </summary>
    public interface ISearchEvaluationItemDTO : IWelrevelSerializable
    {
    }
}
