/*
 * Keeps a tag collection beside a baseline snapshot, reports Modified by comparing the two, and on
 * Apply passes the current value to the callback, then re-baselines.
 */
using DradeVio.Welrevel.Libs.Core;
using System;

namespace DradeVio.Welrevel.Libs.Nx
{

    public class ApplicableDataTagCollectionProperty
    {

        private DataTagCollection _original;

        private DataTagCollection _value;

        private Action<DataTagCollection> _onApply;

        public bool Modified => !_original.IsSame(_value);

        public DataTagCollection Value => _value;

        public ApplicableDataTagCollectionProperty(DataTagCollection value, Action<DataTagCollection> onApply)
        {
            _value = new DataTagCollection(value.DataTags);
            _original = new DataTagCollection(_value.DataTags);
            _onApply = onApply;
        }

        public void Apply()
        {
            _onApply?.Invoke(_value);
            // This runs after the callback, so if the callback throws, the baseline keeps its old
            // state.
            _original = new DataTagCollection(_value.DataTags);
        }

    }

}
