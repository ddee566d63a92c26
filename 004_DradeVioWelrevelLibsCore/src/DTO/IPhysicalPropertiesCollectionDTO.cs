using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned PhysicalPropertiesCollection DTOs (PhysicalPropertiesCollectionDTO_V1).
    /// </summary>
    public interface IPhysicalPropertiesCollectionDTO : IWelrevelSerializable
    {
    }
}
