namespace DradeVio.Welrevel.Libs.Core
{
  /// <summary>
  /// Where a data item came from. Value 5 is unused. Each *_Copy member is its source value plus 8
  /// from Demo through Averaged (0 to 8, 3 to 11), but Uploaded_Copy is 12, which is Uploaded (6)
  /// plus 6.
  /// </summary>
  public enum DataAttribute
  {
    Demo = 0,
    Measured = 1,
    ManualInput = 2,
    Averaged = 3,
    Copied = 4,
    Uploaded = 6,
    DemoAveraged = 7,
    Demo_Copy = 8,
    Measured_Copy = 9,
    ManualInput_Copy = 10, // 0x0000000A
    Averaged_Copy = 11, // 0x0000000B
    Uploaded_Copy = 12, // 0x0000000C
    DemoAveraged_Copy = 13, // 0x0000000D
    // No native counterpart: the old measurement files' data kinds and the total/daily reference targets.
    Spectrophotometric = 14, SpectralColor = 15, MultiBand = 16, ColorCollection = 17, Reflection = 18, MultiBandReflectance = 19,
    RefTarget_Total = 20, RefValTarget_Total = 21, RefTarget_Daily = 22, RefValTarget_Daily = 23,
    // No native counterpart: the averaged and accessor-array density targets that 015's data tree keeps from switching between sample and target.
    Acc1TargetWithAverage = 24, Acc3TargetWithAverage = 25, Acc1AccessorableArray = 26, Acc3AccessorableArray = 27,
    // No native counterpart: background data and its temporary values, whose date is their creation date (CM-700d targets, 008).
    Background = 28, BackgroundTempValue = 29,
  }
}
