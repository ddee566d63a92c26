/*
 * A MeasuredDataBuilder whose data attribute defaults to Demo; it adds nothing else.
 */
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class LoadedDataBuilder : MeasuredDataBuilder
    {
        public LoadedDataBuilder(DataAttribute at = DataAttribute.Demo) : base(at)
        {
        }
    }
}
