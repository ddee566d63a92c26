using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned TargetSampleRelation DTOs (TargetSampleRelationDTO_V1).
    /// </summary>
    public interface ITargetSampleRelationDTO : IWelrevelSerializable
    {
    }
}
