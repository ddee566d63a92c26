using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DataTag DTOs (DataTagDTO_V1).
    /// </summary>
    public interface IDataTagDTO : IWelrevelSerializable
    {
    }
}
