/*
 * Evaluates a list item only when its scope allows it. Whole-data values apply to Data scope, and
 * per-bank values, between a sample row and a target row, apply to EachBank scope. Any other scope
 * returns NotAvailableEvaluationResult without calling the evaluator.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class ListItemExtension
    {

        /// <summary>
        /// 総合値を評価する。評価対象外の場合は評価不可の結果を返す。
        /// </summary>
        /// <param name="e">評価対象のリスト項目</param>
        /// <param name="evaluator">評価器</param>
        /// <returns>評価結果</returns>
        public static IEvaluationResult GetComprehensiveValueWith(this IListItem e, Evaluator evaluator)
        {      
            if (IsEvaluateTotalValue(e.Scope))
            {
                 // Dispatch lets the item choose the Evaluator overload that matches its own type.
                 return e.Dispatch(evaluator);
            }
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// 総合値を評価する対象か判別する。
        /// </summary>
        /// <param name="scope">判定対象のリスト項目のスコープ</param>
        /// <returns>総合値を評価できる場合はtrueを返す。</returns>
        private static bool IsEvaluateTotalValue(ListItemScope scope)
        {
            switch (scope)
            {
                case ListItemScope.Data:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The scope checks exclude each other: a Data item gets NotAvailable here, and an EachBank
        /// item gets NotAvailable from GetComprehensiveValueWith. sRow and tRow pass through
        /// unchanged.
        /// </summary>
        public static IEvaluationResult GetBankValueWith(this IListItem e, Evaluator evaluator, int sRow, int tRow)
        {
            if (IsEvaluateBankValue(e.Scope))
            {
                return e.Dispatch(evaluator, sRow, tRow);
            }
            return new NotAvailableEvaluationResult();
        }

        /// <summary>
        /// 個別面値を評価する対象か判別する。
        /// </summary>
        /// <param name="scope">判定対象のリスト項目のスコープ</param>
        /// <returns>個別面値を評価できる場合はtrueを返す。</returns>
        private static bool IsEvaluateBankValue(ListItemScope scope)
        {
            // Only EachBank returns true; Data and any other scope return false.
            switch (scope)
            {
                case ListItemScope.EachBank:
                    return true;

                default:
                    return false;
            }
        }
    }
}
