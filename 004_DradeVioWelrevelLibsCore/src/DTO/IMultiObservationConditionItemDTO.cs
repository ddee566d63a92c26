using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MultiObservationConditionItem DTOs (MultiObservationConditionItemDTO_V1).
    /// </summary>
    public interface IMultiObservationConditionItemDTO : IWelrevelSerializable
    {
    }
}
