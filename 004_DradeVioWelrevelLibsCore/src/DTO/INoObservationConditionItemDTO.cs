using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned NoObservationConditionItem DTOs (NoObservationConditionItemDTO_V1).
    /// </summary>
    public interface INoObservationConditionItemDTO : IWelrevelSerializable, IObservationConditionItemDTO
    {
    }
}
