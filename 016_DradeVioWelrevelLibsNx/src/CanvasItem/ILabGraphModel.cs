/*
 * Exposes the settings a Lab graph is drawn and stored with, mostly read-only, while position, Z
 * order and size stay settable through IPositionModel and ISizeModel.
 */
using System.Collections.Generic;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Lab graph model; its member names are the names the stored Lab graph uses.
    /// </summary>
    public interface ILabGraphModel : ITypedCanvasItemModel, IPositionModel, ISizeModel
    {
        bool GridVisible { get; }

        Color GridColor { get; }

        bool SubScaleABVisible { get; }

        bool SubScaleLVisible { get; }

        LabGraphModel.PlotTypeEnum PlotType { get; }

        /// <summary>
        /// The condition list is read-only here, but the style list below is an IList, so holders
        /// of this interface can add, remove or replace style entries.
        /// </summary>
        IReadOnlyList<MultiObservationConditionItem> ObservationConditionList { get; }

        IList<LabGraphModel.ObservationConditionStyleInfo> ObservationConditionStyleInfoList { get; }

        HtAxis AxisX { get; }

        HtAxisTitle AxisTitleX { get; }

        HtScale ScaleX { get; }

        HtAxis AxisY { get; }

        HtAxisTitle AxisTitleY { get; }

        HtScale ScaleY { get; }

        HtAutoOrManual<double> MaxWidthData { get; }

        HtAutoOrManual<GraphCenterData> CenterPointData { get; }

        HtGraphTitle Title { get; }

        HtBackGround BackGround { get; }

        HtPane Pane { get; }

        HtLegendLabel LegendLabel { get; }

        /// <summary>
        /// A second axis set with an L prefix has X and Y axes but only a Y title and a Y scale,
        /// kept separate from AxisX/ScaleX and AxisY/ScaleY above.
        /// </summary>
        HtAxis LAxisX { get; }

        HtAxis LAxisY { get; }

        HtAxisTitle LAxisTitleY { get; }

        HtScale LScaleY { get; }

        bool AllSampleVisible { get; }

        bool ColorSpaceTemplateVisible { get; }

        bool SampleDataNoVisible { get; }
    }
}
