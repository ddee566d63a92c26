/*
 * Describes the delta Hunter Lab graph canvas item through ICanvasItemStyle. The constructor fills
 * five read-only fields once, and each property returns one of them, so the values never change
 * after construction.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DeltaHunterLabGraphStyle : ICanvasItemStyle
    {   
        /// <summary>
        /// コントロールストラクチャーの拡張プロパティ。
        /// ストラクチャーの種類で識別する
        /// </summary>
        private readonly CanvasItemCode ItemCode_Custom;

        /// <summary>
        /// アイコンパスのオリジナル文字列
        /// </summary>
        private readonly string ItemScheme_Icon;

        /// <summary>
        /// カスタムコントロールを使用する場合の『名前空間.型名』
        /// </summary>
        private readonly string ItemScheme_Custom;

        /// <summary>
        /// ストラクチャーの表示名
        /// </summary>
        private readonly string ItemDisplayString;

        /// <summary>
        /// オブジェクトの種類
        /// </summary>
        private readonly CanvasObjectType ItemObjectType;

        public DeltaHunterLabGraphStyle()
        {
            // Item code and object type together tell consumers this is the DeltaHunterLab kind of
            // graph item.
            ItemCode_Custom = CanvasItemCode.DeltaHunterLab;
            ItemScheme_Icon = "resources/Icon/DeltaHunterLabGraph.png";
            // A plain string matching the full name of DeltaHunterLabGraphModel, so renaming or
            // moving that class won't update it.
            ItemScheme_Custom = "DradeVio.Welrevel.Libs.Nx.CanvasItem.DeltaHunterLabGraphModel";
            // Resolved once by resource ID, so DisplayString keeps the text current when this
            // style was built.
            ItemDisplayString = TheGlobalization.Default.T((IDString)"rsDeltaHunterLabGraph");
            ItemObjectType = CanvasObjectType.Graph;
        }

        public CanvasItemCode ItemId
        {
            get { return ItemCode_Custom; }
        }

        public string ItemIconStyleId
        {
            get { return ItemScheme_Icon; }
        }

        public string ItemCustomStyleId
        {
            get { return ItemScheme_Custom; }
        }

        public string DisplayString
        {
            get { return ItemDisplayString; }
        }

        public CanvasObjectType ObjectType
        {
            get { return ItemObjectType; }
        }
    }
}
