/*
 * Describes how the statistic label appears in the canvas item catalogue: its item code, its icon
 * and custom style ids, its localized display name and the data object type. Each value is fixed
 * when the instance is created.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class StatisticLabelStyle : ICanvasItemStyle
    {
        private readonly CanvasItemCode _itemType = CanvasItemCode.StatisticLabel;
        private readonly string _iconStyleId = "WelrevelPluginStatisticLabelIcon";
        private readonly string _customStyleId = "WelrevelPluginStatisticLabelCustomType";
        /// <summary>
        /// The translation is looked up once per instance, so a later change of language does not
        /// affect an existing style.
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T("StatisticLabelStyle_DisplayString");
        private readonly CanvasObjectType _objectType = CanvasObjectType.Data;

        public CanvasItemCode ItemId => _itemType;

        public string ItemIconStyleId => _iconStyleId;

        public string ItemCustomStyleId => _customStyleId;

        public string DisplayString => _displayString;

        public CanvasObjectType ObjectType => _objectType;
    }
}
