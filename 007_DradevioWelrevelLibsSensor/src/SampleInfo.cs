/*
 * Holds an id, a MeasuredDataUUID and a related target id as plain settable values with no
 * validation; both ints start at 0 and DataUUID at its type's default.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SampleInfo
    {
        private int _id;
        private MeasuredDataUUID _dataUuid;
        private int _relationTargetId;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public MeasuredDataUUID DataUUID
        {
            get { return _dataUuid; }
            set { _dataUuid = value; }
        }

        public int RelationTargetId
        {
            get { return _relationTargetId; }
            set { _relationTargetId = value; }
        }
    }
}
