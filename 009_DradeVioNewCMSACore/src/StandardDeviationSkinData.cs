/*
 * Represents the standard deviation row of the skin data list, computed on demand from a list of
 * evaluations. For a requested column it applies the observation condition, then returns not
 * available where a standard deviation is not meaningful, otherwise the standard deviation of that
 * item's numeric results across all evaluations.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.NewCMSA.Core.Helper;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;

namespace DradeVio.NewCMSA.Core
{
    public class StandardDeviationSkinData : BindableBase, ISkinData
    {
        private bool _isCheckedData;
        private List<Evaluation> _evaluationList;
        public StandardDeviationSkinData(List<Evaluation> evaluationList)
        {
            ID = Guid.NewGuid ();
            SkinDataType = SkinDataTypeEnum.StandardDeviationData;
            _evaluationList = evaluationList;
            _isCheckedData = false;
        }

        public Guid ID { get; }
        public SkinDataTypeEnum SkinDataType { get; }
        /// <summary>
        /// The setter raises the change notification and then sets the field back to false, so
        /// reads return false after any assignment.
        /// </summary>
        public bool IsCheckedData { get => _isCheckedData; set { SetProperty(ref _isCheckedData, value); _isCheckedData = false; } }

        public IEvaluationResult GetCalculateResult(SkinListItem item, ObservationConditionItem obsCon)
        {
            var appliedItem = new SkinListItem(item.OriginalItem);
            ListItemCreateHelper.ApplyObservationConditionToListItem(item, obsCon, out appliedItem);

            if (!appliedItem.CanCalculateStandardDeviation)
            {
                return new NotAvailableEvaluationResult();
            }
            return new NumericalEvaluationResult(GetStandardDeviation(appliedItem.OriginalItem), DecimalDigitFactory.CreateDefaultDecimalDigit(appliedItem.OriginalItem));
        }

        public void DeleteImageIfExist() { }

        private double GetStandardDeviation(IListItem item)
        {
            var list = new List<double>();
            foreach(var eval in _evaluationList)
            {
                // Non-numeric results are skipped; each value is rounded to the item's default
                // decimal digits first, so at two digits 1.234 and 1.236 enter the statistics as
                // 1.23 and 1.24.
                if(eval.GetOrCalculateResult(GroupTrait.NoTrait, item) is NumericalEvaluationResult num)
                {
                    list.Add(Math.Round(num.Value, DecimalDigitFactory.CreateDefaultDecimalDigit(item)));
                }
            }
            return CalcStatistics.Exec(list).StandardDeviation;
        }

    }
}
