using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DefaultToleranceCollection DTOs (DefaultToleranceCollectionDTO_V1).
    /// </summary>
    public interface IDefaultToleranceCollectionDTO : IWelrevelSerializable
    {
    }
}
