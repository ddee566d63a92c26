/*
 * Immutable record of one inspection outcome: when it happened, its result and its type. The
 * constructor fixes all three, and they are exposed read-only through IInspectionResultInfo.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// TableResultData用
    /// </summary>
    public class InspectionResultInfo : IInspectionResultInfo
    {
        private readonly DateTime _dateTime;
        private readonly InspectionResultEnum _inspectionResultEnum;
        private readonly InspectionType _inspectionType;

		/// <summary>
		/// Values are stored as given. The time is a DateTime, not a DateTimeOffset like the dates
		/// in InspectionInstrument.
		/// </summary>
		public InspectionResultInfo(DateTime dateTime, InspectionResultEnum inspectionResultEnum, InspectionType inspectionType)
        {
            _dateTime = dateTime;
            _inspectionResultEnum = inspectionResultEnum;
            _inspectionType = inspectionType;
        }

        public DateTime DateTime
        {
            get { return _dateTime; }
        }

        public InspectionResultEnum ResultEnum
        {
            get { return _inspectionResultEnum; }
        }

        public InspectionType InspectionType
        {
            get { return _inspectionType; }
        }
    }
}
