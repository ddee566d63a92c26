/*
 * Passes the full user-defined information list and a selected record in, and reports back only
 * whether the dialog was canceled. IsCanceled starts as true, so a handler that never clears it
 * reports a cancel.
 */
namespace DradeVio.Welrevel.Libs.Runtime.Request
{
    /// <summary>
    /// 依頼元(色差アプリ)に依頼内容を連携するためのクラスです。
    /// </summary>
    public class UserDefinedInformationAdditionalDialogRequest : Infrastructure.IWelrevelRequest
    {
        #region public property

        #region inputs

        /// <summary>
        /// すべてのユーザ定義付加項目リストを取得・設定します
        /// </summary>
        public Core.UserDefinedInformationList UserDefinedInformationList
        {
            get; set;
        }
        /// <summary>
        /// 選択タグ付加情報を取得・設定します
        /// </summary>
        public Core.UserDefinedInformationRecord SelectedRecord
        {
            // This has no default, so it stays null unless it is set.
            get; set;
        }

        #endregion // inputs

        #region outputs

        /// <summary>
        /// 「キャンセル」の場合には「true」になります
        /// </summary>
        public bool IsCanceled { get; set; } = true;

        #endregion // outputs

        #endregion // public property
    }
}
