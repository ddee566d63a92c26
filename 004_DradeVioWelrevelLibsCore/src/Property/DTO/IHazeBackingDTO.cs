using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned HazeBacking DTOs (HazeBackingDTO_V1).
    /// </summary>
    public interface IHazeBackingDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
