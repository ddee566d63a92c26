namespace DradeVio.Welrevel.Libs.Sensor
{
  /// <summary>
  /// センサーから取得できた校正データの格納クラス
  /// </summary>
  public class CalibrationDataInfo
  {
    /// <summary>
    /// ch番号
    /// </summary>
    public int ChNumber { get; set; } = -1;
    /// <summary>
    /// ch名称
    /// </summary>
    public string ChName { get; set; } = string.Empty;
    /// <summary>
    /// 校正データ１
    /// </summary>
    public double Item1 { get; set; } = 0d;
    /// <summary>
    /// 校正データ２
    /// </summary>
    public double Item2 { get; set; } = 0d;
    /// <summary>
    /// 校正データ３
    /// </summary>
    public double Item3 { get; set; } = 0d;
    /// <summary>
    /// 値が設定されているかどうか
    /// </summary>
    public bool HasValue { get; set; } = false;

    /// <summary>
    /// ch番号(表示用)
    /// </summary>
    public string ChNumberDispString
    {
      // Pads to two characters, so 3 shows as "03", 12 as "12", and the default -1 as "-1".
      get { return ChNumber.ToString().PadLeft(2, '0'); }
    }

    /// <summary>
    /// 初期化を行います。
    /// </summary>
    public CalibrationDataInfo()
    {
    }

    /// <summary>
    /// 本クラスのインスタンスの深いコピーを作成して返します
    /// </summary>
    /// <returns></returns>
    public CalibrationDataInfo DeepCopy()
    {
      // Every member is a value type or an immutable string, so copying the fields is enough for
      // an independent copy.
      return new CalibrationDataInfo()
      {
        ChNumber = this.ChNumber,
        ChName = this.ChName,
        Item1 = this.Item1,
        Item2 = this.Item2,
        Item3 = this.Item3,
        HasValue = this.HasValue
      };
    }
  }
}
