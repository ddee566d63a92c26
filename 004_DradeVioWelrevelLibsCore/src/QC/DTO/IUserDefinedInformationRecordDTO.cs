using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefinedInformationRecord DTOs (UserDefinedInformationRecordDTO_V1, UserDefinedInformationRecordDTO_V2).
    /// </summary>
    public interface IUserDefinedInformationRecordDTO : IWelrevelSerializable
    {
    }
}
