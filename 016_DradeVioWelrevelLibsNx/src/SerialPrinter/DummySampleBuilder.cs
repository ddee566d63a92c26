/*
 * Builds a SampleBuilder from a MeasuredDataBuilderForTest by passing it straight to the base
 * constructor and adds no behavior of its own.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;

namespace DradeVio.Welrevel.Libs.Nx.SerialPrinter
{
    public class DummySampleBuilder : SampleBuilder
    {
        public DummySampleBuilder(MeasuredDataBuilderForTest builder) : base(builder)
        {
        }
    }
}
