using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ObservationConditionItem DTOs (ObservationConditionItemDTO_V1).
    /// </summary>
    public interface IObservationConditionItemDTO : IWelrevelSerializable
    {
    }
}
