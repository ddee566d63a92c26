using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorimetricCollection DTOs (ColorimetricCollectionDTO_V1).
    /// </summary>
    public interface IColorimetricCollectionDTO : IWelrevelSerializable
    {
    }
}
