/*
 * Carries one request to change data tags and user-defined information. The constructor stores the
 * tags, the tag candidate strings, the user-defined information, its list and the session info,
 * and it leaves Response null. Whoever handles the request reads the inputs through the settable
 * properties and can put its result in a nested MyResponse. Callers must therefore treat a null
 * Response as having no result.
 */
namespace DradeVio.Welrevel.Libs.Runtime.Request
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// データ付加情報の一時的な変更を行うリクエストクラスを提供します。
    /// </summary>
    public class DataAddtionalInformationOneTimeSettingRequest : IWelrevelRequest
    {
        #region variables

        /// <summary>
        /// データタグ一覧を保持します。
        /// </summary>
        public Core.DataTag[] DataTags
        {
            get;
            set;
        }

        /// <summary>
        /// タグ候補コレクションを保持します。
        /// </summary>
        public string[] TagCandidates
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザ定義スロット情報を保持します。
        /// </summary>
        public Core.UserDefinedInformations UserDefinedInformations
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザ定義スロット情報リストを保持します。
        /// </summary>
        public Core.UserDefinedInformationList UserDefinedInformationList
        {
            get;
            set;
        }

        /// <summary>
        /// セッション情報を保持します。
        /// </summary>
        public SessionInfo SessionInfo { get; set; }

        /// <summary>
        /// 取得・計測・最終調整の結果として、DataTag一覧が入る。キャンセルの場合はnull
        /// </summary>
        public MyResponse Response
        {
            get;
            set;
        }

        #endregion // variables

        #region constructor

        /// <summary>
        /// リクエストを生成するクラスを提供します。
        /// </summary>
        /// <param name="dataTags">データタグ配列</param>
        /// <param name="tagCandidates">データタグのタグとなる文字列の配列</param>
        /// <param name="userDefinedInformations">ユーザ定義付加情報</param>
        /// <param name="userDefinedInformationList">ユーザ定義付加情報リスト</param>
        /// <param name="sessionInfo">セッション情報</param>
        /// <remarks>取得・計測・最終調整の結果は response に入ります。</remarks>
        public DataAddtionalInformationOneTimeSettingRequest(
            Core.DataTag[] dataTags,
            string[] tagCandidates,
            Core.UserDefinedInformations userDefinedInformations,
            Core.UserDefinedInformationList userDefinedInformationList,
            SessionInfo sessionInfo)
        {
            // The arrays and objects are kept by reference, so changes the caller makes to
            // dataTags or tagCandidates after construction show through these properties.
            DataTags = dataTags;
            TagCandidates = tagCandidates;
            UserDefinedInformations = userDefinedInformations;
            UserDefinedInformationList = userDefinedInformationList;
            SessionInfo = sessionInfo;
            // This explicit null matches the default and marks that no result has been set yet.
            Response = null;
        }
        #endregion // constructor


        #region MyResponse class

        /// <summary>
        /// DataAddtionalInformationOneTimeSettingRequest の結果のクラスを提供します。
        /// </summary>
        public class MyResponse
        {
            /// <summary>
            /// These are the result tags, separate from the request's DataTags array, and nothing
            /// here copies one into the other.
            /// </summary>
            public Core.DataTag[] DataTags
            {
                get;
                set;
            }

            /// <summary>
            /// This is typed as an interface array, unlike the request's single
            /// Core.UserDefinedInformations object, so a result can hold any mix of
            /// implementations.
            /// </summary>
            public Core.IUserDefinedInformation[] UserDefinedInformations
            {
                get;
                set;
            }
        }
        #endregion // MyResponse class
    }
}
