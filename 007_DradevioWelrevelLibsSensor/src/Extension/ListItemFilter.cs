/*
 * Decides whether a list item equals any IListItem in the condition array, serving as one IFilter
 * for tolerance-collection filtering. Before comparing, it strips CalcColorParameters from the
 * condition items for good and from the target for the duration of the check. When any condition
 * item has a user illuminant with an empty name, it compares a deep clone of the target whose user
 * illuminant names are blanked. The saved names and the detached parameters are put back after the
 * Equals check.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    // リストアイテムでフィルターをかけるクラスなのだ。
    public class ListItemFilter : IFilter
    {
        #region Private のフィールド
        /// <summary>
        /// Holds whatever SetCondition received; Execute reads it as an IListItem array, and any
        /// other type reads as null.
        /// </summary>
        private object _filteringCondition;
        #endregion
        #region IFilter members
        /// <summary>
        /// Returns this so the call can be chained right after construction.
        /// </summary>
        public IFilter SetCondition(object filteringCondition)
        {
            _filteringCondition = filteringCondition;
            return this;
        }

        public bool Execute(object target)
        {
            var listItems = _filteringCondition as IListItem[];

            // デバイス比較に使用することはないかもしれないが、比較する前にユーザー光源がある、ないを品目IDによる
            // 公差テーブル設定の配信用に常備させるため、機能停止する。
            foreach (var item in listItems)
            {
                // This clears the parameters on the condition items themselves and is not undone,
                // so the caller's array stays altered after the first call.
                var c = item as ColorListItem;
                if (c != null && HasCalcColorParameters(c))
                {
                    c.CalcColorParameters = null;
                }
            }

            var tmptarget = target as IListItem;

            // ユーザー光源名に何も情報が入っていないときはユーザー光源が存在しないとみなし品目の絞込み対象外とする。
            var flg = listItems.Any(x => HasUserIlluminantNameNullOrEmpty(x));
            (string Primary, string Secondary)? userIlluminantNameSets = null;
            // Blanking the clone's names to empty lets it equal a condition item whose user
            // illuminant name is empty, while the original target keeps its names; the clone's
            // previous names are saved in the tuple.
            if (flg == true)
            {
                tmptarget = tmptarget.DeepClone();

                userIlluminantNameSets = SeUserIlluminantName(ref tmptarget, string.Empty, string.Empty);
            }

            // 計算式での基準側測色値を指定しているIListItemには計算式で参照する基準側測色値情報が別途配信されるため、
            // 配信用に常備させるべくユーザーデータベースの品目テーブルからは情報の除去を行う
            CalcColorParameterCollection calcColorParameterCollection = null;
            // Without a deep clone this detaches the parameters from the caller's own target
            // object; they are reattached after the comparison.
            if (HasCalcColorParameters(tmptarget))
            {
                calcColorParameterCollection = GetCalcColorParameters(tmptarget);
                SetCalcColorParameters(ref tmptarget, null);
            }

            if (listItems == null || tmptarget == null)
            {
                return false;
            }

            bool ret = listItems.Any(x => x.Equals(tmptarget));

            if (flg == true)
            {
                userIlluminantNameSets = SeUserIlluminantName(ref tmptarget, userIlluminantNameSets.Value.Primary, userIlluminantNameSets.Value.Secondary);
            }

            if (calcColorParameterCollection != null)
            {
                SetCalcColorParameters(ref tmptarget, calcColorParameterCollection);
            }

            return ret;
        }
        #endregion

        private bool HasCalcColorParameters(IListItem listItem)
        {
            var iListItem = listItem as ColorListItem;

            return iListItem != null && iListItem.CalcColorParameters != null;
        }

        private CalcColorParameterCollection GetCalcColorParameters(IListItem listItem)
        {
            var iListItem = listItem as ColorListItem;

            if (iListItem != null)
            {
                return iListItem.CalcColorParameters;
            }

            return null;
        }

        private void SetCalcColorParameters(ref IListItem listItem, CalcColorParameterCollection calcColorParameters)
        {
            var iListItem = listItem as ColorListItem;

            if (iListItem != null)
            {
                iListItem.CalcColorParameters = calcColorParameters;
            }
        }

        /// <summary>
        /// An ICalcColorListItem is checked through its single observation condition, and a
        /// multi-condition item counts if either of its conditions does; any other item type gives
        /// false.
        /// </summary>
        private bool HasUserIlluminantNameNullOrEmpty(IListItem listItem)
        {
            var normalItem = listItem as ICalcColorListItem;

            if (normalItem != null)
            {
                return HasUserIlluminantNameNullOrEmpty(normalItem.ObservationConditionItem);
            }

            var complexItem = listItem as IMultiConditionColorListItem;

            return complexItem != null && (HasUserIlluminantNameNullOrEmpty(complexItem.PrimaryObservationConditionItem) ||
                    HasUserIlluminantNameNullOrEmpty(complexItem.SecondaryObservationConditionItem));
        }

        private bool HasUserIlluminantNameNullOrEmpty(ObservationConditionItem observationConditionItem)
        {
            // A condition without a user illuminant never counts as empty-named.
            if (observationConditionItem.HasUserIlluminant() == false)
            {
                return false;
            }

            return string.IsNullOrEmpty(observationConditionItem.UserIlluminant.Name);
        }

        /// <summary>
        /// Writes the given names and returns the previous ones; a missing user illuminant leaves
        /// its slot null, and a single-condition item leaves Secondary null and ignores
        /// secondaryname.
        /// </summary>
        private (string Primary, string Secondary) SeUserIlluminantName(ref IListItem listItem, string primaryName, string secondaryname)
        {
            (string Primary, string Secondary) result = (null, null);
            var normalItem = listItem as ICalcColorListItem;

            if (normalItem != null)
            {
                var observationConditionItem = normalItem.ObservationConditionItem;
                result.Primary = SeUserIlluminantName(ref observationConditionItem, primaryName);
            }
            else
            {
                var complexItem = listItem as IMultiConditionColorListItem;
                if (complexItem != null)
                {
                    var poci = complexItem.PrimaryObservationConditionItem;
                    result.Primary = SeUserIlluminantName(ref poci, primaryName);
                    var soci = complexItem.SecondaryObservationConditionItem;
                    result.Secondary = SeUserIlluminantName(ref soci, secondaryname);
                }
            }
            return result;
        }

        private string SeUserIlluminantName(ref ObservationConditionItem observationConditionItem, string name)
        {
            if (observationConditionItem.HasUserIlluminant() == false)
            {
                return null;
            }
            string value = observationConditionItem.UserIlluminant.Name;
            observationConditionItem.UserIlluminant.Name = name;
            return value;
        }
    }
}
