using DradeVio.Welrevel.Libs.Core.Property;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor
{
  /// <summary>
  /// 校正測定条件一覧
  /// </summary>
  public class CalibrationMeasurementConditionCollection : IReadOnlyList<CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition>
  {
    /// <summary>
    /// 校正測定条件
    /// </summary>
    public class CalibrationMeasurementCondition
    {
      /// <summary>
      /// 初期化を行います。
      /// </summary>
      public CalibrationMeasurementCondition()
      {
        // -1 is outside the named enum values and marks the UV cut as not yet set; the other
        // properties keep the default of their type.
        this.UvCut = (Core.Property.UvCutEnum)(-1);
      }

      /// <summary>
      /// 測定方式を取得します。
      /// </summary>
      public MeasuredType MeasurementType { get; set; }

      /// <summary>
      /// 測色モードを取得します。
      /// </summary>
      public MeasurementMode MeasurementMode { get; set; }

      /// <summary>
      /// 測定エリアを取得します。
      /// </summary>
      public MeasurementArea MeasurementArea { get; set; }

      /// <summary>
      /// 正反射含有を取得します。
      /// </summary>
      public SpecularComponent SpecularComponent { get; set; }

      /// <summary>
      /// 測光モードを取得します。
      /// </summary>
      public UvCondition UvCondition { get; set; }

      /// <summary>
      /// UVカットを取得します。
      /// </summary>
      public UvCutEnum UvCut { get; set; }
    }

    /// <summary>
    /// 内部リスト。
    /// </summary>
    private List<CalibrationMeasurementCondition> _items;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="collection">測定条件の新しい要素を格納するコレクション</param>
    public CalibrationMeasurementConditionCollection(IEnumerable<CalibrationMeasurementCondition> collection)
    {
      // The items are copied into a new list, so later changes to the source collection do not
      // show here. A null collection throws here.
      _items = new List<CalibrationMeasurementCondition>(collection);
    }

    /// <summary cref="IReadOnlyList{T}.this[int]">
    /// 指定されたインデックスにある要素を取得します。
    /// </summary>
    /// <param name="index">取得する要素のインデックス。</param>
    /// <returns>指定されたインデックスにある要素。</returns>
    public CalibrationMeasurementCondition this[int index] => _items[index];

    /// <summary cref="IReadOnlyCollection{T}.Count">
    ///  コレクション内にある要素数を取得します。
    /// </summary>
    /// <returns>コレクション内にある要素数。</returns>
    public int Count => _items.Count();

    #region IEnumerable

    /// <summary cref="IReadOnlyList{T}.GetEnumerator">
    /// 反復子を返します。
    /// </summary>
    /// <returns>反復子</returns>
    public IEnumerator<CalibrationMeasurementCondition> GetEnumerator()
    {
      // The collection exposes no Add or Remove, so the contents stay fixed after construction,
      // though each condition object is still mutable.
      return _items.GetEnumerator();
    }

    /// <summary cref="IReadOnlyList{T}.GetEnumerator">
    /// 反復子を返します。
    /// </summary>
    /// <returns>反復子</returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return _items.GetEnumerator();
    }

    #endregion
  }
}
