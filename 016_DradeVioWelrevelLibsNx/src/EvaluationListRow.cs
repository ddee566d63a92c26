/*
 * Bundles one list row: its cells and a judgement for the whole row. The constructor wraps the
 * given collection in a read-only view, so later changes to the source collection still show
 * through while consumers cannot edit it.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class EvaluationListRow
    {
        public ReadOnlyObservableCollection<EvaluationListCell> EvaluationListCells { get { return _evaluationListCells; } }
        ReadOnlyObservableCollection<EvaluationListCell> _evaluationListCells;

        public Judgement BankJudgement { get { return _bankJudgement; } }
        Judgement _bankJudgement;

        public EvaluationListRow(ObservableCollection<EvaluationListCell> evaluationListCells, Judgement bankJudgement)
        {
            _evaluationListCells = new ReadOnlyObservableCollection<EvaluationListCell>(evaluationListCells);
            _bankJudgement = bankJudgement;
        }
    }
}
