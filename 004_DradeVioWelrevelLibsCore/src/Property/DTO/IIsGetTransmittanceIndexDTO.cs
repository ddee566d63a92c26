using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned IsGetTransmittanceIndex DTOs (IsGetTransmittanceIndexDTO_V1).
    /// </summary>
    public interface IIsGetTransmittanceIndexDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
