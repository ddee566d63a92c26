using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Node of the data tree that raises property change notifications for binding.
    /// </summary>
    public interface IDataTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// 【IDataTreeNodeの拡張としてDataTreeNodeType用のプロパティ】
        /// </summary>
        /// <value></value>
        Int32 NodeType { get; }

        /// <summary>
        /// 評価データのGUID
        /// </summary>
        DataGUID InternalDataGUID { get; }

        /// <summary>
        /// テキスト表示される文字列名
        /// </summary>
        /// <value></value>
        String Name { get; }

        /// <summary>
        /// Name as shown in the tree, which may differ from Name.
        /// </summary>
        String NameOnTreeView { get; }

        /// <summary>
        /// ツールチップ文字列
        /// </summary>
        /// <value></value>
        String ToolTipString { get; }

        /// <summary>
        /// 親Node
        /// </summary>
        /// <value></value>
        IDataTreeNode Parent { get; }

        /// <summary>
        /// 子Node
        /// </summary>
        /// <value></value>
        ReadOnlyObservableCollection<IDataTreeNode> Children { get; }

        /// <summary>
        /// Node(Evaluationの内容)
        /// </summary>
        /// <value></value>
        Evaluation Evaluation { get; }

        /// <summary>
        /// Nodeの集計統計結果
        /// </summary>
        /// <value></value>
        StatisticsEvaluation StatisticsEvaluation { get; }

        /// <summary>
        /// Brush for the node's pseudo colour display.
        /// </summary>
        SolidColorBrush PseudoColor { get; }

        /// <summary>
        /// Settable so the view can bind the selection state both ways.
        /// </summary>
        Boolean IsSelected { get; set; }

        /// <summary>
        /// 親を持つか
        /// </summary>
        /// <value></value>
        Boolean HasParent { get; }

        /// <summary>
        /// Evaluationを持つか 
        /// SubNodeが新規作成時に持たないタイミングあり
        /// それ用のフラグ
        /// </summary>
        /// <value></value>
        Boolean HasEvaluation { get; }

        /// <summary>
        /// グループ化が可能か
        /// </summary>
        /// <value></value>
        Boolean IsEnableToGroup { get; }

        /// <summary>
        /// グループ化されているかどうか
        /// </summary>
        /// <value></value>
        Boolean IsGrouped { get; }

        /// <summary>
        /// 検索フォルダ配下であるか
        /// </summary>
        /// <value></value>
        Boolean IsUnderSearchNode { get; }


        /// <summary>
        /// 保存時のデータの整合性チェックの結果
        /// </summary>
        Boolean IsDataWarning { get; }

        /// <summary>
        /// グルーピングの情報
        /// </summary>
        /// <value></value>
        NodeGroupingCondition GroupingCondition { get; }

        /// <summary>
        /// Moves the node under a new parent; Parent and HasParent follow from this.
        /// </summary>
        void ChangeParent(IDataTreeNode parent);

        /// <summary>
        /// TargetLibから移動してきたTarget Nodeを追加する
        /// </summary>
        /// <param name="target">追加するTarget</param>
        /// <returns></returns>
        IDataTreeNode AddTarget(Evaluation target);

        /// <summary>
        /// TargetLibから移動してきたWorking Target Nodeを追加する
        /// </summary>
        /// <param name="workingTaget">追加するTarget</param>
        /// <returns></returns>
        IDataTreeNode AddWorkingTarget(Evaluation workingTaget);

        /// <summary>
        /// TargetLibから移動してきたMaster Target Nodeを追加する
        /// </summary>
        /// <param name="masterTarget">追加するTarget</param>
        /// <param name="evaluationToWorkingSamples">子にもたせるSampleNode</param>
        /// <returns></returns>
        IDataTreeNode AddMasterTarget(Evaluation masterTarget, System.Collections.Generic.Dictionary<DataGUID, System.Collections.Generic.List<Evaluation>> evaluationToWorkingSamples);

        /// <summary>
        /// Sampleノードを追加
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        IDataTreeNode AddSample(Evaluation sample);


        /// <summary>
        /// Relationを追加
        /// </summary>
        /// <param name="relation"></param>
        /// <param name="absoluteToSample"></param>
        /// <param name="doSort"></param>
        /// <returns></returns>
        IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, Boolean doSort = true);

        /// <summary>
        /// Master, Workingありの場合のRelation追加
        /// </summary>
        /// <param name="relationToWorking"></param>
        /// <param name="relationToMaster"></param>
        /// <param name="absoluteToSample"></param>
        /// <param name="doSort"></param>
        /// <returns></returns>
        IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, Boolean doSort = true);

        /// <summary>
        /// Relationを削除
        /// </summary>
        /// <param name="relation"></param>
        /// <param name="sampleToAbsolute"></param>
        /// <returns></returns>
        IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute);

        /// <summary>
        /// 管理しているTargetNodeを削除
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        IDataTreeNode DeleteTarget(Evaluation target);

        /// <summary>
        /// 管理しているSampleNodeを削除
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        IDataTreeNode DeleteSample(Evaluation sample);

        /// <summary>
        /// 指定したグルーピング条件でNodeをグループ化する
        /// </summary>
        /// <param name="groupingCondition"></param>
        IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition);

        /// <summary>
        /// Nodeのグループ化を解除する
        /// </summary>
        IDataTreeNode RemoveGrouping();

        /// <summary>
        /// Finds a descendant by node type, parent type and the sample and target IDs together.
        /// </summary>
        IDataTreeNode SearchNode(
            Int32 dataTreeNodeTypeID,
            Int32 parentTreeNodeTypeID,
            DataGUID sampleDataID,
            DataGUID targetDataID);

        /// <summary>
        /// Walks up the Parent chain to the root.
        /// </summary>
        IDataTreeNode TopParent();

        /// <summary>
        /// 子ノードのグルーピングを更新する
        /// </summary>
        void UpdateGrouping();

        /// <summary>
        /// Cleanup at the end of the node's lifetime.
        /// </summary>
        void EndProcess();
        /// <summary>
        /// When recursive is true, children are visited as well.
        /// </summary>
        void Accept(IEvaluationNodeVisitor visitor, Boolean recursive);

        /// <summary>
        /// デバッグ用のプリント
        /// </summary>
        /// <param name="layerNum"></param>
        void DebugPrint(Int32 layerNum);

        /// <summary>
        /// 名前を変更する
        /// </summary>
        /// <param name="name"></param>
        void Rename(String name);


        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="setting">検索設定</param>
        /// <returns>検索結果を保存したRootSearchResultノード</returns>
        IDataTreeNode GetSearchResult(SearchDataSetting setting);


        /// <summary>
        /// 正課・マスター・正課とマスター両方モードに変更
        /// </summary>
        /// <param name="targetRelationMode"></param>
        void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode);


        /// <summary>
        /// Node配下のNodeをソートする
        /// </summary>
        void SortNodes();

        /// <summary>
        /// グルーピング Nodeの一括追加処理（パフォーマンス向上のため、対象のDataTree配下のNodeを削除→新規生成を一括で行う）
        /// </summary>
        void BeginBatchDataUpdate();

        /// <summary>
        /// グルーピング Nodeの一括追加処理（パフォーマンス向上のため、対象のDataTree配下のNodeを削除→新規生成を一括で行う）
        /// </summary>
        void EndBatchDataUpdate();
    }
}
