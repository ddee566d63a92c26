/*
 * Holds the nine settings objects that make up one CMSA document and moves them to and from a JSON
 * file. Save turns the document into a version-1 DTO through ToDTO, serializes it and writes it
 * uncompressed. Load reads the file uncompressed, deserializes an IDocumentDTO and rebuilds the
 * parts through FromDTO, which dispatches on the DTO version. The observation, instrument and
 * graph settings can be replaced and raise PropertyChanged; the other six parts are references set
 * once at construction.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.utils;
using Newtonsoft.Json;
using Prism.Mvvm;
using System;
using System.IO;

namespace DradeVio.NewCMSA.Core
{

    /// <summary>
    /// CMSAの新しいドキュメント
    /// </summary>
    public class Document : BindableBase
    {
        private ObservationConditionItem _documentObservationCondition;
        private InstrumentMeasurementParameters _documentInstrumentCondition;
        private GraphSettingParameters _documentGraphSetting;

        /// <summary>
        /// Stores the parts exactly as given, with no null checks; ToDTO later dereferences every
        /// one, so all nine must be non-null for Save to succeed.
        /// </summary>
        public Document(ObservationConditionItem obsCon, InstrumentMeasurementParameters condition, SkinListItemCollection skinListItemCollection,
            GroupCollection groupCollection, CurrentDocumentDirectory directory, GraphSettingParameters graphSetting,
            MeasuredDataSetting measuredDataSetting, AutoSaveSettingCondition autoSaveCondition, ColumnsWidthDictionary columnsWidthDictionary)
        {
            _documentObservationCondition = obsCon;
            _documentInstrumentCondition = condition;
            DocumentSkinListItemCollection = skinListItemCollection;
            DocumentGroupCollection = groupCollection;
            CurrentDocumentDirectory = directory;
            DocumentGraphSetting = graphSetting;
            DocumentMeasuredDataSetting = measuredDataSetting;
            AutoSaveCondition = autoSaveCondition;
            DocumentColumnsWidth = columnsWidthDictionary;
        }
        /// <summary>
        /// 測定条件
        /// </summary>
        public ObservationConditionItem DocumentObservationCondition
        {
            get { return _documentObservationCondition; }
            // SetProperty raises PropertyChanged only when the reference differs, so assigning the
            // same object again notifies nothing.
            set { SetProperty(ref _documentObservationCondition, value); }
        }
        /// <summary>
        /// 計測器条件
        /// </summary>
        public InstrumentMeasurementParameters DocumentInstrumentCondition
        {
            get { return _documentInstrumentCondition; }
            set { SetProperty(ref _documentInstrumentCondition, value); }
        }
        /// <summary>
        /// 現在選んでいるカラム
        /// </summary>
        public SkinListItemCollection DocumentSkinListItemCollection { get; }
        /// <summary>
        /// グループコレクション
        /// </summary>
        public GroupCollection DocumentGroupCollection { get; }
        /// <summary>
        /// 保存先ディレクトリ
        /// </summary>
        public CurrentDocumentDirectory CurrentDocumentDirectory { get; }
        /// <summary>
        /// 自動保存
        /// </summary>
        public AutoSaveSettingCondition AutoSaveCondition { get; }
        /// <summary>
        /// グレフ表示設定パラメータ
        /// </summary>
        public GraphSettingParameters DocumentGraphSetting
        {
            get { return _documentGraphSetting; }
            set { SetProperty(ref _documentGraphSetting, value); }
        }
        /// <summary>
        /// 測定データ表示設定パラメータ
        /// </summary>
        public MeasuredDataSetting DocumentMeasuredDataSetting { get; }
        /// <summary>
        /// DocHistoryのカラム幅を保持するディクショナリ
        /// </summary>
        public ColumnsWidthDictionary DocumentColumnsWidth { get; }

        /// <summary>
        /// ドキュメントを保存します
        /// </summary>
        /// <param name="fullPath">ドキュメントの保存を行うファイル名を、パスを含めて渡します</param>
        public void Save(string fullPath)
        {
            // A null or empty path returns without writing and without an error, so the caller
            // gets no signal that nothing was saved.
            if (string.IsNullOrEmpty(fullPath))
            {
                return;
            }

            try
            {
                // The whole document is converted and serialized before the writer is created, so
                // a serialization failure throws before any file is written.
                var dto = ToDTO();
                var serialize = new CMSAJsonSerializer<IDocumentDTO>();
                string jsonString = serialize.Serialize(dto);
                var fileWriter = new WelrevelDataFileWriter();
                // isCompress: false keeps the file as plain JSON; Load reads with the same flag,
                // so the two calls must be changed together.
                fileWriter.Write(fullPath, jsonString, isCompress: false);
            }
            catch (JsonSerializationException exception)
            {
                // Only the stack trace is logged; the message survives in the new exception, which
                // carries neither the original type nor its trace.
                TheLogger.Error("JsonSerializationException caught during Save operation. Details:", exception.StackTrace);
                throw new WelrevelRuntimeException(exception.Message);
            }
            catch (IOException exception)
            {
                TheLogger.Error("IOException caught during Save operation. Details:", exception.StackTrace);
                throw new WelrevelRuntimeException(exception.Message);
            }
            catch (UnauthorizedAccessException exception)
            {
                TheLogger.Error("UnauthorizedAccessException caught during Save operation. Details:", exception.StackTrace);
                throw new WelrevelRuntimeException(exception.Message);
            }
            catch (Exception exception)
            {
                // Every failure, including the specific ones above, leaves this method as a
                // WelrevelRuntimeException, so callers need only handle that type.
                TheLogger.Error("An unexpected error occurred during Save operation. Details:", exception.StackTrace);
                throw new WelrevelRuntimeException(exception.Message);
            }
        }
        /// <summary>
        /// ドキュメントの読み込み
        /// </summary>
        /// <param name="documentPath">ドキュメントが格納されたパス</param>
        /// <param name="waiterFactory">ドキュメント作成の際に必要になる</param>
        /// <returns>ドキュメント</returns>
        public static Document Load(string documentPath, IWaiterFactory waiterFactory)
        {
            try
            {
                var reader = new WelrevelDataFileReader();
                // Reads uncompressed to match how Save writes, with checkSumCompatible set to
                // false.
                var jsonString = reader.Read(documentPath, isCompress: false, checkSumCompatible: false);
                var deserialize = new CMSAJsonSerializer<IDocumentDTO>();
                var dto = deserialize.Deserialize(jsonString);
                return FromDTO(dto, waiterFactory);
            }
            catch (JsonSerializationException)
            {
                // Malformed JSON is reported with a fixed message, so the path and parser detail
                // are not passed on.
                throw new WelrevelRuntimeException("Failed to load DocumentSetting");
            }
            catch (InvalidDataException)
            {
                // InvalidDataException from reading or deserializing becomes
                // FileContentIsEmptyApplicationException, built with empty arguments.
                throw new FileContentIsEmptyApplicationException(string.Empty, "");
            }
            catch (IOException)
            {
                // IOException propagates unchanged, and any other type, including
                // NotSupportedException from FromDTO, is not caught here and reaches the caller as
                // is.
                throw;
            }
        }

        /// <summary>
        /// Always produces the version-1 shape, the only one FromDTO accepts, so a saved document
        /// can be loaded back.
        /// </summary>
        public IDocumentDTO ToDTO()
        {
            return new DocumentDTO_V1(DocumentSkinListItemCollection.ToDTO(),
                DocumentObservationCondition.ToDTO(),
                DocumentInstrumentCondition.ToDTO(),
                DocumentGroupCollection.ToDTO(),
                CurrentDocumentDirectory.ToDTO(),
                DocumentGraphSetting.ToDTO(),
                DocumentMeasuredDataSetting.ToDTO(),
                AutoSaveCondition.ToDTO(),
                DocumentColumnsWidth.ToDTO());
        }

        public static Document FromDTO(IDocumentDTO dto, IWaiterFactory waiter)
        {
            // Only version 1 is understood; any other value, for example 2, throws
            // NotSupportedException with no message.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, waiter);
            }
            throw new NotSupportedException();
        }

        private static Document FromDTO_V1(IDocumentDTO dto, IWaiterFactory waiter)
        {
            // The version number alone is not enough: a DTO that reports version 1 must also be a
            // DocumentDTO_V1, otherwise NotSupportedException is thrown.
            if (dto is DocumentDTO_V1 v1)
            {
                var obsCon = ObservationConditionItem.FromDTO(v1.DocumentObservationCondition);
                var insCon = InstrumentMeasurementParameters.FromDTO(v1.DocumentInstrumentCondition);
                var itemCol = SkinListItemCollection.FromDTO(v1.DocumentSkinListItemCollection);
                // Must come after obsCon is built, because groups are rebuilt with that
                // observation condition and the waiter factory passed in to Load.
                var groupCol = GroupCollection.FromDTO(v1.DocumentGroupCollection, obsCon, waiter);
                var currentDocumentDirectory = DradeVio.NewCMSA.Core.CurrentDocumentDirectory.FromDTO(v1.CurrentDocumentDirectory);
                var graphSetting = GraphSettingParameters.FromDTO(v1.DocumentGraphSetting);
                var measuredDataSetting = MeasuredDataSetting.FromDTO(v1.DocumentMeasuredDataSetting);
                var autoSaveCondition = AutoSaveSettingCondition.FromDTO(v1.AutoSaveCondition);
                var columnsWidth = ColumnsWidthDictionary.FromDTO(v1.ColumnsWidthDictionary);
                // The constructor's argument order (observation before skin list) differs from the
                // DocumentDTO_V1 order used in ToDTO, so the arguments must be matched by type and
                // not copied across by position.
                return new Document(obsCon, insCon, itemCol, groupCol, currentDocumentDirectory, graphSetting, measuredDataSetting, autoSaveCondition, columnsWidth);
            }
            throw new NotSupportedException();
        }
    }
}
