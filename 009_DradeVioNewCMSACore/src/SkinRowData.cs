/*
 * Wraps one skin measurement as a data grid row. The grid asks for each column by name through the
 * indexer, and the row computes that column's value on demand from the stored skin data and
 * observation condition.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class SkinRowData
    {
        private ISkinData _originalData;
        private IEnumerable<SkinListItem> _items;
        private ObservationConditionItem _obsCon;
        private bool _isOutlier;

        public SkinRowData(ISkinData originalData, IEnumerable<SkinListItem> items, ObservationConditionItem obsCon, string datatypeString) : this(originalData, items, obsCon, datatypeString, false)
        {

        }
        public SkinRowData(ISkinData originalData, IEnumerable<SkinListItem> items, ObservationConditionItem obsCon, string datatypeString, bool isOutlier)
        {
            _originalData = originalData;
            _items = items;
            DataTypeString = datatypeString;
            _obsCon = obsCon;
            _isOutlier = isOutlier;
        }

        /// <summary>
        /// 保持しているスキンデータを取得する
        /// </summary>
        public ISkinData Original { get { return _originalData; } }


        public bool IsOutlier { get { return _isOutlier; } }
        public string DataTypeString { get; }

        // DataGridRowのインデクサ機能を満たすためのGetPropertyメソッドです。
        public object this[string item]
        {
            get
            {
                // Nothing is cached; every read computes the value again.
                return GetCalculateResult(item);
            }
        }

        /// <summary>
        /// スキンリストアイテム名を入力し、スキンデータから計算値を取得します。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private object GetCalculateResult(string item)
        {
            // Matching is by DisplayedName; when names repeat, the first item wins, and items is
            // enumerated again on every lookup.
            SkinListItem skinListItem = _items.FirstOrDefault(x => x.DisplayedName == item);
            if (skinListItem == null)
            {
                // A column name with no matching item shows the not-available result instead of
                // throwing.
                return new NotAvailableEvaluationResult().ToDispObject();
            }

            return _originalData.GetCalculateResult(skinListItem, _obsCon).ToDispObject();
        }
    }
}
