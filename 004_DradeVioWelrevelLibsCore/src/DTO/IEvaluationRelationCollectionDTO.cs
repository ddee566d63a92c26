using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned EvaluationRelationCollection DTOs (EvaluationRelationCollectionDTO_V1).
    /// </summary>
    public interface IEvaluationRelationCollectionDTO : IWelrevelSerializable
    {
    }
}
