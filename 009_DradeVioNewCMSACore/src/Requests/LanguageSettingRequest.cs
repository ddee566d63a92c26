/*
 * Carries a replaceable language setting. IsCompleted is not set in the constructor, so it starts
 * at the default false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class LanguageSettingRequest : IWelrevelRequest
    {
        public LanguageSettingRequest(LanguageSettingEnum languageSetting)
        {
            LanguageSetting = languageSetting;
        }

        public LanguageSettingEnum LanguageSetting { get; set; }
        public bool IsCompleted { get; set; }

    }
}
