using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ListWindowSetting DTOs (ListWindowSettingDTO_V1, ListWindowSettingDTO_V2, ListWindowSettingDTO_V3).
    /// </summary>
    public interface IListWindowSettingDTO : IWelrevelSerializable
    {
    }
}
