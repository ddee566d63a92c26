using DradeVio.Welrevel.Libs.Gui.CanvasElements;


namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
  /// <summary>
  /// 色相値グラフビューモデル
  /// </summary>
  public class HueValueGraphViewModel
  {
    #region フィールド
    private HueValueGraphModel _hueValueGraphModel;
    #endregion
    
    #region インスタンス
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HueValueGraphViewModel()
    {
      // グラフモデルの初期化
      _hueValueGraphModel = new HueValueGraphModel();
    }
    #endregion

    /// <summary>
    /// グラフの設定をセットします。
    /// </summary>
    /// <param name="graphModel"> グラフ設定 </param>
    public void SetGraphModel(HueValueGraphModel graphModel)
    {
      // The argument is stored as given, with no null check, and replaces the default model.
      _hueValueGraphModel = graphModel;
    }

    /// <summary>
    /// グラフの設定を取得します。
    /// </summary>
    public HueValueGraphModel GraphModel { get { return _hueValueGraphModel; } }

    /// <summary>
    /// アイテムが表すモデルを返します。
    /// </summary>
    /// <returns> グラフ設定 </returns>
    public ICanvasItemModel GetCanvasItemModel()
    {
      // Returns the current graph model itself, so the canvas shares the settings instead of
      // getting a copy.
      return _hueValueGraphModel;
    }
  }
}
