/*
 * Sets the WPF application's UI language at startup. The startup handler reads a language code
 * from the CMSAAppSetting.conf JSON settings file by converting the deserialized DTO into an
 * AppSetting and taking its LanguageSetting; "en-US" is used when the file is absent. That code
 * then picks the XAML resource dictionaries merged into the application resources, and it is
 * handed to a WelrevelTranslator registered with TheGlobalization.Default, so XAML strings and
 * translated module text follow one language.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.utils;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows;

namespace CMSALicenseTransferTool
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Startup does nothing but choose and load the language.
            SetLanguage();
        }

        private void SetLanguage()
        {
            // One code drives both the resource dictionaries and the translator selection, so both
            // always agree.
            var langCode = GetLanguageCode();
            SetResourceDictionary(langCode);

            // resource.xaml追加　（ユーザー作成メッセージ）
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Resource/";
            // For example, langCode "en-US" gives <BaseDirectory>Resource/en-US.Resource.xaml;
            // setting Source below loads the dictionary immediately.
            string filePath = dir + langCode + ".Resource.xaml";

            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri(filePath, UriKind.Absolute);
            Application.Current.Resources.MergedDictionaries.Add(dict);

            // assemble翻訳用モジュールにも当該言語コードを設定する
            var welrevelTranslator = new WelrevelTranslator();
            welrevelTranslator.Select(langCode);
            TheGlobalization.Default.SetTranaslator(welrevelTranslator);
        }

        private static string GetLanguageCode(string folderPath = "")
        {
            string filePath = string.Empty;
            // With the default empty folderPath, the file is located through CMSAFilePathConfig; a
            // non-empty folder is instead combined with the fixed file name.
            if (string.IsNullOrEmpty(folderPath))
            {
                filePath = CMSAFilePathConfig.GetCMSASystemFilePath("CMSAAppSetting.conf");
            }
            else
            {
                filePath = Path.Combine(folderPath, "CMSAAppSetting.conf");
            }

            // A missing settings file is not an error, and the app starts in English.
            if (!File.Exists(filePath))
            {
                // 存在しない場合はデフォルト値を返す
                return "en-US";
            }

            // A read IOException falls back to "en-US", but a JSON error stops startup with
            // WelrevelRuntimeException, and the NotSupportedException from FromDTO is not caught
            // here.
            try
            {
                string json = new WelrevelDataFileReader().Read(filePath, false, false);

                // 設定値を取得して返す
                var dto = new CMSAJsonSerializer<IAppSettingDTO>().Deserialize(json);
                var appSetting = FromDTO(dto);

                LanguageSettingEnum languageSetting = appSetting.LanguageSetting;
                // Enum names use underscores where culture codes use hyphens, so a member en_US
                // prints "en_US" and becomes "en-US", which must match the resource file names.
                return languageSetting.ToString().Replace("_", "-");
            }
            catch (JsonSerializationException ex)
            {
                TheLogger.Error(ex.StackTrace);
                throw new WelrevelRuntimeException("Failed to load AppSetting");
            }
            catch (IOException ex)
            {
                TheLogger.Error(ex.StackTrace);
                return "en-US";
            }
        }
        public static AppSetting FromDTO(IAppSettingDTO dto)
        {
            // Version selects the DTO layout. Only 1 is handled and any other value throws
            // NotSupportedException; the cast throws InvalidCastException if a version-1 object is
            // not an AppSettingDTO_V1.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1((AppSettingDTO_V1)dto);

                default: throw new NotSupportedException();
            }
        }
        private static AppSetting FromDTO_V1(IAppSettingDTO dto)
        {
            switch (dto)
            {
                // Each nested part is converted by its own FromDTO before AppSetting is built.
                // GetLanguageCode reads only LanguageSetting, but the whole conversion must
                // succeed for it to get a value.
                case AppSettingDTO_V1 appSettingDTO_v1:
                    var observationConditionItem =
                        ObservationConditionItem.FromDTO(appSettingDTO_v1.ObservationConditionAppHistory);
                    var skinListItemCollection =
                        SkinListItemCollection.FromDTO(appSettingDTO_v1.ActiveListItemCollectionAppHistory);
                    var instrumentMeasurementParameters =
                        InstrumentMeasurementParameters.FromDTO(appSettingDTO_v1.InstrumentConditionSettingCondition);
                    var graphSettingParameters = GraphSettingParameters.FromDTO(appSettingDTO_v1.GraphSetting); 
                    var validValuesExtractor = ValidValuesExtractor.FromDTO(appSettingDTO_v1.ValidValuesExtractor);

                    return new AppSetting(skinListItemCollection,
                        observationConditionItem,
                        instrumentMeasurementParameters,
                        graphSettingParameters,
                        validValuesExtractor,
                        appSettingDTO_v1.FolderPath,
                        appSettingDTO_v1.LanguageSetting
                        );

                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Merges the product-wide CMSA dictionary first and the user-message dictionary second. In
        /// WPF, later merged dictionaries win key lookups, so user entries override product entries
        /// that have the same key.
        /// </summary>
        private void SetResourceDictionary(string languageCode)
        {
            // リソース辞書作成
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Resource/";
            string filePath = dir + languageCode + ".CMSA.Resource.xaml";
            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri(filePath, UriKind.Absolute);
            Application.Current.Resources.MergedDictionaries.Add(dict);

            //ユーザー
            string userDir = AppDomain.CurrentDomain.BaseDirectory + "Resource/";
            string userFilePath = userDir + languageCode + ".Resource.xaml";
            ResourceDictionary userDict = new ResourceDictionary();
            userDict.Source = new Uri(userFilePath, UriKind.Absolute);
            Application.Current.Resources.MergedDictionaries.Add(userDict);
        }
    }
}
