/*
 * Builds and serves per-group marker styles for a graph. InitialMarkerSetting fills two shared
 * static collections: circles for sample series and squares for target series. The two getters
 * look up a group trait's style, falling back to the first entry when none matches.
 * InitialMarkerSetting must run before either getter, since until then both collections are null.
 */
using System.Linq;
using Gui = DradeVio.Welrevel.Libs.Gui;
using Core = DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx
{
    public static class AutoToleranceDeltaLabGraphModelSetting
    {
        private static CanvasItem.MarkerSeriesStyleInfoCollection _markerStyleInfo;
        private static CanvasItem.MarkerSeriesStyleInfoCollection _markerStyleInfoForTarget;

        /// <summary>
        /// マーカー初期設定
        /// </summary>
        public static void InitialMarkerSetting()
        {
            _markerStyleInfo = new CanvasItem.MarkerSeriesStyleInfoCollection();
            _markerStyleInfoForTarget = new CanvasItem.MarkerSeriesStyleInfoCollection();
            // i advances only for kept traits, so colors are taken consecutively. For example, if
            // the second trait is skipped, the third trait gets color index 1.
            var i = 0;
            string legendString = string.Empty;// タイトルは空白
            foreach (var groupTrait in Core.GroupTraitCollection.AllGroupTrait())
            {
                // A trait is skipped only when it is not IsNoTrait and IsMultiAngle6AnglesDP is
                // true for its Property.
                if (groupTrait.IsNoTrait || ! GroupTraitSettingModel.IsMultiAngle6AnglesDP(groupTrait.Property))
                {
                    // Sample and target entries use the same index i, so both share a palette
                    // position and size entry 2.
                    _markerStyleInfo.Add(new CanvasItem.MarkerSeriesStyleInfoItem(groupTrait, new CanvasItem.MarkerSeriesStyleInfo(Gui.CanvasElements.HtMarkerStyle.Circle, CanvasItem.MarkerSize.MarkerSizeConvertList[2].MarkerSize, CanvasItem.CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[i], System.Drawing.Color.Transparent, true, legendString)));
                    _markerStyleInfoForTarget.Add(new CanvasItem.MarkerSeriesStyleInfoItem(groupTrait, new CanvasItem.MarkerSeriesStyleInfo(Gui.CanvasElements.HtMarkerStyle.Square, CanvasItem.MarkerSize.MarkerSizeConvertList[2].MarkerSize, CanvasItem.CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[i], System.Drawing.Color.Transparent, true, legendString)));
                    i++;
                }
            }
        }
        
        public static CanvasItem.MarkerSeriesStyleInfo GetMarkerSeriesStyleInfo(Core.GroupTrait groupTrait)
        {
            var matchingItems = _markerStyleInfo.Where(item => item.GroupTrait.Equals(groupTrait));
            // With no match, the first stored style is returned; if no trait was kept, First
            // throws.
            if (!matchingItems.Any())
            {
                return _markerStyleInfo.First().MarkerSeriesStyleInfo;
            }
            return matchingItems.First().MarkerSeriesStyleInfo;
        }

        public static CanvasItem.MarkerSeriesStyleInfo
            GetMarkerSeriesStyleInfoForTarget(Core.GroupTrait groupTrait)
        {
            // Same lookup and fallback rule as for sample styles, but against the target
            // collection.
            var matchingItems = _markerStyleInfoForTarget.Where(item => item.GroupTrait.Equals(groupTrait));
            if (!matchingItems.Any())
            {
                return _markerStyleInfoForTarget.First().MarkerSeriesStyleInfo;
            }
            return matchingItems.First().MarkerSeriesStyleInfo;
        }
    }
}
