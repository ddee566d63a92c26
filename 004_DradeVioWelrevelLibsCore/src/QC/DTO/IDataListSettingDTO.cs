using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned DataListSetting DTOs.
    /// </summary>
    public interface IDataListSettingDTO : IWelrevelSerializable
    {
    }
}
