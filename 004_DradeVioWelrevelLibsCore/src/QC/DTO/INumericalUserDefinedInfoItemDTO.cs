using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned NumericalUserDefinedInfoItem DTOs (NumericalUserDefinedInfoItemDTO_V1).
    /// </summary>
    public interface INumericalUserDefinedInfoItemDTO : IWelrevelSerializable, ISearchUserDefinedInfoItemDTO
    {
    }
}
