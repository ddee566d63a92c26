using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned JudgementSettings DTOs (JudgementSettingsDTO_V1, JudgementSettingsDTO_V2, JudgementSettingsDTO_V3, JudgementSettingsDTO_V4).
    /// </summary>
    public interface IJudgementSettingsDTO : IWelrevelSerializable
    {
    }
}
