using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned CalcColorParameterCollection DTOs (CalcColorParameterCollectionDTO_V1).
    /// </summary>
    public interface ICalcColorParameterCollectionDTO : IWelrevelSerializable
    {
    }
}
