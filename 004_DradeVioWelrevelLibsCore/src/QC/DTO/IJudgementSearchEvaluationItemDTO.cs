using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned JudgementSearchEvaluationItem DTOs (JudgementSearchEvaluationItemDTO_V1).
    /// </summary>
    public interface IJudgementSearchEvaluationItemDTO : IWelrevelSerializable, ISearchEvaluationItemDTO
    {
    }
}
