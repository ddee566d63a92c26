/*
 * Supplies fixed style metadata for the Hunter Lab graph canvas item through ICanvasItemStyle. The
 * constructor fills every field once, and each property only returns its stored field, so an
 * instance never changes after it is built.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ICanvasItemStyleを実装するハンターLabグラフのスタイルオブジェクト
    /// </summary>
    public class HunterLabGraphStyle : ICanvasItemStyle
    {
        #region private全般
        private readonly CanvasItemCode _itemId;
        private readonly string _iconStyleId;
        private readonly string _customStyleId;
        private readonly string _displayString;
        private readonly CanvasObjectType _objectType;

        #endregion

        #region コンストラクタ
        public HunterLabGraphStyle()
        {
            // The item code ties this style to the Hunter Lab item, and the object type places it
            // among graphs rather than data or shape objects.
            this._itemId = CanvasItemCode.HunterLab;
            this._iconStyleId = "Chart";
            this._customStyleId = "Graph";
            // The localized name is looked up once, here, and kept in a field, so this instance
            // keeps the text of the language active when it was created.
            this._displayString = TheGlobalization.Default.T(IDString.CanvasItemStyle_HunterLabGraph);
            this._objectType = CanvasObjectType.Graph;
        }

        #endregion

        #region 公開プロパティ
        public CanvasItemCode ItemId
        {
            get
            {
                return this._itemId;
            }
        }

        public string ItemIconStyleId
        {
            get
            {
                return this._iconStyleId;
            }
        }

        public string ItemCustomStyleId
        {
            get
            {
                return this._customStyleId;
            }
        }

        public string DisplayString
        {
            get
            {
                return this._displayString;
            }
        }

        public CanvasObjectType ObjectType
        {
            get
            {
                return this._objectType;
            }
        }

        #endregion
    }
}
