using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DataTree DTOs (DataTreeDTO_V1, DataTreeDTO_V2, DataTreeDTO_V3).
    /// </summary>
    public interface IDataTreeDTO : IWelrevelSerializable
    {
    }
}
