/*
 * Subclass of SampleBuilder that passes its MeasuredDataBuilderForTest to the base constructor and
 * also keeps it in a field typed as the test builder.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
  public class SampleBuilderForTest : SampleBuilder
  {
    /// <summary>
    /// Holds the same instance that the base constructor received.
    /// </summary>
    private MeasuredDataBuilderForTest _dataBuilderForTest;

    public SampleBuilderForTest(MeasuredDataBuilderForTest builder) : base(builder)
    {
      _dataBuilderForTest = builder;
    }
  }
}
