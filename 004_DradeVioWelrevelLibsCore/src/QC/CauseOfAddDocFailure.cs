namespace DradeVio.Welrevel.Libs.Core.QC
{
  /// <summary>
  /// The values that are set are powers of two (1, 2, 4, 16, 32, 64) and can be OR-ed together,
  /// although the enum has no [Flags] attribute. 8 is unused.
  /// </summary>
  public enum CauseOfAddDocFailure
  {
    None = 0,
    UserInfoNumLimit = 1,
    UserEquationNumLimit = 2,
    UserIlluminantNumLimit = 4,
    UserEquationSameName = 16, // 0x00000010
    UserIlluminantSameName = 32, // 0x00000020
    UserInfoSameName = 64, // 0x00000040
    // No native counterpart: the data-count limits of colorimetric data and 1/3-density tables (and their target arrays) that 015's data tree reports; nothing here sets them.
    OverMaxNumberOfDataTriplet = 128, OverMaxNumberOfAcc1 = 256, OverMaxNumberOfAcc3 = 512, OverMaxNumberOfDataTripletArray = 1024, OverMaxNumberOfAcc1Array = 2048, OverMaxNumberOfAcc3Array = 4096,
  }
}
