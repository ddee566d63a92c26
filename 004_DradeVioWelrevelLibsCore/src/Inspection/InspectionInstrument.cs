/*
 * Plain mutable record of one instrument's inventory data: its ID, whether it is in use, and its
 * next and last inspection dates. InspectionExecutionResult reads the usage flag and both dates
 * from it when it builds a display status. The static None instance describes an instrument that
 * is not in use and has no dates.
 */
using System;


namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// 装置在庫情報
    /// </summary>
    public class InspectionInstrument
    {
        private string _id;
        private bool _isUsing;
        private DateTimeOffset? _nextInspectionDate;
        private DateTimeOffset? _lastInspectionDate;

        /// <summary>
        /// Stores each argument as given, with no checks. Either date may be null;
        /// InspectionExecutionResult never treats a null next date as expired.
        /// </summary>
        public InspectionInstrument(string id, bool isUsing, DateTimeOffset? nextInspectionDate, DateTimeOffset? lastInspectionDate)
        {
            this.ID = id;
            this.IsUsing = isUsing;
            this.NextInspectionDate = nextInspectionDate;
            this.LastInspectionDate = lastInspectionDate;
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// 使用する・使用しない
        /// </summary>
        public bool IsUsing
        {
            get { return _isUsing; }
            set
            {
                _isUsing = value;
            }
        }

        /// <summary>
        /// 次回点検日時
        /// </summary>
        public DateTimeOffset? NextInspectionDate
        {
            get { return _nextInspectionDate; }
            set
            {
                _nextInspectionDate = value;
            }
        }

        /// <summary>
        /// 前回点検日時
        /// </summary>
        public DateTimeOffset? LastInspectionDate
        {
            get { return _lastInspectionDate; }
            set
            {
                _lastInspectionDate = value;
            }
        }


        /// <summary>
        /// 点検装置なし
        /// </summary>
        public static readonly InspectionInstrument None = new InspectionInstrument(string.Empty, false, null, null);
    }
}
