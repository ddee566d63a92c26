/*
 * Builds and holds the quality-control copy buffer. SetCopiedData turns the selected tree nodes
 * into a list of ClipBoardContent roots, nesting each node under its data parent when that parent
 * was copied too, and then sets Count and CanPasteSeparately. User illuminants that the copied
 * colour data refers to are kept alongside, so they can be looked up by GUID when pasting in
 * another view. They are taken from the collection passed earlier to SetUserIlluminantCollection.
 * The Exist properties and ExistTargetAndSample read the stored list, and ClearClipboard empties
 * it together with the system clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 品質管理のコピー＆貼り付け情報
    /// </summary>
    public class SharedClipboard
    {
        /// <summary>
        /// ユーザー照明体 元データ
        /// </summary>
        private UserIlluminantCollection userIlluminantCollectionInCurrentActiveDocument;

        /// <summary>
        /// クリップボードの内容
        /// </summary>
        private List<ClipBoardContent> _sharedDataList;

        /// <summary>
        /// ユーザー照明体 照明体データのカラーデータ用 （品質管理ビュー: Copy→別のViewでPaste用）
        /// </summary>
        private List<UserIlluminantDocumentData> _userilluminantDataForColorData;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public SharedClipboard()
        {
            // Only this list is created up front. _sharedDataList stays null until the first
            // SetCopiedData, and the Exist properties check for that.
            _userilluminantDataForColorData = new List<UserIlluminantDocumentData>();
        }

        /// <summary>
        /// 現在コピーされたデータが存在するか
        /// </summary>
        public bool ExistCopiedData
        {
            get { return _sharedDataList != null && _sharedDataList.Any(); }
        }

        /// <summary>
        /// データが1つか
        /// </summary>
        public bool ExistSingle
        {
            // Count keeps the value from the last copy and ClearClipboard does not reset it, so
            // the null check is what keeps ExistSingle and ExistMultiple false after a clear.
            get { return (_sharedDataList != null) && (Count == 1); }
        }

        /// <summary>
        /// データが2つ以上か
        /// </summary>
        public bool ExistMultiple
        {
            get { return (_sharedDataList != null) && (Count > 1); }
        }

        /// <summary>
        /// データ数
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// 個別に貼り付けできるか
        /// </summary>
        public bool CanPasteSeparately { get; private set; }

        /// <summary>
        /// ノードと色票集を1つ以上含んだ選択をしているかどうか
        /// </summary>
        public bool ExistTargetAndSample()
        {
            // Returns true when at least one root content has a nested child of either kind, and
            // false when nothing is copied.
            if (!this.ExistCopiedData) { return false; }

            return this._sharedDataList.Any(i => i.HasChildren);
        }

        /// <summary>
        /// クリップボードにデータを格納
        /// </summary>
        /// <param name="data">コピーするノードのコレクション</param>
        public void SetCopiedData(IEnumerable<IDataTreeNode> data)
        {
            // Each call replaces the whole clipboard contents, user illuminant references included.
            _sharedDataList = new List<ClipBoardContent>();
            _userilluminantDataForColorData.Clear();

            //コピー可能なノードのみ抜き出す(データ無しファイル/作業用イベント/作業用ライトソースを除く)
            var nodes = GetCopiableNodes(data);

            // Nodes are handled in the given order, and a parent is looked up only among contents
            // already added, so a node is nested only when its parent's node came earlier in the
            // sequence. After the loop the roots are stably re-ordered, with non-target samples
            // ahead of Target, MasterTarget and WorkingTarget ones.
            foreach (var node in nodes)
            {
                // コピー対象になっていない開いた状態のドキュメントについてはnullをかえす
                Sample actualData = GetActualData(node);

                // A node whose type GetActualData does not map to a Sample is dropped here, but it
                // still counts toward Count, which is the number of copiable nodes, nested ones
                // included.
                if (actualData == null) { continue; }

                //ユーザー照明体ID索引
                RegisterUserIlluminantInColorData(actualData);

                // Only evaluation, working-target and group-folder nodes may nest. Target and
                // master nodes always become roots.
                if (CanBeChild(node))
                {
                    if (GetParentClipBoardContent(node, out ClipBoardContent parent))
                    {
                        //データ上親が存在しているならば
                        parent.AddChild(actualData);
                    }
                    else
                    {
                        //データ上存在しないならば，ルート要素に登録
                        var content = new ClipBoardContent(actualData);

                        _sharedDataList.Add(content);
                    }
                }
                else
                {
                    var content = new ClipBoardContent(actualData);

                    _sharedDataList.Add(content);
                }
            }

            //Targetデータ順に並び替え
            _sharedDataList = _sharedDataList.OrderBy(i => IsTarget(i.ActualData)).ToList();
            //件数のカウント
            Count = nodes.Count();

            //貼り付け条件の設定
            SetPasteCondition();
        }

        /// <summary>
        /// ユーザー照明体 照明体データのカラーデータ用
        /// </summary>
        public UserIlluminantDocumentData GetUserIlluminantDataByID(string id)
        {
            //ユーザー照明体 照明体データのカラーデータ保持していない場合はnullを返却する
            if (_userilluminantDataForColorData == null) { return null; }

            // Returns the first stored illuminant with a matching GUID, or null when none matches.
            // When two samples refer to the same illuminant it is stored twice, and the first
            // entry wins.
            return _userilluminantDataForColorData.FirstOrDefault(i => i.GUID == id);
        }

        /// <summary>
        /// Must be called before SetCopiedData for that copy to pick up the active document's user
        /// illuminants. The reference is kept across copies until it is replaced.
        /// </summary>
        public void SetUserIlluminantCollection(UserIlluminantCollection collection)
        {
            this.userIlluminantCollectionInCurrentActiveDocument = collection;
        }
        /// <summary>
        /// クリップボードの内容に応じて，貼り付け条件を設定する
        /// </summary>
        private void SetPasteCondition()
        {
            // ExistSingle reads Count, which the caller has already set for the new copy.
            if (ExistSingle)
            {
                ClipBoardContent first = _sharedDataList.FirstOrDefault();

                Sample actualData = first.ActualData;

                // For a single copied item, None and SpecularComponents always allow separate
                // pasting. UvSettings allows it only with fewer than three traits: two traits
                // gives true, three gives false. Any other trait type does not allow it.
                GroupTraitType type = actualData.Data.Traits.Type;

                if ((type == GroupTraitType.None)
                 || (type == GroupTraitType.SpecularComponents))
                {
                    CanPasteSeparately = true;
                }
                else if (type == GroupTraitType.UvSettings)
                {
                    CanPasteSeparately = actualData.Data.Traits.Count() < 3;
                }
                else
                {
                    CanPasteSeparately = false;
                }
            }
            else
            {
                // A copy of zero items or of several items never allows separate pasting.
                CanPasteSeparately = false;
            }
        }

        /// <summary>
        /// クリップボードにコピーされているデータを返す
        /// </summary>
        public IEnumerable<ClipBoardContent> GetDataOnClibboard()
        {
            // Returns the stored list itself, not a copy. It is null before the first copy and
            // after ClearClipboard.
            return _sharedDataList;
        }

        /// <summary>
        /// クリップボードを空にする
        /// </summary>
        public void ClearClipboard()
        {
            _sharedDataList = null;
            // Also clears the system clipboard through WPF. The illuminant list and Count are left
            // as they are.
            Clipboard.Clear();
        }

        /// <summary>
        /// 色票集以外は親の子にできないのでチェック
        /// </summary>
        /// <param name="node">判断するノード</param>
        /// <returns>子になれるかどうか</returns>
        private bool CanBeChild(IDataTreeNode node)
        {
            if ((node is EvaluationNode) || (node is WorkingTargetEvaluationNode) || node is GroupFolderNode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// コピー可能なノードのみを抽出
        /// </summary>
        private IEnumerable<IDataTreeNode> GetCopiableNodes(IEnumerable<IDataTreeNode> selectedNodes)
        {
            // Where returns a deferred query, so CanCopyData is evaluated again each time the
            // result is enumerated: once by the copy loop and once more for Count.
            return selectedNodes.Where(i => i.CanCopyData());
        }

        /// <summary>
        /// ユーザー照明体の参照を、カラーデータと一対で保管し、
        /// バッファーを閉じた際も、取り出せるようにしておく
        /// </summary>
        /// <param name="sample">シリアライズ対象データ</param>
        private void RegisterUserIlluminantInColorData(Sample sample)
        {
            // Returns without registering anything when the sample has no colour-bank data or no
            // illuminant collection has been set.
            if (!sample.Data.HasColorBankData()) { return; }

            //ユーザ照明体の参照を探す
            if (userIlluminantCollectionInCurrentActiveDocument == null) { return; }

            var list = new List<UserIlluminantDocumentData>();
            // The list is cleared once per copy by SetCopiedData, so after a multi-item copy it
            // holds the illuminants of every sample with colour data.

            foreach (ColorBank bank in sample.Data.Colors)
            {
                var ids = bank.GetUsedUserIlluminantGuid();
                // Picks the collection's illuminants whose GUID appears among this bank's used
                // GUIDs. Banks that share an illuminant add it more than once, and the Distinct
                // below removes those repeats within one sample.
                var targets = userIlluminantCollectionInCurrentActiveDocument.UserIlluminantList.Where(j => ids.Contains(j.GUID)).Distinct();

                list.AddRange(targets);
            }

            _userilluminantDataForColorData.AddRange(list.Distinct());
        }
        /// <summary>
        /// 画面上に表示するNodeを元に，シリアライズの対象となる実際のデータを取得する
        /// </summary>
        private Sample GetActualData(IDataTreeNode node)
        {
            // Cases are tried from top to bottom and the first matching type wins. A null node or
            // any other node type yields null.
            switch (node)
            {
                case EvaluationNode eNode:

                    return eNode.Sample;

                case TargetEvaluationNode tNode:

                    return tNode.Target;

                case WorkingTargetEvaluationNode wtNode:

                    return wtNode.Target;

                case MasterTargetEvaluationNode mtNode:

                    return mtNode.Target;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 画面上での親を表示するNodeを元に，シリアライズの対象となる実際のデータ上の親（ClipBoardContent）を取得する
        /// （画面上の親とデータ上の親は異なるため）
        /// </summary>
        /// <param name="node">シリアライズ対象データ</param>
        /// <param name="content">シリアライズ対象データの上位に当たるデータ</param>
        /// <returns>判定結果</returns>
        private bool GetParentClipBoardContent(IDataTreeNode node, out ClipBoardContent content)
        {
            // The on-screen parent differs from the data parent, so each branch maps the screen
            // tree onto a root, or a root's working child, in the list built so far. Only contents
            // added earlier in this copy can be found.
            Sample thisData = GetActualData(node);

            Sample actualParent = GetActualData(node.Parent);

            // A working-target parent sits under a master node. The lookup therefore first finds
            // the copied master root by DataID, then searches that root's WorkingChildren for the
            // parent's DataID.
            if (node.Parent is WorkingTargetEvaluationNode)
            {
                //作業用ノードの親はマスタノードなので，その上へ行く
                MasterTargetEvaluationNode master = node.Parent.Parent as MasterTargetEvaluationNode;
                Sample masterData = GetActualData(master);

                foreach (var item in _sharedDataList)
                {
                    if ((item.ActualData is MasterTarget) && (item.ActualData.DataID == masterData.DataID))
                    {
                        content = item.WorkingChildren.FirstOrDefault(i => i.ActualData.DataID == actualParent.DataID);

                        return content != null;
                    }
                }

                // Reached when no copied master root matches. The working target is then looked
                // for among the roots, where it sits when it was copied without its master.
                content = _sharedDataList.FirstOrDefault(i => i.ActualData.DataID == actualParent.DataID);

                return content != null;
            }
            else if (node.Parent is GroupFolderNode folderNode)
            {
                // For a folder parent the lookup recurses with the folder node, so the folder's
                // own parent decides where the node goes.
                GetParentClipBoardContent(folderNode, out content);
                return content != null;
            }
            else if (actualParent != null)
            {
                //一般ノードであれば単純な関係
                content = _sharedDataList.FirstOrDefault(i => i.ActualData.DataID == actualParent.DataID);

                return content != null;
            }

            // The parent maps to no Sample and is neither a folder nor a working target, so the
            // caller adds the node as a root.
            content = null;
            return false;
        }
        

        private bool IsTarget(Sample sample)
        {
            // Used as the sort key in SetCopiedData. False sorts before true, so non-target
            // samples come first.
            return (sample is Target) || (sample is MasterTarget) || (sample is WorkingTarget);
        }
    }
}
