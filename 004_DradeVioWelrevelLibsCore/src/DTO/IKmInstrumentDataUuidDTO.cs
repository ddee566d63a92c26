using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned KmInstrumentDataUuid DTOs (KmInstrumentDataUuidDTO_V1).
    /// </summary>
    public interface IKmInstrumentDataUuidDTO : IWelrevelSerializable
    {
    }
}
