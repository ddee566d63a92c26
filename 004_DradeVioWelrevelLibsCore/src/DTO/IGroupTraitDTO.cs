using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned GroupTrait DTOs (GroupTraitDTO_V1).
    /// </summary>
    public interface IGroupTraitDTO : IWelrevelSerializable
    {
    }
}
