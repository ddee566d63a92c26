using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned NodeGroupingCondition DTOs.
    /// </summary>
    public interface INodeGroupingConditionDTO : IWelrevelSerializable
    {
    }
}
