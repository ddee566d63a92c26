using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 測光・スペクトルプロットのスタイル
    /// </summary>
    public class SpectralGraphStyle : ICanvasItemStyle
    {
        /// <summary>キャンバス要素コード</summary>
        private readonly CanvasItemCode _itemId = CanvasItemCode.Spectrum;
        /// <summary>キャンバスに登録するアイコン画像のリソースID</summary>
        private readonly string _iconStyleId = "BarChartIcon";
        /// <summary>配色を指定する為のスタイルID</summary>
        private readonly string _customStyleId = "paletteSortC";
        /// <summary>キャンバス要素を選択する為のポップアップに表記する文字列</summary>
        private readonly string _displayString = TheGlobalization.Default.T(Properties.Resources.ID_100000724_SpectralGraph);
        /// <summary>キャンバスに配置された、このキャンバス要素の面積のグローバル/ローカルを指定する</summary>
        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;

        /// <inheritdoc />
        public CanvasItemCode ItemId { get { return _itemId; } }
        /// <inheritdoc />
        public string ItemIconStyleId { get { return _iconStyleId; } }
        /// <inheritdoc />
        public string ItemCustomStyleId {  get { return _customStyleId; } }
        /// <inheritdoc />
        public string DisplayString { get { return _displayString; } }
        /// <inheritdoc />
        public CanvasObjectType ObjectType => _objectType;
    }
}
