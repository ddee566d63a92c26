/*
 * Holds the inputs and result of a user-defined information edit dialog: the selected record,
 * destination record list, grouping flag, search nodes and default settings keyed by data GUID,
 * plus a cancel flag.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// UserDefinedInfoItemEditDialogのリクエスト
    /// </summary>
    public class UserDefinedInfoItemEditDialogRequest : IWelrevelRequest
    {
        public UserDefinedInformationRecord SelectedInfoRecord { get; set; }

        /// <summary>
        /// 登録先レート一覧
        /// </summary>
        public ObservableCollection<UserDefinedInformationRecord> DistinationRecordList { get; set; }

        /// <summary>
        /// グルーピング登録か
        /// </summary>
        public bool IsGroupingRecord { get; set; }

        /// <summary>
        /// キャンセルされキャンセルされたならTrue
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// 他のフォルダの埋め込みマスターレートを定義するためのノード一覧
        /// </summary>
        public List<SearchResultFolderNode> SearchNodes { get; set; }

        /// <summary>
        /// 参照用管理情報で選択されているデフォルト管理情報
        /// </summary>
        public Dictionary<DataGUID, UserDefinedInformationRecord> DefaultUserDefinedInformationSetting { get; set; }

        /// <summary>
        /// IsCanceled starts true, so the request counts as cancelled until something sets it
        /// false; the record and collection properties are left null.
        /// </summary>
        public UserDefinedInfoItemEditDialogRequest()
        {
            this.IsCanceled = true;
            this.IsGroupingRecord = false;
        }
    }
}
