/*
 * Wraps an evaluator that turns either one measurement or a set of existing evaluations into a
 * single Evaluation, computed once in the constructor and exposed as SkinEvaluation. Callers then
 * read per-item results through Evaluate, which picks the per-bank or whole-item lookup by the
 * item's scope. Total and per-bank result tables come only from the averaging evaluator; for a
 * single measurement, empty collections are returned.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;

namespace DradeVio.NewCMSA.Core
{
    public class SkinEvaluator
    {
        private IEvaluator _evaluator;
        private List<IListItem> _listItems;

        public SkinEvaluator(MeasuredData data)
        {
            _evaluator = new Evaluator();
            _evaluator.Initialize(new RDEvaluationStrategy(), CreateSampleFromMeasuredData(data), null, null);
            SkinEvaluation = _evaluator.Evaluate();
        }

        public SkinEvaluator(List<Evaluation> evaluationList, Dictionary<IListItem, IEvaluationResult> totalResult, Dictionary<IListItem, IEvaluationResult>[] bankResult, List<IListItem> listItems)
        {
            // With a list of evaluations, the average is built from them; without one, the stored
            // total and per-bank results are used instead, so those must be supplied when
            // evaluationList is null.
            if (evaluationList != null)
            {
                _evaluator = new AverageEvaluator(evaluationList, listItems, new List<GroupTrait> { GroupTrait.NoTrait });
            }
            else
            {
                _evaluator = new AverageEvaluator(evaluationList, totalResult, bankResult, listItems, new List<GroupTrait> { GroupTrait.NoTrait });
            }
            SkinEvaluation = _evaluator.Evaluate();
            _listItems = listItems;
        }

        public Evaluation SkinEvaluation { get; }
        public IEvaluationResult Evaluate(GroupTrait groupTrait, IListItem item)
        {
            // Items scoped per bank need the group trait to pick the bank; all other items are
            // looked up without it.
            if (item.Scope == ListItemScope.EachBank)
            {
                return SkinEvaluation.GetOrCalculateResult(groupTrait, item);
            }
            return SkinEvaluation.GetOrCalculateResult(item);
        }

        public Dictionary<IListItem, IEvaluationResult> GetTotalResult()
        {
            if (_evaluator is AverageEvaluator averageEvaluator)
            {
                return averageEvaluator.TotalResults;
            }
            return new Dictionary<IListItem, IEvaluationResult>();
        }

        public Dictionary<IListItem, IEvaluationResult>[] GetBankResult()
        {
            if (_evaluator is AverageEvaluator averageEvaluator)
            {
                return averageEvaluator.BankResults;
            }
            return new Dictionary<IListItem, IEvaluationResult>[] { };
        }

        private Sample CreateSampleFromMeasuredData(MeasuredData data)
        {
            return new Welrevel.Libs.Core.DataBuilder.SensorSampleBuilder(data).Build();
        }
    }
}
