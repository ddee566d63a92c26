using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Common interface of the versioned SignalColorParameter DTOs (SignalColorParameterDTO_V1, SignalColorParameterDTO_V2).
    /// </summary>
    public interface ISignalColorParameterDTO : IWelrevelSerializable
    {
    }
}
