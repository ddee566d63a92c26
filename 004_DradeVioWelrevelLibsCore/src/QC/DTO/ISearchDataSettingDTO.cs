using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SearchDataSetting DTOs (SearchDataSettingDTO_V1, SearchDataSettingDTO_V2, SearchDataSettingDTO_V3).
    /// </summary>
    public interface ISearchDataSettingDTO : IWelrevelSerializable
    {
    }
}
