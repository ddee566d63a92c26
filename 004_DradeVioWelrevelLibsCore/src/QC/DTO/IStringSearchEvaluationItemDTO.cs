using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned StringSearchEvaluationItem DTOs (StringSearchEvaluationItemDTO_V1).
    /// </summary>
    public interface IStringSearchEvaluationItemDTO : IWelrevelSerializable, ISearchEvaluationItemDTO
    {
    }
}
