using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserEquationCollection DTOs (UserEquationCollectionDTO_V1).
    /// </summary>
    public interface IUserEquationCollectionDTO : IWelrevelSerializable
    {
    }
}
