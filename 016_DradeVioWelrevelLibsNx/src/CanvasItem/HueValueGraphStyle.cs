/*
 * Supplies fixed style metadata for the hue-value graph canvas item: its item code, icon and
 * custom style ids, translated label and graph object type. Every value is set once in the
 * parameterless constructor into readonly fields and handed back unchanged by the getters.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
  /// <summary>
  /// スタイル情報
  /// </summary>
  public class HueValueGraphStyle : ICanvasItemStyle
  {
    #region フィールド
    private readonly CanvasItemCode _mItemId;
    private readonly string _mItemIconStyleId;
    private readonly string _mItemCustomStyleId;
    private readonly string _mDisplayString;
    private readonly CanvasObjectType _mObjectType;
    #endregion

    #region インスタンス
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HueValueGraphStyle()
    {
      _mItemId = CanvasItemCode.HueValue;
      // The icon id and the in-canvas custom style id use the same key string.
      _mItemIconStyleId = "hue-value";
      _mItemCustomStyleId = "hue-value";
      // The translated label is fetched once here and kept in the field, so DisplayString does not
      // query the translation again.
      _mDisplayString = TheGlobalization.Default.T("@sHueValueGraph");
      _mObjectType = CanvasObjectType.Graph;
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// Canvas Item Codeを返します。
    /// </summary>
    public CanvasItemCode ItemId
    {
      get { return _mItemId; }
    }

    /// <summary>
    /// CanvasTabで使用すアイコンIDを返します。
    /// </summary>
    public string ItemIconStyleId
    {
      get { return _mItemIconStyleId; }
    }

    /// <summary>
    /// Canvas内で適用するアイテム用StyleIDを返します。
    /// </summary>
    public string ItemCustomStyleId
    {
      get { return _mItemCustomStyleId; }
    }

    /// <summary>
    /// 画面表示用ラベルを返します。
    /// </summary>
    public string DisplayString
    {
      get { return _mDisplayString; }
    }

    /// <summary>
    /// オブジェクトタイプ
    /// </summary>
    public CanvasObjectType ObjectType
    {
      get { return _mObjectType; }
    }
    #endregion
  }
}
