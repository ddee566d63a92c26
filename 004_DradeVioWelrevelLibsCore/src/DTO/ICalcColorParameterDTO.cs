using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned CalcColorParameter DTOs (CalcColorParameterDTO_V1).
    /// </summary>
    public interface ICalcColorParameterDTO : IWelrevelSerializable
    {
    }
}
