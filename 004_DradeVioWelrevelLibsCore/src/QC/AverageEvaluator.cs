using DradeVio.Welrevel.Libs.Core.Calculation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Average Evaluatorクラス
    /// </summary>
    public class AverageEvaluator : IEvaluator
    {
        /// <summary>
        /// Total Values
        /// </summary>
        private Dictionary<IListItem, IEvaluationResult> _totalResults;

        /// <summary>
        /// Bank Values
        /// </summary>
        private Dictionary<IListItem, IEvaluationResult>[] _bankResults;

        /// <summary>
        /// リストアイテム
        /// </summary>
        private List<IListItem> _listItem;

        /// <summary>
        /// トレイトリスト
        /// </summary>
        private List<GroupTrait> _evaluationGroupTraits;

        /// <summary>
        /// グループトレイトインデックスリスト
        /// </summary>
        private Dictionary<(int, int), int> _evaluationGroupTraitsIndex;

        /// <summary>
        /// Sample
        /// </summary>
        private Sample _sample;

        /// <summary>
        /// Target
        /// </summary>
        private Target _target;

        /// <summary>
        /// Bank Judge
        /// </summary>
        private Dictionary<GroupTrait, Judgement> _bankJudgement;

        /// <summary>
        /// Total Judge
        /// </summary>
        private Judgement _totalJudgement;

        /// <summary>
        /// Total Row Judge
        /// </summary>
        private Judgement _totalJudgementRow;

        /// <summary>
        /// Total Judgement Rule
        /// </summary>
        private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;

        /// <summary>
        /// 評価済みデータから Total Value Bank Value計算
        /// </summary>
        /// <param name="evaluationList">評価済みデータ</param>
        /// <param name="listItem">リストアイテム</param>
        /// <param name="traits">トレイトリスト</param>
        public AverageEvaluator(List<Evaluation> evaluationList, List<IListItem> listItem, List<GroupTrait> traits) : this(evaluationList, null, null, listItem, traits)
        {
        }

        /// <summary>
        /// 参照Totalと参照Bankから Total Value Bank Value計算
        /// </summary>
        /// <param name="evaluationList">評価済みデータ</param>
        /// <param name="totalResults">参照Total</param>
        /// <param name="bankResults">参照Bank</param>
        /// <param name="listItem">リストアイテム</param>
        /// <param name="traits">トレイトリスト</param>
        public AverageEvaluator(List<Evaluation> evaluationList, Dictionary<IListItem, IEvaluationResult> totalResults, Dictionary<IListItem, IEvaluationResult>[] bankResults, List<IListItem> listItem, List<GroupTrait> traits)
        {
            // The trait list is reset to empty before the caller's list is assigned, so a null
            // traits argument leaves EvaluationGroupTraits null and GetBankResult then fails on
            // Count.
            ClearCash();
            _listItem = listItem;
            EvaluationGroupTraits = traits;

            // A null evaluation list selects the copy path used by DeepClone: the given total and
            // bank dictionaries are adopted as they are, with no averaging.
            if (evaluationList == null)
            {
                _totalResults = totalResults;
                _bankResults = bankResults;
                return;
            }

            // Totals are computed from every evaluation per list item; bank results depend on
            // EvaluationGroupTraits, so the traits must be assigned above before this runs.
            _totalResults = GetTotalResult(evaluationList, listItem);
            _bankResults = GetBankResult(evaluationList, listItem);
        }

        /// <summary>
        /// Total Values
        /// </summary>
        public Dictionary<IListItem, IEvaluationResult> TotalResults { get => _totalResults; }

        /// <summary>
        /// Bank Values
        /// </summary>
        public Dictionary<IListItem, IEvaluationResult>[] BankResults { get => _bankResults; }

        /// <summary>
        /// トレイトリスト
        /// </summary>
        public List<GroupTrait> EvaluationGroupTraits { get => _evaluationGroupTraits; protected set => _evaluationGroupTraits = value; }

        /// <summary>
        /// グループトレイトインデックスリスト
        /// </summary>
        public Dictionary<(int, int), int> EvaluationGroupTraitsIndex { get => _evaluationGroupTraitsIndex; protected set => _evaluationGroupTraitsIndex = value; }

        /// <summary>
        /// Sample
        /// </summary>
        public Sample Sample { get => _sample; private set => _sample = value; }

        /// <summary>
        /// Target
        /// </summary>
        public Target Target { get => _target; private set => _target = value; }

        /// <summary>
        /// Bank Judge
        /// </summary>
        public Dictionary<GroupTrait, Judgement> BankJudge { get => _bankJudgement; private set => _bankJudgement = value; }

        /// <summary>
        /// Total Judge
        /// </summary>
        public Judgement TotalJudge { get => _totalJudgement; private set => _totalJudgement = value; }

        /// <summary>
        /// Total Row Judge
        /// </summary>
        public Judgement TotalRowJudge { get => _totalJudgementRow; private set => _totalJudgementRow = value; }

        /// <summary>
        /// Total Judgement Rule
        /// </summary>
        public TotalJudgementJudge.TotalJudgementRule TotalJudgementRule { get => _totalJudgementRule; private set => _totalJudgementRule = value; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="strategy">strategy</param>
        /// <param name="sample">sample</param>
        /// <param name="target">target</param>
        /// <param name="judgementSettings">judgementSettings</param>
        public void Initialize(IEvaluationStrategy strategy, Sample sample, Target target, JudgementSettings judgementSettings = null)
        {
        }

        /// <summary>
        /// 評価処理
        /// </summary>
        /// <returns>評価済みのデータ</returns>
        public Evaluation Evaluate()
        {
            // The evaluator placed in the result is a DeepClone sharing the same total and bank
            // dictionaries, so later changes to those dictionaries show through both.
            return new Evaluation(
                this.DeepClone(),
                _totalResults,
                _bankResults);
        }

        private void ClearCash()
        {
            EvaluationGroupTraits = new List<GroupTrait>();
        }

        /// <summary>
        /// Builds one entry per list item; a duplicate item in listItem makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<IListItem, IEvaluationResult> GetTotalResult(List<Evaluation> evaluations, List<IListItem> listItem)
        {
            Dictionary<IListItem, IEvaluationResult> totalValue = new Dictionary<IListItem, IEvaluationResult>();

            foreach (var item in listItem)
            {
                #region 無効なリストアイテムはスキップ(N.A.)
                // DataOnly items get no total and are marked not available rather than blank.
                if (item.Scope == ListItemScope.Data)
                {
                    totalValue.Add(item, new NotAvailableEvaluationResult());
                    continue;
                }
                #endregion

                // Only numerical results take part; string or not-available results from a sample
                // are dropped, so the average covers just the samples that produced a number. For
                // example, values 1.0, 2.0 and one string give an average of 1.5.
                var t = evaluations.Select(evaluation => evaluation.GetOrCalculateResult(item)).OfType<NumericalEvaluationResult>().Select(numericalResult => numericalResult.Value).ToList();

                //数値のListItemの場合
                if (t.Any())
                {
                    // The average is stored with 4 as the second argument of
                    // NumericalEvaluationResult, not the item's own digit setting.
                    StatisticalData data = CalcStatistics.Exec(t);
                    totalValue.Add(item, new NumericalEvaluationResult(data.Average, 4));
                }
                //数値ではないListItemの場合は空白を返す。
                else if (item.Id == 9507)
                {
                    // Item 9507 gets the same blank as the final branch when no sample gave a
                    // number.
                    totalValue.Add(item, new StringEvaluationResult(""));
                }
                // 文字列のListItemの場合
                else
                {
                    totalValue.Add(item, new StringEvaluationResult(""));
                }

            }
            return totalValue;
        }

        //
        //List<評価値>ではかる事
        //
        private Dictionary<IListItem, IEvaluationResult>[] GetBankResult(List<Evaluation> evaluations, List<IListItem> listItem)
        {
            //ターゲットバンクカラー分のDictionaryを初期化
            Dictionary<IListItem, IEvaluationResult>[] bankValues = new Dictionary<IListItem, IEvaluationResult>[this.EvaluationGroupTraits.Count];
            // One dictionary per group trait row, so bankValues[row] lines up with
            // EvaluationGroupTraits[row]; with no traits the array is empty.
            for (int i = 0; i < bankValues.Length; i++)
            {
                bankValues[i] = new Dictionary<IListItem, IEvaluationResult>();
            }

            //トレイト行ループ
            for (var row = 0; row < this.EvaluationGroupTraits.Count; ++row)
            {
                //リストアイテムループ
                foreach (var item in listItem)
                {
                    #region 無効なリストアイテムはスキップ(N.A.)
                    // This checks Scope.Data, like the totals, so the two tables mark the same
                    // items as not available.
                    if (item.Scope == ListItemScope.Data)
                    {
                        bankValues[row].Add(item, new NotAvailableEvaluationResult());
                        continue;
                    }
                    #endregion

                    //数値ではないListItemの場合は空白を返す。
                    if (item.Id == 1701 || item.Id == 9507)
                    {
                        // Items 1701 and 9507 are blank in every bank row without looking at the
                        // samples.
                        bankValues[row].Add(item, new StringEvaluationResult(""));
                        continue;
                    }

                    //サンプル単位の評価値から[リストアイテム・row]の評価値を取り出す
                    //サンプル単位は小数点以下の制御が無いので解像度を考慮しておとす
                    var t = evaluations.Select(evaluation => evaluation.GetOrCalculateResult(EvaluationGroupTraits[row], item)).OfType<NumericalEvaluationResult>().Select
                        (
                            numericalResult => Math.Round(numericalResult.Value, DecimalDigitFactory.CreateDefaultDecimalDigit(item))
                        ).ToList();

                    //数値のListItemの場合
                    if (t.Any())
                    {
                        StatisticalData data = CalcStatistics.Exec(t);
                        bankValues[row].Add(item, new NumericalEvaluationResult(data.Average, 4));
                    }
                    // 文字列のListItemの場合
                    else
                    {
                        // A row where no sample produced a number gets a blank string rather than
                        // not available.
                        bankValues[row].Add(item, new StringEvaluationResult(""));
                    }

                }
            }

            return bankValues;
        }

        /// <summary>
        /// ディープクローン作成（サンプル、ターゲット、評価ストラテジーを除く）
        /// </summary>
        /// <returns>ディープクローン</returns>
        public virtual IEvaluator DeepClone()
        {
            // The clone shares the result dictionaries, list items and trait list by reference;
            // only the group trait index is copied over explicitly.
            return new AverageEvaluator(null, _totalResults, _bankResults, _listItem, EvaluationGroupTraits)
            {
                EvaluationGroupTraitsIndex = _evaluationGroupTraitsIndex
            };
        }
        /// <summary>
        /// 機能がサポートされているかの確認
        /// </summary>
        /// <param name="featureCode">機能のコード</param>
        /// <returns>機能対応表</returns>
        public bool IsFeatureAvailable(int featureCode)
        {
            return false;
        }

        /// <summary>
        /// リストアイテム結果取得(TV・BV)
        /// </summary>
        /// <param name="items">リストアイテム設定</param>
        /// <param name="totalResults">リストアイテム kpv　Total</param>
        /// <param name="bankResults">リストアイテム kpv　Bank</param>
        public void EvaluateListItems(ListItemCollection items, out Dictionary<IListItem, IEvaluationResult> totalResults, out Dictionary<IListItem, IEvaluationResult>[] bankResults)
        {
            // The items argument is ignored; the precomputed dictionaries themselves are handed
            // out, not copies.
            totalResults = _totalResults;
            bankResults = _bankResults;
        }

        /// <summary>CalcColorListItemの結果取得</summary>
        /// <param name="item">カラーリストアイテム</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(ICalcColorListItem item)
        {
            // Per-item evaluation is not done by this evaluator; every Evaluate overload returns
            // not available, since the results come from averaging in the constructor.
            return new NotAvailableEvaluationResult();
        }

        /// <summary>CalcColorListItemの結果取得</summary>
        /// <param name="item">カラーリストアイテム</param>
        /// <param name="sRow">サンプルの行</param>
        /// <param name="tRow">ターゲットの行</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(ICalcColorListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>マルチコンディションColorListItemの結果取得</summary>
        /// <param name="item">カラーリストアイテム</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(IMultiConditionColorListItem item)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// マルチコンディションColorListItemの結果取得
        /// </summary>
        /// <param name="item">カラーリストアイテム</param>
        /// <param name="sRow">サンプルの行</param>
        /// <param name="tRow">ターゲットの行</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(IMultiConditionColorListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary> UserEquationListItemの結果取得</summary>
        /// <param name="item">ユーザー設定リストアイテム</param>
        /// <param name="expression">計算式</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(UserEquationListItem item, IUserEquationCalculator expression)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>  UserEquationListItemの結果取得</summary>
        /// <param name="item">ユーザー設定リストアイテム</param>
        /// <param name="expression">計算式</param>
        /// <param name="sRow">サンプルの行</param>
        /// <param name="tRow">ターゲットの行</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(UserEquationListItem item, IUserEquationCalculator expression, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>Evaluate(PropertyListItem item)</summary>
        /// <param name="item">プロパティリストアイテム</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(PropertyListItem item)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>Evaluate(PropertyListItem item)</summary>
        /// <param name="item">プロパティリストアイテム</param>
        /// <param name="sRow">サンプルの行</param>
        /// <param name="tRow">ターゲットの行</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(PropertyListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>Evaluate(JudgeListItem item)</summary>
        /// <param name="item">判定リストアイテム</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(JudgeListItem item)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary> JudgeListItemの結果取得</summary>
        /// <param name="item">判定リストアイテム</param>
        /// <param name="sRow">サンプルの行</param>
        /// <param name="tRow">ターゲットの行</param>
        /// <returns>評価結果</returns>
        public IEvaluationResult Evaluate(JudgeListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// GroupTraitListItemの結果を取得する
        /// </summary>
        /// <param name="item">トレイト項目リスト</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(GroupTraitListItem item)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// グループトレイトのリストアイテムの取得結果を取得する
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <param name="sRow">Sample行</param>
        /// <param name="tRow">Target行</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(GroupTraitListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// 自動補正
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <param name="sRow">Sample行</param>
        /// <param name="tRow">Target行</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(AutoAdjustListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// 特色用のリストアイテムの取得結果を取得（値なしで返す）
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(ISpecialListItem item)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// 特色用のリストアイテムの取得結果を取得（値なしで返す）
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <param name="sRow">Sample行</param>
        /// <param name="tRow">Target行</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(ISpecialListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// DotColorListItemの結果を取得する
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(SignalColorListItem item)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// DotColorListItemの結果を取得する
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <param name="sRow">Sample行</param>
        /// <param name="tRow">Target行</param>
        /// <returns>Evaluation Result</returns>
        public IEvaluationResult Evaluate(SignalColorListItem item, int sRow, int tRow)
        {
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// Total Judgementのパラメータ設定
        /// </summary>
        /// <param name="rule">Total Rule</param>
        public void SetTotalJudgementRule(TotalJudgementJudge.TotalJudgementRule rule)
        {
            return;
        }

        /// <summary>
        /// パラメータ設定
        /// </summary>
        /// <param name="rule">rule</param>
        public void SetSignalColorJudgementRule(SignalColorIndexRule rule)
        {
        }

        /// <summary>
        /// Bank解析値更新
        /// </summary>
        /// <param name="bankResults">Bank Values</param>
        public void RefreshBankJudgement(Dictionary<IListItem, IEvaluationResult>[] bankResults)
        {
            return;
        }

    }
}
