using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Target DTOs (TargetDTO_V1, TargetDTO_V2).
    /// </summary>
    public interface ITargetDTO : IWelrevelSerializable, ISampleDTO
    {
    }
}
