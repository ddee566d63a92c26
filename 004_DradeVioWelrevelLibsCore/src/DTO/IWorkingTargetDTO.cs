using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned WorkingTarget DTOs (WorkingTargetDTO_V1).
    /// </summary>
    public interface IWorkingTargetDTO : IWelrevelSerializable, ISampleDTO, ITargetDTO
    {
    }
}
