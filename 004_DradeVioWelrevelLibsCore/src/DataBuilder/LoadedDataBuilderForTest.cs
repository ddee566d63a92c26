/*
 * Same Demo default as LoadedDataBuilder, but derived from MeasuredDataBuilderForTest instead of
 * MeasuredDataBuilder.
 */
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class LoadedDataBuilderForTest : MeasuredDataBuilderForTest
    {
        public LoadedDataBuilderForTest(DataAttribute at = DataAttribute.Demo) : base(at)
        {
        }
    }
}
