/*
 * Filters QC list items by a user-illuminant condition. SetCondition stores the condition and
 * returns this so Execute can be chained after it. Execute passes an item when the item uses no
 * user illuminant. When it does use one, the item passes only if HasSameUserIlluminant finds a
 * matching name and spectral data. A condition that is not a (string, List<UserIlluminantData>)
 * tuple, or a target that is not an IListItem, always fails.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// ユーザ光源値でのフィルタ（UserIlluminant）
    /// </summary>
    public class ListItemWithUserIlluminantValueFilter : IFilter
    {
        /// <summary>
        /// This is stored as object to fit IFilter and is only read by Execute. Execute calls
        /// GetType on it, so SetCondition must be given a non-null value before Execute runs.
        /// </summary>
        private object _filteringCondition;

        /// <summary>
        /// 検索条件のセット
        /// </summary>
        /// <param name="filteringCondition">検索条件</param>
        /// <returns>this</returns>
        public IFilter SetCondition(object filteringCondition)
        {
            _filteringCondition = filteringCondition;
            return this;
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="target">実行対象オブジェクト</param>
        /// <returns>判定結果(True.条件に一致 / False.条件に一致しない)</returns>
        public bool Execute(object target)
        {
            // -------------------------------
            // 対象ではない場合は、false
            // -------------------------------
            // (<string, List<UserIlluminantData>>ではない or targetがIListItemではない)
            if (_filteringCondition.GetType() != typeof((string name, System.Collections.Generic.List<UserIlluminantData> dataList)) ||
                target as IListItem == null)
            {
                return false;
            }
            // The unboxing cast cannot fail here because the exact runtime type was checked above.
            // Tuple element names do not exist at runtime, so any tuple with these two element
            // types passes that check.
            var userIlluminantValue = ((string name, System.Collections.Generic.List<UserIlluminantData> dataList))_filteringCondition;
            var listItem = target as IListItem;

            switch (listItem)
            {
                case ICalcColorListItem calcColorListItem:
                    // ユーザ光源でないときは、判定OKとして表示させる（検索条件の指定しない(空文字)にも対応可）
                    if (!calcColorListItem.ObservationConditionItem.HasUserIlluminant())
                    {
                        return true;
                    }
                    return HasSameUserIlluminant(calcColorListItem.ObservationConditionItem, userIlluminantValue);

                // A multi-condition item fails if either its primary or its secondary condition
                // has a user illuminant that does not match. Example: the primary has no user
                // illuminant and the secondary has one with a different name, so the item returns
                // false.
                case IMultiConditionColorListItem multiConditionColorListItem:
                    if (multiConditionColorListItem.PrimaryObservationConditionItem.HasUserIlluminant() &&
                        !HasSameUserIlluminant(multiConditionColorListItem.PrimaryObservationConditionItem, userIlluminantValue))
                    {
                        return false;
                    }
                    if (multiConditionColorListItem.SecondaryObservationConditionItem.HasUserIlluminant() &&
                        !HasSameUserIlluminant(multiConditionColorListItem.SecondaryObservationConditionItem, userIlluminantValue))
                    {
                        return false;
                    }
                    return true;
                // Any other IListItem kind is not subject to this filter and always passes.
                default:
                    return true;
            }
        }

        /// <summary>
        /// A null or empty condition name means the name is not compared. The data lists must have
        /// the same length and equal Wavelength and Spectrum values at every index, compared with
        /// != and no tolerance. Example: a condition of ("", [(400, a), (410, b)]) matches an
        /// illuminant of any name with exactly those two points in that order. The same points
        /// swapped fail.
        /// </summary>
        private bool HasSameUserIlluminant(Core.ObservationConditionItem obsItem, (string name, System.Collections.Generic.List<UserIlluminantData> dataList) userIlluminant)
        {
            // This returns false when the item has no user illuminant. Execute handles that case
            // before calling here, treating it as a pass.
            if (!obsItem.HasUserIlluminant())
            {
                return false;
            }
            var userIlluminantDoc = obsItem.UserIlluminant;
            if (!string.IsNullOrEmpty(userIlluminant.name) && !string.Equals(userIlluminantDoc.Name, userIlluminant.name))
            {
                return false;
            }
            // The lengths are compared first, so the index loop below cannot run past the end of
            // userIlluminant.dataList.
            if (userIlluminantDoc.DataList.Count() != userIlluminant.dataList.Count())
            {
                return false;
            }
            for (int i = 0; i < userIlluminantDoc.DataList.Count(); i++)
            {
                if (userIlluminantDoc.DataList[i].Wavelength != userIlluminant.dataList[i].Wavelength)
                {
                    return false;
                }
                if (userIlluminantDoc.DataList[i].Spectrum != userIlluminant.dataList[i].Spectrum)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
