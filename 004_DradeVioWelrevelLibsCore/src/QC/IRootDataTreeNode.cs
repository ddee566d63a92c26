using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Root node that also resolves the current target for creating new data.
    /// </summary>
    public interface IRootDataTreeNode : IDataTreeNode, INotifyPropertyChanged
    {
        /// <summary>
        /// 紐づけられたTargetを返す
        /// TargetNodeの選択中はそのもの
        /// SampleNodeの選択中は親のTargetを返す　ない場合はnull
        /// SampleやTargetを作成するのに必須となる情報。
        /// 新規作成で外部Dataは無しだと、正課なしにSampleを作成できなくなるため、デフォルトで保持しておく仕様とする
        /// 新規で作成でナビゲーションのもの以外から追加して正課を決めた場合であっても、
        /// 今回はナビゲーションバーの正課を採用する。※上記正課がNULLの場合はそのままで行く。
        /// 現仕様もそうなっている。
        /// </summary>
        /// <param name="currentSelectedNode">現在選択中のノード</param>
        /// <param name="currentParentNode">現在選択中のノードの親</param>
        /// <param name="currentParentTargetNode">現在選択中のTargetノードの親</param>
        /// <returns>紐づけられたTarget(無い場合はnull)</returns>
        Target GetCurrentParentTarget(IDataTreeNode currentSelectedNode, IDataTreeNode currentParentNode, out IDataTreeNode currentParentTargetNode);


        /// <summary>
        /// 2重検索時用の検索ノードの検索結果を返す
        /// </summary>
        /// <param name="info">復元情報</param>
        /// <param name="mode">表示モード</param>
        /// <returns>2重検索時用の検索ノードの検索結果</returns>
        IDataTreeNode SearchNodeForRestoreSelection(NodeSelectionInfo info, DataTreeDisplayMode mode);
    }
}
