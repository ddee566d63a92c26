/*
 * Declares one Visit overload per concrete tree node class, so a node's Accept method can pass
 * itself to the overload matching its own class. Adding a node class needs a new overload here,
 * which every implementing visitor must then provide.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IEvaluationNodeVisitor
    {
        void Visit(EvaluationNode node);
        void Visit(TargetEvaluationNode node);
        void Visit(WorkingTargetEvaluationNode node);
        void Visit(MasterTargetEvaluationNode node);
        void Visit(AllDataRootNode node);
        void Visit(AllSampleFolderNode node);
        void Visit(AllTargetFolderNode node);
        void Visit(TargetClassificationRootNode node);
        void Visit(TargetClassificationFolderNode node);
        void Visit(AbsoluteFolderNode node);
        void Visit(SearchResultFolderNode node);
        void Visit(GroupFolderNode node);
        void Visit(StatisticsEvaluationNode node);
        void Visit(SearchResultNode node);
    }
}
