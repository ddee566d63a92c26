/*
 * Carries only a language setting, fixed at construction, with no result flag.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class VersionInfoRequest : IWelrevelRequest
    {
        public VersionInfoRequest(LanguageSettingEnum languageSetting)
        {
            LanguageSetting = languageSetting;
        }

        public LanguageSettingEnum LanguageSetting { get; }

    }
}
