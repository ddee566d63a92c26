using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MasterTarget DTOs (MasterTargetDTO_V1).
    /// </summary>
    public interface IMasterTargetDTO : IWelrevelSerializable, ISampleDTO, ITargetDTO
    {
    }
}
