using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned NumericalSearchEvaluationItem DTOs (NumericalSearchEvaluationItemDTO_V1).
    /// </summary>
    public interface INumericalSearchEvaluationItemDTO : IWelrevelSerializable, ISearchEvaluationItemDTO
    {
    }
}
