/*
 * Two immutable event argument types that carry a source Sample, a DataName and a sequence of
 * GroupTraits to leave out. Their fields and properties are the same, so a handler can tell a
 * copy-as-target request from a convert-to-target request only by the argument class. The
 * constructors store all three values as given, with no null checks, and the trait sequence is
 * held by reference.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Payload for a request to copy a sample as a target. Read-only once constructed.
    /// </summary>
    public class CopySampleAsTargetEventArgs : EventArgs
    {
        readonly Sample _originalData;
        readonly DataName _dataName;
        readonly IEnumerable<GroupTrait> _exceptedTraits;
        public CopySampleAsTargetEventArgs(Sample original, DataName dataName, IEnumerable<GroupTrait> exceptedTraits)
        {
            _originalData = original;
            _dataName = dataName;
            _exceptedTraits = exceptedTraits;
        }

        public Sample OriginalData => _originalData;
        public DataName DataName => _dataName;
        public IEnumerable<GroupTrait> ExceptedTraits => _exceptedTraits;
    }

    /// <summary>
    /// Same shape as CopySampleAsTargetEventArgs. Used when the sample is to be converted to a
    /// target rather than copied.
    /// </summary>
    public class ConvertSampleToTargetEventArgs : EventArgs
    {
        readonly Sample _originalData;
        readonly DataName _dataName;
        readonly IEnumerable<GroupTrait> _exceptedTraits;
        public ConvertSampleToTargetEventArgs(Sample original, DataName dataName, IEnumerable<GroupTrait> exceptedTraits)
        {
            _originalData = original;
            _dataName = dataName;
            _exceptedTraits = exceptedTraits;
        }

        public Sample OriginalData => _originalData;
        public DataName DataName => _dataName;
        public IEnumerable<GroupTrait> ExceptedTraits => _exceptedTraits;
    }
}
