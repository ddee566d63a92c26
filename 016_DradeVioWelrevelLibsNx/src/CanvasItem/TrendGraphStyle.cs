/*
 * Describes, in fixed read-only values, how a trend graph item appears on the canvas, exposed
 * through ICanvasItemStyle. The constructor sets every field once: item code Trend, icon and
 * custom style ids taken from resources, a display string, and object type Graph. Each property
 * returns one of these fields and nothing changes them afterwards, so every instance reports the
 * same values.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using CanvasItemCode = DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode;
using CanvasObjectType = DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// トレンドグラフ見た目情報定義クラス
    /// トレンドグラフFigure,Containerで使用する見た目情報を定義
    /// </summary>
    public class TrendGraphStyle : ICanvasItemStyle
    {
        #region プライベート変数
        /// <summary>
        /// アイテムのIdentifier
        /// </summary>
        private readonly CanvasItemCode CanvasItemTypeCode;

        /// <summary>
        /// 表示するアイコンのIdentifier
        /// </summary>
        private readonly string IconStyleId;

        /// <summary>
        /// カスタムグラフ表示のためのIdentifier
        /// </summary>
        private readonly string CustomStyleId;

        /// <summary>
        /// DisplayString
        /// </summary>
        private readonly string DisplayStringId;

        /// <summary>
        /// オブジェクト種別
        /// </summary>
        private readonly CanvasObjectType ObjType;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public TrendGraphStyle()
        {
            // メンバ初期化
            CanvasItemTypeCode = CanvasItemCode.Trend;
            // The icon and custom style ids are stored as the raw resource strings, unlike the
            // display string below, which goes through TheGlobalization.
            IconStyleId = Properties.Resources.TrendGraphItemImageId;
            CustomStyleId = Properties.Resources.TrendGraphItemSmall;
            // The string is obtained from TheGlobalization.Default.T once, at construction, so
            // this instance keeps the result from that moment even if T would return something
            // else later.
            DisplayStringId = TheGlobalization.Default.T(Properties.Resources.FigureItemTrendGraph);
            ObjType = CanvasObjectType.Graph;
        }
        #endregion
        #region パブリックプロパティ
        /// <summary>
        /// アイテムのIdentifier
        /// </summary>
        public CanvasItemCode ItemId
        {
            get { return this.CanvasItemTypeCode; }
        }
        /// <summary>
        /// アイコンのIdentifier
        /// </summary>
        public string ItemIconStyleId
        {
            get { return this.IconStyleId; }
        }
        /// <summary>
        /// カスタム表示のためのIdentifier
        /// </summary>
        public string ItemCustomStyleId
        {
            get { return this.CustomStyleId; }
        }
        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DisplayString
        {
            // Despite the field's name, this is the text produced in the constructor, not a
            // resource key.
            get { return this.DisplayStringId; }
        }
        /// <summary>
        /// オブジェクト種別
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return this.ObjType; }
        }
        #endregion
    }
}
