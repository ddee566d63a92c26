using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MasterDBID DTOs (MasterDBIDDTO_V1).
    /// </summary>
    public interface IMasterDBIDDTO : IWelrevelSerializable
    {
    }
}
