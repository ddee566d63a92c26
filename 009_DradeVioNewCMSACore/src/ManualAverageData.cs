/*
 * One manual-average row. A SkinEvaluator, built from chosen evaluations or from stored total and
 * bank results, answers per-item queries, while name and comment are held directly. When a new
 * comment is empty, the evaluator's DataComment result fills it. DeepCopy and FromDTO both rebuild
 * from the total and bank results with null evaluations, so only those results, the name and the
 * comment carry over.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Helper;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// マニュアル平均の平均値データ。選択した測定データの評価から平均を計算するか、保存された
    /// トータル・バンク単位の平均結果から復元する。
    /// </summary>
    public class ManualAverageData : BindableBase, ISkinData, ICalculableData
    {
        /// <summary>
        /// A new average starts checked; changes notify through SetProperty.
        /// </summary>
        private bool _isCheckedData = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="evaluations">平均する評価。null の場合は保存された平均結果を使う</param>
        /// <param name="totalResult">トータルでの平均結果</param>
        /// <param name="bankResult">バンク単位での平均結果</param>
        /// <param name="name">平均値のカスタム名</param>
        /// <param name="comment">平均値に付加するコメント</param>
        public ManualAverageData(List<Evaluation> evaluations, SkinAverageTotalResult totalResult, SkinAverageBankResult bankResult, MeasuredDataName name, MeasuredDataComment comment)
        {
            // Each construction draws a new Guid, so a copy or a restored item never keeps the
            // source's ID.
            this.ID = Guid.NewGuid();
            // The ?. turns absent stored results into null; the item list is taken from the manual
            // list items at construction time.
            this.SkinEvaluator = new SkinEvaluator(evaluations, totalResult?.TotalResult, bankResult?.BankResult, ListItemCreateHelper.ManualListItems.Select(x => x.OriginalItem).ToList());
            this.SkinDataName = name;
            this.SkinDataComment = comment;

            // 新規作成時のみ、評価結果をコメントに入れる
            if (string.IsNullOrEmpty(this.SkinDataComment.DisplayedString) && this.SkinDataComment.IsNewlyCreated)
            {
                // Only a StringEvaluationResult replaces the comment; any other result leaves it
                // empty.
                var result = this.SkinEvaluator.Evaluate(GroupTrait.NoTrait, ListItemFactory.Create(ListItemCode.DataComment)) as StringEvaluationResult;
                if (result != null)
                {
                    this.SkinDataComment = new MeasuredDataComment(result.Value);
                }
            }
            // The flag is cleared on whichever comment object is kept, even the caller's own.
            // Because DeepCopy passes the same object back in, a copy skips the evaluator step.
            this.SkinDataComment.IsNewlyCreated = false;
        }

        public Guid ID { get; }

        /// <summary>
        /// 肌データの種別
        /// </summary>
        public SkinDataTypeEnum SkinDataType => SkinDataTypeEnum.MeasuredSkinData;

        /// <summary>
        /// 肌評価クラス
        /// </summary>
        public SkinEvaluator SkinEvaluator { get; }

        /// <summary>
        /// 平均値のカスタム名
        /// </summary>
        public MeasuredDataName SkinDataName { get; set; }

        /// <summary>
        /// 平均値に付加するコメント
        /// </summary>
        public MeasuredDataComment SkinDataComment { get; set; }

        /// <summary>
        /// チェック状態
        /// </summary>
        public bool IsCheckedData
        {
            get { return _isCheckedData; }
            set { SetProperty(ref _isCheckedData, value); }
        }

        public ICalculableData DeepCopy()
        {
            // The copy shares the name and comment objects instead of duplicating them.
            return new ManualAverageData(null, new SkinAverageTotalResult(SkinEvaluator.GetTotalResult()), new SkinAverageBankResult(SkinEvaluator.GetBankResult()), SkinDataName, SkinDataComment);
        }

        /// <summary>
        /// アイテムごとの評価結果を取得する
        /// </summary>
        public IEvaluationResult GetCalculateResult(SkinListItem item, ObservationConditionItem obsCon)
        {
            SkinListItem updateItem;
            // updateItem is the item adjusted for obsCon; its OriginalItem.Id selects the case
            // below.
            ListItemCreateHelper.ApplyObservationConditionToListItem(item, obsCon, out updateItem);
            // These three string items are answered before the CanCalculateAverage check, so they
            // still show for an average.
            switch (updateItem.OriginalItem.Id)
            {
                case ((int)ListItemCode.ColorObservationCondition):
                    return new StringEvaluationResult(obsCon.DispString());

                case ((int)ListItemCode.DataName):
                    return new StringEvaluationResult(this.SkinDataName.DisplayedString);

                case ((int)ListItemCode.DataComment):
                    return new StringEvaluationResult(this.SkinDataComment.DisplayedString);
            }

            // Any other item not marked averageable gets NotAvailableEvaluationResult without
            // querying the evaluator.
            if (!updateItem.CanCalculateAverage)
            {
                return new NotAvailableEvaluationResult();
            }
            return this.SkinEvaluator.Evaluate(GroupTrait.NoTrait, updateItem.OriginalItem);
        }

        /// <summary>
        /// 平均値は画像を持たないので何もしない
        /// </summary>
        public void DeleteImageIfExist()
        {
        }

        public IManualAverageDataDTO ToDTO()
        {
            // Only the displayed strings of name and comment are stored, along with the two result
            // sets; the evaluations are not.
            return new ManualAverageDataDTO_V1(new SkinAverageTotalResult(SkinEvaluator.GetTotalResult()).ToDTO(),
                                               new SkinAverageBankResult(SkinEvaluator.GetBankResult()).ToDTO(),
                                               SkinDataName.DisplayedString,
                                               SkinDataComment.DisplayedString);
        }

        public static ManualAverageData FromDTO(IManualAverageDataDTO dto)
        {
            // Requires version 1 and the V1 class; otherwise it throws NotSupportedException.
            if (dto.Version == 1 && dto is ManualAverageDataDTO_V1 dto_v1)
            {
                // Name and comment are rebuilt as new objects from the stored strings.
                return new ManualAverageData(null,
                                             SkinAverageTotalResult.FromDTO(dto_v1.TotalResult),
                                             SkinAverageBankResult.FromDTO(dto_v1.BankResult),
                                             new MeasuredDataName(dto_v1.CustomAverageName),
                                             new MeasuredDataComment(dto_v1.Comment));
            }
            throw new NotSupportedException();
        }
    }
}
