/*
 * Defines the shared vocabulary for canvas elements. Enums name the kinds of items and objects a
 * canvas can hold, along with font, alignment, line and marker choices. Read-only interfaces
 * describe what each graph kind exposes. Every enum member has an explicit number and an
 * EnumMember value equal to its own name, so both its numeric and text forms stay fixed as long as
 * neither is edited. The graph interfaces declare getters only; they return part objects such as
 * axes, scales, titles, a legend, a background and a pane, plus series held in
 * ObservableCollection so that adding or removing a series raises change notifications.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Zero is None, so a default or unset value of this type means no item. Numbers run from 0
    /// through 23 without gaps. Because each number is set explicitly, inserting a member does not
    /// shift the others, but renumbering one would change what any stored number reads back as.
    /// </summary>
    public enum CanvasItemCode
    {
        [EnumMember(Value = "None")]
        None = 0,

        [EnumMember(Value = "Spectrum")]
        Spectrum = 1,

        [EnumMember(Value = "Trend")]
        Trend = 2,

        [EnumMember(Value = "DeltaLab")]
        DeltaLab = 3,

        [EnumMember(Value = "DeltaHunterLab")]
        DeltaHunterLab = 4,

        [EnumMember(Value = "Lab")]
        Lab = 5,

        [EnumMember(Value = "HunterLab")]
        HunterLab = 6,

        [EnumMember(Value = "MultiChannel")]
        MultiChannel = 7,

        [EnumMember(Value = "TwoAxis")]
        TwoAxis = 8,

        [EnumMember(Value = "Histogram")]
        Histogram = 9,

        [EnumMember(Value = "Xy")]
        Xy = 10,

        [EnumMember(Value = "Line")]
        Line = 11,

        [EnumMember(Value = "Rectangle")]
        Rectangle = 12,

        [EnumMember(Value = "StringLabel")]
        StringLabel = 13,

        [EnumMember(Value = "NumericLabel")]
        NumericLabel = 14,

        [EnumMember(Value = "StatisticLabel")]
        StatisticLabel = 15,

        [EnumMember(Value = "DataList")]
        DataList = 16,

        [EnumMember(Value = "PseudoColor")]
        PseudoColor = 17,

        [EnumMember(Value = "Image")]
        Image = 18,

        [EnumMember(Value = "MacroButton")]
        MacroButton = 19,

        [EnumMember(Value = "InformationLabel")]
        InformationLabel = 20,

        [EnumMember(Value = "HueValue")]
        HueValue = 21,

        [EnumMember(Value = "MelaninHb")]
        MelaninHb = 22,

        [EnumMember(Value = "Ita")]
        Ita = 23,
    }

    /// <summary>
    /// Unlike CanvasItemCode, there is no None member here. Zero is Graph, so a field of this type
    /// that is never assigned reads as Graph.
    /// </summary>
    public enum CanvasObjectType
    {
        [EnumMember(Value = "Graph")]
        Graph = 0,

        [EnumMember(Value = "Data")]
        Data = 1,

        [EnumMember(Value = "Shape")]
        Shape = 2,

        [EnumMember(Value = "Button")]
        Button = 3,
    }

    /// <summary>
    /// Zero is Normal, so an unset value of this type selects the regular style rather than Italic.
    /// </summary>
    public enum HtFontStyle
    {
        [EnumMember(Value = "Normal")]
        Normal = 0,

        [EnumMember(Value = "Italic")]
        Italic = 1,
    }

    /// <summary>
    /// The name is spelled HtFontweight with a lower-case w, and code must use it exactly. Zero is
    /// Normal, so an unset value is not Bold.
    /// </summary>
    public enum HtFontweight
    {
        [EnumMember(Value = "Normal")]
        Normal = 0,

        [EnumMember(Value = "Bold")]
        Bold = 1,
    }

    /// <summary>
    /// Here Center is 1 and Right is 2, the reverse of HtAlignment, so casting the number from one
    /// type to the other swaps them. For example, (HtAlignment)HtHorizontalAlignment.Center yields
    /// HtAlignment.Right, while converting by name keeps the meaning.
    /// </summary>
    public enum HtHorizontalAlignment
    {
        [EnumMember(Value = "Left")]
        Left = 0,

        [EnumMember(Value = "Center")]
        Center = 1,

        [EnumMember(Value = "Right")]
        Right = 2,
    }

    /// <summary>
    /// Here Right is 1 and Center is 2, so stored numbers for this type cannot be read as
    /// HtHorizontalAlignment without mapping each member by name.
    /// </summary>
    public enum HtAlignment
    {
        [EnumMember(Value = "Left")]
        Left = 0,

        [EnumMember(Value = "Right")]
        Right = 1,

        [EnumMember(Value = "Center")]
        Center = 2,
    }

    /// <summary>
    /// There is no neutral member, and zero is Horizontal, so an unset value reads as Horizontal.
    /// </summary>
    public enum HtBackGroundAlignment
    {
        [EnumMember(Value = "Horizontal")]
        Horizontal = 0,

        [EnumMember(Value = "Vertical")]
        Vertical = 1,
    }

    /// <summary>
    /// Zero is None, so a default value selects None rather than Line.
    /// </summary>
    public enum HtLineStyle
    {
        [EnumMember(Value = "None")]
        None = 0,

        [EnumMember(Value = "Line")]
        Line = 1,

        [EnumMember(Value = "Dot")]
        Dot = 2,

        [EnumMember(Value = "Dash")]
        Dash = 3,
    }

    /// <summary>
    /// Zero is None and the five shapes follow as 1 through 5, so a default value selects None.
    /// </summary>
    public enum HtMarkerStyle
    {
        [EnumMember(Value = "None")]
        None = 0,

        [EnumMember(Value = "Circle")]
        Circle = 1,

        [EnumMember(Value = "Square")]
        Square = 2,

        [EnumMember(Value = "Cross")]
        Cross = 3,

        [EnumMember(Value = "Plus")]
        Plus = 4,

        [EnumMember(Value = "Triangle")]
        Triangle = 5, 
    }

    /// <summary>
    /// The two vertical axes use Y1 and Y2 suffixes, each with its own title and scale, while X has
    /// one set. The legend property is named HtLegendLabel, the same as its type, whereas every
    /// other graph interface here calls it LegendLabel. Code that reads the legend from several
    /// graph kinds therefore has to handle both names.
    /// </summary>
    public interface ISpectralGraph
    {
        // LineSeries
        ObservableCollection<HtLineSeries> LineSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY1 { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY1 { get; }

        // Scale
        HtScale ScaleY1 { get; }

        // Axis
        HtAxis AxisY2 { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY2 { get; }

        // Scale
        HtScale ScaleY2 { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel HtLegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Has the same line-series shape as ISpectralGraph, but with a single vertical axis named
    /// AxisY instead of AxisY1 and AxisY2, so the two cannot be read through shared member names.
    /// </summary>
    public interface ITrendGraph
    {
        // LineSeries
        ObservableCollection<HtLineSeries> LineSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Holds point series rather than line series. AxisX2 and AxisY2 come without a title or scale,
    /// unlike AxisX and AxisY. The L-prefixed group adds two axes but only one title and one scale,
    /// both for LAxisY.
    /// </summary>
    public interface IDeltaLabGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Axis
        HtAxis AxisX2 { get; }

        // Axis
        HtAxis AxisY2 { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }

        // Axis
        HtAxis LAxisX { get; }

        // Axis
        HtAxis LAxisY { get; }

        // AxisTitle
        HtAxisTitle LAxisTitleY { get; }

        // Scale
        HtScale LScaleY { get; }
    }

    /// <summary>
    /// Declares the same members as IDeltaLabGraph except AxisX2 and AxisY2. Since neither
    /// interface derives from the other, an object implementing one cannot be used as the other.
    /// </summary>
    public interface ILabGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }

        // Axis
        HtAxis LAxisX { get; }

        // Axis
        HtAxis LAxisY { get; }

        // AxisTitle
        HtAxisTitle LAxisTitleY { get; }

        // Scale
        HtScale LScaleY { get; }
    }

    /// <summary>
    /// This is the only interface here that exposes both line series and point series, each as its
    /// own ObservableCollection. The Judgement group pairs an X axis that has a scale with a Y axis
    /// that has neither scale nor title.
    /// </summary>
    public interface IMultiChannelGraph
    {
        // LineSeries
        ObservableCollection<HtLineSeries> LineSeries { get; }

        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Axis
        HtAxis JudgementAxisX { get; }

        // Scale
        HtScale JudgementScaleX { get; }

        // Axis
        HtAxis JudgementAxisY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Gives the plainest point-graph layout: one series collection, one X and one Y axis each with
    /// a title and scale, plus title, legend, background and pane.
    /// </summary>
    public interface ITwoAxisGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Combines a line-series collection with a bar-series collection. Like ISpectralGraph, it
    /// names its vertical axes Y1 and Y2, with a title and scale for each.
    /// </summary>
    public interface IHistogram
    {
        // LineSeries
        ObservableCollection<HtLineSeries> LineSeries { get; }

        // BarSeries
        ObservableCollection<HtBarSeries> BarSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY1 { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY1 { get; }

        // Scale
        HtScale ScaleY1 { get; }

        // Axis
        HtAxis AxisY2 { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY2 { get; }

        // Scale
        HtScale ScaleY2 { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Its members match ILabGraph name for name, yet the two are separate interfaces, so a method
    /// taking one does not accept the other.
    /// </summary>
    public interface IXyGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }

        // Axis
        HtAxis LAxisX { get; }

        // Axis
        HtAxis LAxisY { get; }

        // AxisTitle
        HtAxisTitle LAxisTitleY { get; }

        // Scale
        HtScale LScaleY { get; }
    }

    /// <summary>
    /// IHueValueGraph, IItaGraph and IMelaninHbGraph declare the same eleven members as
    /// ITwoAxisGraph and differ only by name. Shared logic cannot reach all four through a common
    /// type, since none derives from another.
    /// </summary>
    public interface IHueValueGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Has the same eleven members as IHueValueGraph. Each property is get-only, so through this
    /// interface callers change a part by working on the returned object rather than replacing it.
    /// </summary>
    public interface IItaGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }

    /// <summary>
    /// Follows the ITwoAxisGraph layout. Its PointSeries is an ObservableCollection, so any
    /// listener attached to it is told of each series added or removed.
    /// </summary>
    public interface IMelaninHbGraph
    {
        // PointSeries
        ObservableCollection<HtPointSeries> PointSeries { get; }

        // Axis
        HtAxis AxisX { get; }

        // AxisTitle
        HtAxisTitle AxisTitleX { get; }

        // Scale
        HtScale ScaleX { get; }

        // Axis
        HtAxis AxisY { get; }

        // AxisTitle
        HtAxisTitle AxisTitleY { get; }

        // Scale
        HtScale ScaleY { get; }

        // Title
        HtGraphTitle Title { get; }

        // Legend
        HtLegendLabel LegendLabel { get; }

        // BackGround
        HtBackGround BackGround { get; }

        // Pane
        HtPane Pane { get; }
    }
}
