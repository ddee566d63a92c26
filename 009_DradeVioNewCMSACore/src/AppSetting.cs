/*
 * Holds the application-wide settings and stores them as JSON in a file named CMSAAppSetting.conf.
 * The settings are the skin list, observation condition, instrument parameters, graph settings,
 * valid-value extractor, folder path and language. SaveAs turns each part into a DTO with its own
 * ToDTO, serializes the result and writes it. Load reads the file into a versioned DTO and
 * rebuilds each part with its own FromDTO. The parameterless constructor builds defaults, and some
 * of them depend on an optional initial-language file. On load, a missing or unreadable file gives
 * defaults, while a JSON error is logged and rethrown as WelrevelRuntimeException.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.utils;
using Newtonsoft.Json;
using Prism.Mvvm;
using System;
using System.IO;
using System.Text;

namespace DradeVio.NewCMSA.Core
{
    public class AppSetting : BindableBase
    {
        /// <summary>
        /// The file name is fixed. SaveAs and Load combine it with either the system settings
        /// folder or a directory the caller gives, so both must use the same directory for a saved
        /// file to be found again.
        /// </summary>
        private const string AppSettingFileName = "CMSAAppSetting.conf";
        private ObservationConditionItem _observationConditionItem;
        private SkinListItemCollection _listItemCollection;
        private InstrumentMeasurementParameters _instrumentMeasurementParameters;
        private GraphSettingParameters _graphSettingParameters;
        private ValidValuesExtractor _validValuesExtractor;

        /// <summary>
        /// Default settings are an empty skin list, the default observation condition with the Deg2
        /// observer, and instrument parameters for the MAV area. They also include the default
        /// graph setting, a new extractor, the CMSA document folder and the language from the
        /// initial-language file.
        /// </summary>
        public AppSetting() : this(new SkinListItemCollection(),
                                   GetDefaultObservationCondition(),
                                   new InstrumentMeasurementParameters(SkinMeasurementAreaEnum.MAV, false, new OutlierCalculator()),
                                   GetDefaultGraphSetting(),
                                   new ValidValuesExtractor(),
                                   CMSAFilePathConfig.GetCMSADocumentFolderPath(),
                                   GetInitialLanguageSetting())
        { }

        /// <summary>
        /// Takes every part as given, with no null checks. ToDTO later calls ToDTO on each of the
        /// five object parts, so none of them may be null when the settings are saved.
        /// </summary>
        public AppSetting(SkinListItemCollection listItemCollection,
                          ObservationConditionItem obsCon,
                          InstrumentMeasurementParameters condition,
                          GraphSettingParameters graphSetting,
                          ValidValuesExtractor validValuesExtractor,
                          string folderPath,
                          LanguageSettingEnum languageSetting)
        {
            ObservationConditionAppHistory = obsCon;
            ListItemCollectionAppHistory = listItemCollection;
            InstrumentMeasurementParametersAppHistory = condition;
            GraphSettingParametersAppHistory = graphSetting;
            FolderPath = folderPath;
            ValidValuesExtractor = validValuesExtractor;
            LanguageSetting = languageSetting;
        }

        public ObservationConditionItem ObservationConditionAppHistory
        {
            get => _observationConditionItem;
            set => SetProperty(ref _observationConditionItem, value);
        }
        public SkinListItemCollection ListItemCollectionAppHistory
        {
            get => _listItemCollection;
            set => SetProperty(ref _listItemCollection, value);
        }
        public InstrumentMeasurementParameters InstrumentMeasurementParametersAppHistory
        {
            get => _instrumentMeasurementParameters;
            set => SetProperty(ref _instrumentMeasurementParameters, value);
        }
        public GraphSettingParameters GraphSettingParametersAppHistory
        {
            get => _graphSettingParameters;
            set => SetProperty(ref _graphSettingParameters, value);
        }
        public ValidValuesExtractor ValidValuesExtractor
        {
            get => _validValuesExtractor;
            set => SetProperty(ref _validValuesExtractor, value);
        }
        /// <summary>
        /// LanguageSetting and FolderPath are plain auto-properties, so unlike the five properties
        /// above they raise no PropertyChanged when they change.
        /// </summary>
        public LanguageSettingEnum LanguageSetting { get; set; }
        public string FolderPath { get; set; }
        /// <summary>
        /// Sets the folder and then writes the whole setting at once. SaveAs gets no directory
        /// here, so the file goes to the system settings path, and an I/O failure is only logged.
        /// </summary>
        public void UpdateFolderPath(string newFolderPath)
        {
            FolderPath = newFolderPath;
            SaveAs();//更新してファイルに保存する
        }
        /// <summary>
        /// Serializes the current state through ToDTO and CMSAJsonSerializer and writes it with
        /// WelrevelDataFileWriter. JSON serialization and writer errors are logged and rethrown as
        /// WelrevelRuntimeException. An IOException is logged with its stack trace and not
        /// rethrown, so the call returns normally without the file being written.
        /// </summary>
        public void SaveAs(string directory = "")
        {
            string filePath = string.Empty;
            try
            {
                // ディレクトリが指定されていない場合のみStaticFilePathConfigから取ってくる
                if (string.IsNullOrEmpty(directory))
                {
                    filePath = CMSAFilePathConfig.GetCMSASystemFilePath(AppSettingFileName);
                }
                else
                {
                    filePath = Path.Combine(directory, AppSettingFileName);
                }

                // Dto取得
                var dto = ToDTO();
                // JSONに変換
                var converter = new CMSAJsonSerializer<IAppSettingDTO>();
                var text = converter.Serialize(dto);
                // File出力
                WelrevelDataFileWriter writer = new WelrevelDataFileWriter();
                writer.Write(filePath, text, false);
            }
            catch (JsonSerializationException ex)
            {
                TheLogger.Error(ex.Message);
                // Serialization failures are rethrown as WelrevelRuntimeException after logging, so
                // callers see one exception type.
                throw new WelrevelRuntimeException("Failed to serialize AppSetting.");
            }
            catch (JsonWriterException ex)
            {
                TheLogger.Error(ex.Message);
                throw new WelrevelRuntimeException("Failed to serialize AppSetting.");
            }
            catch (IOException ex)
            {
                TheLogger.Error(ex.StackTrace);
            }
        }
        /// <summary>
        /// Reads the settings from folderPath, or from the system settings path when folderPath is
        /// null or empty. A missing file or an IOException gives a fresh default AppSetting. A
        /// JsonSerializationException is logged and rethrown as WelrevelRuntimeException. The
        /// FolderPath of the result is the one stored in the file, not the folder it was read from.
        /// </summary>
        public static AppSetting Load(string folderPath = "")
        {
            string filePath = string.Empty;

            if (string.IsNullOrEmpty(folderPath))
            {
                filePath = CMSAFilePathConfig.GetCMSASystemFilePath(AppSettingFileName);
            }
            else
            {
                filePath = Path.Combine(folderPath, AppSettingFileName);
            }

            if (!File.Exists(filePath))
            {
                return new AppSetting();
            }
            // File Read
            try
            {
                var reader = new WelrevelDataFileReader();
                var text = reader.Read(filePath, false, false);
                var converter = new CMSAJsonSerializer<IAppSettingDTO>();
                // Deserializes into the DTO interface and passes it to FromDTO, which chooses the
                // reader by version.
                return FromDTO(converter.Deserialize(text));
            }
            catch (JsonSerializationException ex)
            {
                TheLogger.Error(ex.StackTrace);
                throw new WelrevelRuntimeException("Failed to load AppSetting");
            }
            catch (IOException ex)
            {
                TheLogger.Error(ex.StackTrace);
                return new AppSetting();
            }
        }

        /// <summary>
        /// Dispatches on the DTO version. Only version 1 is handled, and any other version throws
        /// NotSupportedException. A null dto fails when Version is read.
        /// </summary>
        public static AppSetting FromDTO(IAppSettingDTO dto)
        {
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always writes the V1 layout, which FromDTO_V1 reads back, so saving and loading go
        /// through the same shape.
        /// </summary>
        public IAppSettingDTO ToDTO()
        {
            return new AppSettingDTO_V1(ListItemCollectionAppHistory.ToDTO(), ObservationConditionAppHistory.ToDTO(), InstrumentMeasurementParametersAppHistory.ToDTO(), GraphSettingParametersAppHistory.ToDTO(), ValidValuesExtractor.ToDTO(), FolderPath, LanguageSetting);
        }

        /// <summary>
        /// Requires the concrete AppSettingDTO_V1 type; a version-1 DTO of any other class throws
        /// NotSupportedException. Each part is rebuilt through its own FromDTO before the
        /// constructor is called.
        /// </summary>
        private static AppSetting FromDTO_V1(IAppSettingDTO dto)
        {
            if (dto is AppSettingDTO_V1 appSettingDTO_V1)
            {
                var obsCon = ObservationConditionItem.FromDTO(appSettingDTO_V1.ObservationConditionAppHistory);
                var listItemCollection = SkinListItemCollection.FromDTO(appSettingDTO_V1.ActiveListItemCollectionAppHistory);
                var insSetCon = InstrumentMeasurementParameters.FromDTO(appSettingDTO_V1.InstrumentConditionSettingCondition);
                var graphSetting = GraphSettingParameters.FromDTO(appSettingDTO_V1.GraphSetting);
                var validValuesExtractor = ValidValuesExtractor.FromDTO(appSettingDTO_V1.ValidValuesExtractor);

                return new AppSetting(listItemCollection, obsCon, insSetCon, graphSetting, validValuesExtractor, appSettingDTO_V1.FolderPath, appSettingDTO_V1.LanguageSetting);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Takes ObservationConditionItem.DefaultObservationConditionItem, sets its Observer to
        /// Deg2 and returns that same object.
        /// </summary>
        private static ObservationConditionItem GetDefaultObservationCondition()
        {
            var obsCon = new ObservationConditionItem();
            ObservationConditionItem newObsCondition = ObservationConditionItem.DefaultObservationConditionItem;
            newObsCondition.Observer = ObserverEnum.Deg2;
            return newObsCondition;
        }

        /// <summary>
        /// Passes true unless the initial language is ja_JP, so the default graph setting differs
        /// only for Japanese.
        /// </summary>
        private static GraphSettingParameters GetDefaultGraphSetting()
        {
            return new GraphSettingParameters(GetInitialLanguageSetting() != LanguageSettingEnum.ja_JP);
        }

        // 初期の言語設定 言語設定がどの国でのみ決定する設定
        // それ以外の国の場合は規定値である英語となる
        private static string _initialLanguageSettingPath = CMSAFilePathConfig.GetCMSASystemFilePath("InitialLanguageSetting.txt");
        /// <summary>
        /// Reads a language code from InitialLanguageSetting.txt in the system settings folder. A
        /// missing file gives en_US, and so does any exception while reading or converting, after
        /// its message is logged.
        /// </summary>
        private static LanguageSettingEnum GetInitialLanguageSetting()
        {
            try
            {
                if (File.Exists(_initialLanguageSettingPath))
                {
                    string settingCode = string.Empty;
                    using (StreamReader sr = new StreamReader(File.OpenRead(_initialLanguageSettingPath), Encoding.UTF8))
                    {
                        // Removes only the platform's Environment.NewLine sequence, so any other
                        // whitespace stays in the code passed to the converter.
                        settingCode = sr.ReadToEnd().Replace(Environment.NewLine, string.Empty);
                    }
                    return LanguageSettingEnumExtension.ConvertFromStringCode(settingCode);
                }
                else
                {
                    return LanguageSettingEnum.en_US;
                }
            }
            catch(Exception e)
            {
                TheLogger.Error(e.Message);
                return LanguageSettingEnum.en_US;
            }
        }
    }
}
