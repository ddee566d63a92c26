/*
 * Treats a list of evaluations as one averaged skin data entry. The evaluations are wrapped in a
 * SkinEvaluator together with the original items of the manual list. GetCalculateResult first
 * applies the observation condition to the requested item and then works only on the adjusted
 * copy. An item that cannot be averaged yields a not-available result. The ITA category is derived
 * from the numeric ITA value, and every other item is evaluated directly.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Calculation;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Linq;
using DradeVio.NewCMSA.Core.Helper;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core
{
    public class GroupAverageSkinData : BindableBase, ISkinData
    {
        public GroupAverageSkinData(List<Evaluation> evaluations, bool isCheckedData)
        {
            // A fresh Guid is made for each instance, so two groups built from the same
            // evaluations still have different IDs.
            this.ID = System.Guid.NewGuid();
            this.SkinEvaluator = new SkinEvaluator(evaluations, null, null, ListItemCreateHelper.ManualListItems.Select(x => x.OriginalItem).ToList());

            _isCheckedData = isCheckedData;
        }

        public System.Guid ID { get; }

        /// <summary>
        /// 肌データの種別
        /// </summary>
        public SkinDataTypeEnum SkinDataType { get; }

        /// <summary>
        /// 肌データを評価するためのSkinEvaluator
        /// </summary>
        public SkinEvaluator SkinEvaluator { get; }

        /// <summary>
        /// グラフ描画時にチェックされるかどうか初期設定するフラグ
        /// </summary>
        private bool _isCheckedData;
        public bool IsCheckedData
        {
            // Prism's SetProperty raises PropertyChanged only when the new value differs from the
            // stored one.
            set { this.SetProperty(ref _isCheckedData, value); }
            get { return _isCheckedData; }
        }

        /// <summary>
        /// 指定した項目の結果を取得する。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="obsCon"></param>
        /// <returns></returns>
        public IEvaluationResult GetCalculateResult(SkinListItem item, ObservationConditionItem obsCon)
        {
            SkinListItem updateItem;
            // From here on the code reads updateItem, not item, so the observation condition
            // affects every result below.
            ListItemCreateHelper.ApplyObservationConditionToListItem(item, obsCon, out updateItem);

            if (!updateItem.CanCalculateAverage)
            {
                return new NotAvailableEvaluationResult();
            }

            if (updateItem.OriginalItem.Id == (int)ListItemCode.ITA_Category)
            {
                // The category is not evaluated directly. The numeric ITA result is computed and
                // then converted to a category text. If the result is not numeric, the as-cast
                // gives null and a not-available result is returned.
                var itaResult = this.SkinEvaluator.Evaluate(GroupTrait.NoTrait, ListItemFactory.Create(ListItemCode.ITA)) as NumericalEvaluationResult;
                if(itaResult != null)
                {
                    return new StringEvaluationResult(TheGlobalization.Default.T((IDString)ITAConverter.ConvertToCategory(itaResult.Value)));
                }
                return new NotAvailableEvaluationResult();
            }
                

            return this.SkinEvaluator.Evaluate(GroupTrait.NoTrait, updateItem.OriginalItem);
        }

        public void DeleteImageIfExist()
        {
        }
    }
}
