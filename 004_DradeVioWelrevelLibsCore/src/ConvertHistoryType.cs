/*
 * Four kinds of conversion or copy between sample and target, numbered 0 to 3 in declaration
 * order.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum ConvertHistoryType
  {
    ConvertSampleToTarget,
    ConvertTargetToSample,
    CopySampleToTarget,
    CopyTargetToSample,
  }
}
