/*
 * Describes one user-defined illuminant by its document data, a string GUID and an illuminant enum
 * key. All three stay settable after construction.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Sensor.Extension;

    /// <summary>
    /// ユーザー定義光源情報
    /// </summary>
    public class SensorUserIlluminantInfo
    {
        private UserIlluminantDocumentData documentData;
        private string guid;
        private SensorIlluminantEnum illuminantNo;

        /// <summary>
        /// The key argument is stored as IlluminantNo. No argument is checked, so null document
        /// data or a null GUID is stored as given.
        /// </summary>
        public SensorUserIlluminantInfo ( UserIlluminantDocumentData documentData, string guid, SensorIlluminantEnum key )
        {
            this.DocumentData = documentData;
            this.GUID = guid;
            this.IlluminantNo = key;
        }

        /// <summary>
        /// 光源定義データ
        /// </summary>
        public UserIlluminantDocumentData DocumentData
        {
            get { return this.documentData; }
            set { this.documentData = value; }
        }

        /// <summary>
        /// 光源定義データの簡易的なファイル格納。
        /// </summary>
        public string GUID
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        /// <summary>
        /// ユーザー定義光源のインデックス番号
        /// </summary>
        public SensorIlluminantEnum IlluminantNo
        {
            get { return this.illuminantNo; }
            set { this.illuminantNo = value; }
        }

    }
}
