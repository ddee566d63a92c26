/*
 * Holds a feature code together with a fixed date; both are read-only once constructed.
 */
using System;

namespace Licensing
{
    public class DummyLicenseHistory
    {
        public DummyLicenseHistory(int featureCode)
        {
            FeatureHistory = featureCode;
            // A default DateTime is DateTime.MinValue, so date always holds that value, whatever
            // the feature code.
            date = new DateTime().Date;
        }

        public int FeatureHistory { get; }
        public DateTime date { get; }
    }

}
