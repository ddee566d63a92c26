using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned SignalColorParameterCollection DTOs (SignalColorParameterCollectionDTO_V1).
    /// </summary>
    public interface ISignalColorParameterCollectionDTO : IWelrevelSerializable
    {
    }
}
