/*
 * Subclass of TargetBuilder that passes its MeasuredDataBuilderForTest to the base constructor and
 * also keeps it in a field typed as the test builder.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
  public class TargetBuilderForTest : TargetBuilder
  {
    /// <summary>
    /// Holds the same instance that the base constructor received.
    /// </summary>
    private MeasuredDataBuilderForTest _dataBuilderForTest;

    public TargetBuilderForTest(MeasuredDataBuilderForTest builder) : base(builder)
    {
      _dataBuilderForTest = builder;
    }
  }
}
