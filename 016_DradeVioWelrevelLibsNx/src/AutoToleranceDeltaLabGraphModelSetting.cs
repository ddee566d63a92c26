using System.Linq;
using Gui = DradeVio.Welrevel.Libs.Gui;
using Core = DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx
{
    using MarkerSeriesStyleInfoKey = CanvasItem.MarkerSeriesStyleInfoCollection;
    using MarkerSeriesStyleInfoValue = CanvasItem.MarkerSeriesStyleInfo;

    /// <summary>
    /// InitialMarkerSetting must run before either getter. Until then both collections are null,
    /// and the LINQ calls throw ArgumentNullException.
    /// </summary>
    public static class AutoToleranceDeltaLabGraphModelSetting
    {
        private static MarkerSeriesStyleInfoKey _markerStyleInfo;
        private static MarkerSeriesStyleInfoKey _markerStyleInfoForTarget;

        /// <summary>
        /// マーカー初期設定
        /// </summary>
        public static void InitialMarkerSetting()
        {
            _markerStyleInfo = new MarkerSeriesStyleInfoKey();
            _markerStyleInfoForTarget = new MarkerSeriesStyleInfoKey();
            // i counts only the traits that are kept, so colors are taken in order from index 0
            // with no gaps. Each color array needs at least as many entries as there are kept
            // traits, or indexing throws.
            var i = 0;
            string gameName = string.Empty;// タイトルは空白
            foreach (var groupTrait in Core.GroupTraitCollection.AllGroupTrait())
            {
                // A trait with no trait is always kept. Other traits are kept only when they are
                // not multi-angle 6-angle DP.
                if (groupTrait.IsNoTrait || ! GroupTraitSettingModel.IsMultiAngle6AnglesDP(groupTrait.Property))
                {
                    // Sample series get circles and target series get squares. Both use the same
                    // size entry and the same color index, so a trait's sample and target series
                    // pair up.
                    _markerStyleInfo.Add(new CanvasItem.MarkerSeriesStyleInfoItem(groupTrait, new MarkerSeriesStyleInfoValue(Gui.CanvasElements.HtMarkerStyle.Circle, CanvasItem.MarkerSize.MarkerSizeConvertList[2].MarkerSize, CanvasItem.CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[i], System.Drawing.Color.Transparent, true, gameName)));
                    _markerStyleInfoForTarget.Add(new CanvasItem.MarkerSeriesStyleInfoItem(groupTrait, new MarkerSeriesStyleInfoValue(Gui.CanvasElements.HtMarkerStyle.Square, CanvasItem.MarkerSize.MarkerSizeConvertList[2].MarkerSize, CanvasItem.CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[i], System.Drawing.Color.Transparent, true, gameName)));
                    i++;
                }
            }
        }
        
        public static MarkerSeriesStyleInfoValue GetMarkerSeriesStyleInfo(Core.GroupTrait groupTrait)
        {
            var selectinItems = _markerStyleInfo.Where(item => item.GroupTrait.Equals(groupTrait));
            if (!selectinItems.Any())
            {
                // An unknown trait falls back to the first entry. If no trait was kept at all,
                // First throws InvalidOperationException.
                return _markerStyleInfo.First().MarkerSeriesStyleInfo;
            }
            return selectinItems.First().MarkerSeriesStyleInfo;
        }

        public static MarkerSeriesStyleInfoValue
            GetMarkerSeriesStyleInfoForTarget(Core.GroupTrait groupTrait)
        {
            var selectinItems = _markerStyleInfoForTarget.Where(item => item.GroupTrait.Equals(groupTrait));
            if (!selectinItems.Any())
            {
                // This is the same fallback for target styles. It throws when the collection is
                // empty.
                return _markerStyleInfoForTarget.First().MarkerSeriesStyleInfo;
            }
            return selectinItems.First().MarkerSeriesStyleInfo;
        }
    }
}
