using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DataTagCollection DTOs (DataTagCollectionDTO_V1).
    /// </summary>
    public interface IDataTagCollectionDTO : IWelrevelSerializable
    {
    }
}
