/*
 * Connects the graph model objects to DevExpress XtraCharts and WinForms elements, turns model
 * series into chart series, and works out how large the chart area should be. Each MakeBinded
 * method creates a new model object, attaches lambdas to its PropertyChanged events and returns
 * that model; every later change to the model is copied onto the chart element it was bound to.
 * The Convert methods copy a model series once into a new Series or ConstantLine, and they share
 * the private DashStyle, MarkerKind and ToBoolean mappings. CalculateAbChartSize and
 * GetGraphTitleHeight measure text with TextRenderer to size the chart control. A static DPI scale
 * is read from WinForms when the class is first used, and SetDpiScale can replace it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    /// <summary>
    /// The only state here is the DPI scale. Each binding captures its chart element inside the
    /// returned model's event handlers, so the element stays reachable for as long as that model
    /// lives.
    /// </summary>
    public static class GraphElementAdapter
    {
        /// <summary>
        /// デバイスに依存するスケール値を保持
        /// </summary>
        private static double _systemDpiScale = GetWinFormsDpiScale();


        /// <summary>
        /// Lチャートの重み(Lチャートの幅 / (Lチャート+Abチャートの幅))
        /// </summary>
        public static readonly int LCharGridWeight = 1;

        /// <summary>
        /// Abチャートの重み(Abチャートの幅 / (Lチャート+Abチャートの幅))
        /// </summary>
        public static readonly int AbCharGridWeight = 3;

        /// <summary>
        /// タイトルの文字色(初期値@PPT標準)
        /// </summary>
        public static readonly Color TitleDefaultColor = Color.Black; //常に黒

        /// <summary>
        /// グリッド線の線色(初期値@PPT標準)
        /// </summary>
        public static readonly Color GridLineDefaultColor = Color.Black;

        /// <summary>
        /// パネル枠線線色(初期値@PPT標準)
        /// </summary>
        public static readonly Color PaneBorderDefaultColor = Color.Black;
            

        /// <summary>
        /// Returns the scale measured when the class was first used, or the last value passed to
        /// SetDpiScale.
        /// </summary>
        public static double GetDpiScale()
        {
            return _systemDpiScale;
        }

        /// <summary>
        /// グラフウィンドウにおけるデバイスのスケール値を設定する
        /// ※ WPFでは近似値のフラクション値が帰ってくるのでWinFormsで取得する
        /// </summary>
        /// <param name="dpiScale"></param>
        public static void SetDpiScale (double dpiScale)
        {
            // The field is static, so the new value applies to every later GetDpiScale caller in
            // the process.
            _systemDpiScale = dpiScale;
        }

        /// <summary>
        /// Creates a new Form on each call only to get a Graphics from it, so it needs a context
        /// where WinForms can create a window. The static field initializer calls it once.
        /// </summary>
        public static double GetWinFormsDpiScale ()
        {
            // The scale is the Form's DPI divided by 96, the DPI at 100 %. Example: 144 gives 1.5.
            // Form.DeviceDpi is missing under Mono; the form's Graphics gives the same DPI.
            using (var graphics = new Form().CreateGraphics())
            {
                return graphics.DpiX / 96d;
            }
        }

        /// <summary>
        /// Returns a new title model whose label and font changes are copied onto the given chart
        /// title. The chart title is not read here, so the model starts from its own defaults
        /// rather than from the chart's.
        /// </summary>
        public static HtGraphTitle MakeBinded (this ChartTitle dst)
        {
            HtGraphTitle lbl = new HtGraphTitle();
            // The handler dispatches on the property name, so any property not listed changes the
            // model without touching the chart.
            lbl.Label.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(lbl.Label.Visible))
                {
                    // DevExpress uses a three-state DefaultBoolean here; ToBoolean maps false and
                    // true and never returns Default.
                    dst.Visibility = ToBoolean(lbl.Label.Visible);
                }
                else if (args.PropertyName == nameof(lbl.Label.Text))
                {
                    dst.Text = lbl.Label.Text;
                }
                else if (args.PropertyName == nameof(lbl.Label.Color))
                {
                    dst.TextColor = lbl.Label.Color;
                }
            };
            // A change to family, size, style or weight rebuilds the whole Font, because a
            // System.Drawing.Font cannot be changed after it is created. The new font takes the
            // current values of all four, e.g. switching Weight to Bold on a 12 pt italic gives a
            // 12 pt Bold|Italic font.
            lbl.Label.Font.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(lbl.Label.Font.Font)
                    || args.PropertyName == nameof(lbl.Label.Font.SizeInPoints)
                    || args.PropertyName == nameof(lbl.Label.Font.Style)
                    || args.PropertyName == nameof(lbl.Label.Font.Weight))
                {
                    dst.Font = new Font(lbl.Label.Font.Font, (float)lbl.Label.Font.SizeInPoints, ConvertHtFontStyleToFontStyle(lbl.Label.Font.Style, lbl.Label.Font.Weight));
                }
            };
            // The binding runs one way: edits made directly to the chart title are not copied back
            // into the returned model.
            return lbl;
        }

        /// <summary>
        /// Binds an axis with no min/max adjusters and a new HtAxisLabel.
        /// </summary>
        public static HtAxis MakeBinded (this Axis dst)
        {
            return MakeBinded(dst, null, null, new HtAxisLabel());
        }

        /// <summary>
        /// The adjusters go to the HtAxis constructor unchanged; this method only attaches events.
        /// </summary>
        public static HtAxis MakeBinded (this Axis dst, HtAutoOrManual<double>.Adjuster minAdjuster, HtAutoOrManual<double>.Adjuster maxAdjuster, HtAxisLabel axisLabel)
        {
            var axis = new HtAxis(minAdjuster, maxAdjuster, axisLabel);

            // Turning off the automatic ranges and setting side margins to zero makes the axis
            // show exactly the limits the model sets, with no padding around them.
            dst.VisualRange.Auto = false;
            dst.VisualRange.SideMarginsValue = 0;
            dst.WholeRange.Auto = false;
            dst.WholeRange.SideMarginsValue = 0;

            //デフォルト値を反映する
            axis.Min.ManualValue = (double)dst.WholeRange.MinValue;
            // Both limits are taken from the chart's current whole range before any handler is
            // attached, so these two assignments do not write back to the chart.
            axis.Max.ManualValue = (double)dst.WholeRange.MaxValue;

            // Min and Max each apply the pair again, because changing one limit can leave the two
            // in reverse order until the other one changes.
            axis.Min.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(axis.Min.Value))
                {
                    //最大値と最小値が逆転してもエラーにならないように
                    double min = Math.Min(axis.Min.Value, axis.Max.Value);
                    // Example: Min set to 10 while Max is still 0 gives min 0 and max 10, so the
                    // chart gets a valid range rather than a reversed one.
                    double max = Math.Max(axis.Min.Value, axis.Max.Value);
                    dst.WholeRange.SetMinMaxValues(min, max);
                    // The whole range and the visual range are set to the same values, so the
                    // visible window spans exactly the range the model sets.
                    dst.VisualRange.SetMinMaxValues(min, max);
                }
            };
            axis.Max.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(axis.Max.Value))
                {
                    //最大値と最小値が逆転してもエラーにならないように
                    double min = Math.Min(axis.Min.Value, axis.Max.Value);
                    double max = Math.Max(axis.Min.Value, axis.Max.Value);
                    dst.WholeRange.SetMinMaxValues(min, max);
                    dst.VisualRange.SetMinMaxValues(min, max);
                }
            };

            axis.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(axis.DecimalPlace))
                {
                    // The doubled braces produce literal braces; DecimalPlace 2 gives the pattern
                    // {V:F2}, which shows 3.14159 as 3.14.
                    dst.Label.TextPattern = $"{{V:F{axis.DecimalPlace}}}";
                }
                else if (args.PropertyName == nameof(axis.ScaleVisible))
                {
                    dst.Visibility = ToBoolean(axis.ScaleVisible);
                }
                else if (args.PropertyName == nameof(axis.Color))
                {
                    dst.Color = axis.Color;
                }
                else if (args.PropertyName == nameof(axis.Thickness))
                {
                    dst.Thickness = axis.Thickness;
                }
            };
            
            // Only the visibility and colour of the tick labels are bound; the other HtAxisLabel
            // properties do not reach the chart from here.
            axis.AxisLabel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(axis.AxisLabel.Visible))
                {
                    dst.Label.Visible = axis.AxisLabel.Visible;
                }
                else if (args.PropertyName == nameof(axis.AxisLabel.Color))
                {
                    dst.Label.TextColor = axis.AxisLabel.Color;
                }
            };

            // One-way like the other bindings: later edits made directly to dst do not update the
            // returned axis model.
            return axis;
        }

        /// <summary>
        /// Follows the same pattern as the chart-title binding, but it writes to the axis's own
        /// Title and returns an HtAxisTitle.
        /// </summary>
        public static HtAxisTitle MakeBindedAxisTitle(this  Axis dst)
        {
            HtAxisTitle lbl = new HtAxisTitle();
            lbl.Label.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(lbl.Label.Visible))
                {
                    dst.Title.Visibility = ToBoolean(lbl.Label.Visible);
                }
                else if (args.PropertyName == nameof(lbl.Label.Text))
                {
                    dst.Title.Text = lbl.Label.Text;
                }
                else if (args.PropertyName == nameof(lbl.Label.Color))
                {
                    dst.Title.TextColor = lbl.Label.Color;
                }
            };
            lbl.Label.Font.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(lbl.Label.Font.Font)
                    || args.PropertyName == nameof(lbl.Label.Font.SizeInPoints)
                    || args.PropertyName == nameof(lbl.Label.Font.Style)
                    || args.PropertyName == nameof(lbl.Label.Font.Weight))
                {
                    dst.Title.Font = new Font(lbl.Label.Font.Font, (float)lbl.Label.Font.SizeInPoints, ConvertHtFontStyleToFontStyle(lbl.Label.Font.Style, lbl.Label.Font.Weight));
                }
            };
            return lbl;
        }

        /// <summary>
        /// Binds a scale with no grid-spacing adjusters.
        /// </summary>
        public static HtScale MakeBindedScale (this Axis dst)
        {
            return MakeBindedScale(dst, null, null);
        }

        /// <summary>
        /// Main-scale settings go to the axis's grid lines and tick marks, and sub-scale settings
        /// go to their minor counterparts.
        /// </summary>
        public static HtScale MakeBindedScale (this Axis dst, HtAutoOrManual<double>.Adjuster MainGridSpacingAdjuster, HtAutoOrManual<double>.Adjuster SubGridSpacingAdjuster)
        {
            var scale = new HtScale();
            
            //AutoGridは使用しない（メモリ帳票MM8、対象外）
            dst.NumericScaleOptions.AutoGrid = false;

            // AutoGrid is switched off above so that the GridSpacing set from the main scale is
            // used as given rather than worked out by the chart.
            scale.MainScale.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(scale.MainScale.TickMarkVisible))
                {
                    dst.Tickmarks.Visible = scale.MainScale.TickMarkVisible;
                }
                else if (args.PropertyName == nameof(scale.MainScale.GridVisible))
                {
                    dst.GridLines.Visible = scale.MainScale.GridVisible;
                }
                else if (args.PropertyName == nameof(scale.MainScale.GridLineStyle))
                {
                    dst.GridLines.LineStyle.DashStyle = DashStyle(scale.MainScale.GridLineStyle);
                }
                else if (args.PropertyName == nameof(scale.MainScale.GridColor))
                {
                    dst.GridLines.Color = scale.MainScale.GridColor;
                }
            };
            scale.MainScale.GridSpacing.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(scale.MainScale.GridSpacing.Value))
                {
                    dst.NumericScaleOptions.GridSpacing = scale.MainScale.GridSpacing.Value;
                }
            };

            scale.SubScale.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(scale.SubScale.TickMarkVisible))
                {
                    dst.Tickmarks.MinorVisible = scale.SubScale.TickMarkVisible;
                }
                else if (args.PropertyName == nameof(scale.SubScale.GridVisible))
                {
                    dst.GridLines.MinorVisible = scale.SubScale.GridVisible;
                }
                else if (args.PropertyName == nameof(scale.SubScale.GridLineStyle))
                {
                    dst.GridLines.MinorLineStyle.DashStyle = DashStyle(scale.SubScale.GridLineStyle);
                }
                else if (args.PropertyName == nameof(scale.SubScale.GridColor))
                {
                    dst.GridLines.MinorColor = scale.SubScale.GridColor;
                }
            };
            scale.SubScale.GridSpacing.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(scale.SubScale.GridSpacing.Value))
                {
                    //サブグリッド数は主グリッド間に設定されるグリッド線の数-1 かつ +1しないと正しく計算されないみたい
                    int subGridValue = (int)scale.SubScale.GridSpacing.Value;
                    // The value is truncated to int first. For example, 5 gives MinorCount 4 and 2
                    // gives 1, while 1 or below, including 0 and negatives, also gives 1, so
                    // MinorCount never drops below 1.
                    if (subGridValue <= 1)
                    {
                        dst.MinorCount = 1;
                    }
                    else
                    {
                        dst.MinorCount = subGridValue - 1;
                    }
                }
            };

            return scale;
        }

        /// <summary>
        /// Returns a legend model. Its Text goes to the legend's title, while Visible and Color
        /// apply to the whole legend.
        /// </summary>
        public static HtLegendLabel MakeBinded (this Legend dst)
        {
            HtLegendLabel legendLabel = new HtLegendLabel();
            legendLabel.Label.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(legendLabel.Label.Visible))
                {
                    dst.Visibility = ToBoolean(legendLabel.Label.Visible);
                }
                else if (args.PropertyName == nameof(legendLabel.Label.Text))
                {
                    dst.Title.Text = legendLabel.Label.Text;
                }
                else if (args.PropertyName == nameof(legendLabel.Label.Color))
                {
                    dst.TextColor = legendLabel.Label.Color;
                }
            };
            // Only the family and size are copied to the legend font. Style and weight changes in
            // the model do not reach the legend, and each rebuild produces a regular-style font.
            legendLabel.Label.Font.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(legendLabel.Label.Font.Font))
                {
                    dst.Font = new Font(legendLabel.Label.Font.Font, (float)legendLabel.Label.Font.SizeInPoints);
                }
                else if (args.PropertyName == nameof(legendLabel.Label.Font.SizeInPoints))
                {
                    dst.Font = new Font(legendLabel.Label.Font.Font, (float)legendLabel.Label.Font.SizeInPoints);
                }
            };
            return legendLabel;
        }

        /// <summary>
        /// Copies only BackColor onto the control; the control's current colour is not read at
        /// setup.
        /// </summary>
        public static HtBackGround MakeBinded (this UserControl dst)
        {
            HtBackGround lbl = new HtBackGround();
            lbl.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(lbl.BackColor))
                {
                    dst.BackColor = lbl.BackColor;
                }
            };
            return lbl;
        }

        /// <summary>
        /// Binds the background and border colours of the diagram's default pane.
        /// </summary>
        public static HtPane MakeBinded (this XYDiagramDefaultPane dst)
        {
            HtPane lbl = new HtPane();
            lbl.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(lbl.BackColor))
                {
                    dst.BackColor = lbl.BackColor;
                }
                else if (args.PropertyName == nameof(lbl.BorderColor))
                {
                    dst.BorderColor = lbl.BorderColor;
                }
            };
            return lbl;
        }

        /// <summary>
        /// モデルの折れ線型を変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Series ConvertLineSeries (HtLineSeries item, bool setMarkerColor)
        {
            // The Name identifies the series. The text shown in the legend is set separately, from
            // SeriesLegendLabel, at the end.
            var series = new Series(item.Name, ViewType.Line);

            var view = (LineSeriesView)series.View;

            view.Color = item.LineOptions.Color;
            // The line width is truncated to whole pixels, e.g. 2.7 becomes 2.
            view.LineStyle.Thickness = (int)item.LineOptions.Size;
            view.LineStyle.DashStyle = DashStyle(item.LineOptions.Style);
            view.MarkerVisibility = ToBoolean(item.MarkerVisible);

            // Marker kind, size and border colour come from the first point only and apply to
            // every marker in the series.
            var firstMarkerPoint = item.MarkerPoints.FirstOrDefault();
            view.LineMarkerOptions.Kind = MarkerKind(firstMarkerPoint.MarkerStyle);
            view.LineMarkerOptions.Size = (int)firstMarkerPoint.Size;
            view.LineMarkerOptions.BorderColor = firstMarkerPoint.OuterColor;

            // When setMarkerColor is false, the first point's colour becomes the single marker
            // colour for the view and all points are added in one batch. When it is true, each
            // SeriesPoint carries its own colour instead.
            if (!setMarkerColor)
            {
                view.LineMarkerOptions.Color = firstMarkerPoint.Color;
                series.Points.AddRange(item.MarkerPoints.Select(p => new SeriesPoint(p.Point.X, new double[] { p.Point.Y })).ToArray());
            }
            else
            {
                foreach (HtMarkerPoint p in item.MarkerPoints)
                {
                    var point = new SeriesPoint(p.Point.X, new double[] { p.Point.Y });
                    point.Color = p.Color;
                    series.Points.Add(point);
                }
            }

            // Legend visibility and text come from the series' own legend label.
            series.ShowInLegend = item.SeriesLegendLabel.Visible;
            series.LegendText = item.SeriesLegendLabel.Text;
            return series;
        }

        /// <summary>
        /// モデルの折れ線型を散布折れ線に変換（点を与えられた順に結ぶ）
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Series ConvertScatterLineSeries (HtLineSeries item)
        {
            // Unlike ConvertLineSeries, this leaves marker shape, size and colour at the view's
            // defaults and sets only whether markers are shown.
            var series = new Series(item.Name, ViewType.ScatterLine);

            var view = (ScatterLineSeriesView)series.View;

            view.Color = item.LineOptions.Color;
            view.LineStyle.Thickness = (int)item.LineOptions.Size;
            view.LineStyle.DashStyle = DashStyle(item.LineOptions.Style);
            view.MarkerVisibility = ToBoolean(item.MarkerVisible);
            series.Points.AddRange(item.MarkerPoints.Select(p => new SeriesPoint(p.Point.X, new double[] { p.Point.Y })).ToArray());

            series.ShowInLegend = item.SeriesLegendLabel.Visible;
            series.LegendText = item.SeriesLegendLabel.Text;
            return series;
        }

        /// <summary>
        /// モデルの点型を変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Series ConvertPointSeries (HtPointSeries item)
        {
            var series = new Series(item.Name, ViewType.Point);

            var view = (PointSeriesView)series.View;

            // Marker shape, size and border colour for the whole view come from the first point.
            // That point also gives the view colour, while the loop below still sets each point's
            // own colour.
            HtMarkerPoint firstMarkerPoint = item.MarkerPoints.FirstOrDefault();
            view.PointMarkerOptions.Kind = MarkerKind(firstMarkerPoint.MarkerStyle);
            view.PointMarkerOptions.Size = (int)firstMarkerPoint.Size;
            view.PointMarkerOptions.BorderColor = firstMarkerPoint.OuterColor;
            view.Color = firstMarkerPoint.Color;

            foreach (HtMarkerPoint p in item.MarkerPoints)
            {
                var point = new SeriesPoint(p.Point.X, new double[] { p.Point.Y });

                point.Color = p.Color;
                // Tag keeps each point's label text so it can be read back from the SeriesPoint
                // later.
                point.Tag = p.LabelText;

                series.Points.Add(point);
            }

            series.ShowInLegend = item.SeriesLegendLabel.Visible;
            series.LegendText = item.SeriesLegendLabel.Text;

            return series;
        }

        /// <summary>
        /// モデルの棒型を変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Series ConvertBarSeries (HtBarSeries item, bool gradient = false)
        {
            var series = new Series(item.Name, ViewType.Bar);
            // Only the view setup is guarded. If it throws an ArgumentException, the message is
            // logged and the series is still filled with points below.
            try
            {
                var view = (BarSeriesView)series.View;

                var firstBarPoint = item.Bars.FirstOrDefault();
                view.BarWidth = firstBarPoint.Width;
                view.Color = firstBarPoint.Color;
                if (gradient == true)
                {
                    view.FillStyle.FillMode = FillMode.Gradient;
                }
            }
            catch (ArgumentException ex)
            {
                TheLogger.Error(ex.Message, nameof(GraphElementAdapter));
            }

            foreach (HtBar p in item.Bars)
            {
                var point = new SeriesPoint(p.Point.X, new double[] { p.Point.Y });
                point.Color = p.Color;
                series.Points.Add(point);
            }

            series.ShowInLegend = item.SeriesLegendLabel.Visible;
            series.LegendText = item.SeriesLegendLabel.Text;
            return series;
        }

        /// <summary>
        /// モデルの棒型を変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Series ConvertRangeSeries (HtRangePointSeries item)
        {
            // Each point carries two values at X, Y1 and Y2, which give the two ends of its bar.
            var series = new Series(item.Name, ViewType.RangeBar);
            foreach (var p in item.Points)
            {
                series.Points.Add(new SeriesPoint(p.X, new double[] { p.Y1, p.Y2 }));
            }


            // One colour is used for the whole series, because the points set none of their own.
            series.View.Color = item.Color;

            series.ShowInLegend = item.SeriesLegendLabel.Visible;
            series.LegendText = item.SeriesLegendLabel.Text;
            return series;
        }

        /// <summary>
        /// モデルの直線型を変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static ConstantLine ConvertConstantLineSeries (HtConstantLineSeries item)
        {
            // The constant line has an empty name and sits at item.Point on whatever axis it is
            // later added to; only its legend text identifies it.
            return new ConstantLine(string.Empty, item.Point)
            {
                Color = item.LineOptions.Color,
                LineStyle = { DashStyle = DashStyle(item.LineOptions.Style), Thickness = (int)item.LineOptions.Size },
                ShowInLegend = item.SeriesLegendLabel.Visible,
                LegendText = item.SeriesLegendLabel.Text
            };
        }

        /// <summary>
        /// モデルの100％積み上げ棒型を変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Series ConvertMultiChannelFullStackedBarSeries(HtBarSeries item, string groupTrait, bool visible)
        {
            // The series is named by its legend text rather than item.Name. Every point uses the
            // same argument, groupTrait, so the bars of all series sharing that trait stack into
            // one column scaled to 100 %.
            var series = new Series(item.SeriesLegendLabel.Text, ViewType.FullStackedBar);
            var view = (FullStackedBarSeriesView)series.View;

            var firstBarPoint = item.Bars.FirstOrDefault();
            view.BarWidth = firstBarPoint.Width;
            foreach (HtBar p in item.Bars)
            {
                // A hidden series keeps its points but gives them the value 0, so it takes no
                // share of the column while the set of series stays the same.
                var point = new SeriesPoint(groupTrait, new double[] { visible ? p.Point.Y : 0 });
                point.Color = p.Color;
                series.Points.Add(point);
            }

            // The series gets no legend entry; its value appears in a label on the bar instead.
            series.ShowInLegend = false;

            series.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            series.Label.BackColor = Color.Transparent;
            series.Label.TextColor = item.SeriesLegendLabel.TextColor;
            series.Label.TextAlignment = StringAlignment.Center;
            series.Label.TextOrientation = TextOrientation.Horizontal;
            // The format 0.# shows at most one decimal place followed by a percent sign, e.g.
            // 12.34 becomes 12.3% and 12 becomes 12%.
            series.Label.TextPattern = "{V:0.#}%";
            series.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;

            return series;
        }

        /// <summary>
        /// ＨＴ用にあつらえたフォントスタイルをシステム標準に変換する
        /// </summary>
        /// <param name="htFontStyle"></param>
        /// <param name="htFontweight"></param>
        /// <returns></returns>
        public static FontStyle ConvertHtFontStyleToFontStyle (HtFontStyle htFontStyle, HtFontweight htFontweight)
        {
            // Style and weight are separate flags combined with OR: Italic with Bold gives
            // Italic|Bold, and a non-italic style with a non-bold weight gives Regular.
            FontStyle fontStyle = FontStyle.Regular;
            if (htFontStyle == HtFontStyle.Italic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (htFontweight == HtFontweight.Bold)
            {
                fontStyle |= FontStyle.Bold;
            }
            return fontStyle;
        }

        /// <summary>
        /// チャートサイズを計算する
        /// </summary>
        /// <param name="deviceContext"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="lChartVisible"></param>
        /// <param name="legendVisible"></param>
        /// <param name="axisY"></param>
        /// <param name="axisLabelFontX"></param>
        /// <param name="axisLabelFontY"></param>
        /// <param name="axisTitleX"></param>
        /// <param name="axisTitleY"></param>
        /// <param name="title"></param>
        /// <param name="titleIndentInPixels"></param>
        /// <returns>
        /// (width  : AbChartControlの幅,
        ///  height : AbChartControlの高さ,
        ///  titleHeight : Titleの高さ
        /// ) タプル
        /// </returns>
        public static (int width, int height, double titleHeight) CalculateAbChartSize (
            IDeviceContext deviceContext, int width, int height, bool lChartVisible, bool legendVisible, 
            HtAxis axisY, Font axisLabelFontX, Font axisLabelFontY, 
            HtAxisTitle axisTitleX, HtAxisTitle axisTitleY, 
            HtGraphTitle title, double titleIndentInPixels)
        {
            //デバイスによって比例関係は保たれる
            int abChartWidth = 0;
            // Returns a size for the whole chart control that makes the plot area roughly square.
            // It shrinks the height when the plot would be taller than it is wide, or works out a
            // new width when it would be wider than it is tall.
            int abChartHeight = 0;
            double graphTitleHeight = 0;

            // With the weights 3 and 1, AbCharWeight is 0.75 and LCharWeight is 0.25.
            double AbCharWeight = (double)AbCharGridWeight / (double)(AbCharGridWeight + LCharGridWeight);
            double LCharWeight = (double)LCharGridWeight / (double)(AbCharGridWeight + LCharGridWeight);
            double totalHeight = height;
            double totalWidth = width;

            //凡例の領域を算出
            double legendWidth = 0;
            if (legendVisible == true)
            {
                // The legend width is truncated to whole pixels and taken out of the width
                // available to the plot.
                legendWidth = (int)(width * LegendPanel.LegendWidthPercentage);
                totalWidth = width - legendWidth;
            }

            //Lチャートの重みを加味する
            if (lChartVisible == true)
            {
                // When the L chart is shown, only three quarters of the remaining width belong to
                // this chart, e.g. 800 becomes 600.
                totalWidth *= AbCharWeight;
            }

            //フォントの領域分を想定
            const double fontWidthEffect = 0.30;//タイトルを表示しているとき
            // 10 pixels are reserved when the vertical axis title is hidden; 631 does the same for
            // the horizontal one.
            double titleYWidth = 10; //縦軸タイトルのデフォルト文字幅
            if (axisTitleY.Label.Visible == true)
            {
                titleYWidth = TextRenderer.MeasureText(deviceContext, axisTitleY.Label.Text, new Font(axisTitleY.Label.Font.Font, (float)axisTitleY.Label.Font.SizeInPoints, ConvertHtFontStyleToFontStyle(axisTitleY.Label.Font.Style, axisTitleY.Label.Font.Weight))).Height;
                // The measured text Height is used as the room the title takes across its axis,
                // and 30 % is added to it, e.g. 20 px becomes 26.
                titleYWidth += (titleYWidth * fontWidthEffect);
            }
            double titleXWidth = 10; //横軸タイトルのデフォルト文字幅
            if (axisTitleX.Label.Visible == true)
            {
                titleXWidth = TextRenderer.MeasureText(deviceContext, axisTitleX.Label.Text, new Font(axisTitleX.Label.Font.Font, (float)axisTitleX.Label.Font.SizeInPoints, ConvertHtFontStyleToFontStyle(axisTitleX.Label.Font.Style, axisTitleX.Label.Font.Weight))).Height;
                titleXWidth += (titleXWidth * fontWidthEffect);
            }

            //設定ファイルの有効桁数を反映
            string fmt = $"{{0:F{axisY.DecimalPlace}}}";
            // Labels are formatted with DecimalPlace digits, e.g. DecimalPlace 1 formats 0 as 0.0
            // and 1000 as 1000.0. The wider of the two end labels stands in for the widest label
            // on the vertical axis.
            string axisMinLabelText = string.Format(fmt, axisY.Min.Value);
            string axisMaxLabelText = string.Format(fmt, axisY.Max.Value);

            Size maxLabelSizeY = TextRenderer.MeasureText(deviceContext, axisMinLabelText, axisLabelFontY);
            Size minLabelSizeY = TextRenderer.MeasureText(deviceContext, axisMaxLabelText, axisLabelFontY);
            double AxisLabelWidthY = maxLabelSizeY.Width;
            if (AxisLabelWidthY < minLabelSizeY.Width)
            {
                AxisLabelWidthY = minLabelSizeY.Width;
            }

            // Only the height of the horizontal axis labels is needed, so a fixed sample string in
            // that font is enough to measure it.
            Size axisLabelSizeX = TextRenderer.MeasureText(deviceContext, "Min/Mid/Max", axisLabelFontX);
            double AxisLabelHeightX = axisLabelSizeX.Height;

            if (title.Label.Visible == true)
            {
                graphTitleHeight = TextRenderer.MeasureText(deviceContext, title.Label.Text, new Font(title.Label.Font.Font, (float)title.Label.Font.SizeInPoints, ConvertHtFontStyleToFontStyle(title.Label.Font.Style, title.Label.Font.Weight))).Height;
                // The indent is added twice, e.g. 24 px of text with an indent of 6 gives 36.
                graphTitleHeight += titleIndentInPixels * 2;//タイトルの下部にインデントを付与
            }

            // These are the starting values: the full width minus the legend, and the full height.
            // The L chart's share is not removed here.
            abChartWidth = (int)width - (int)legendWidth;//Lチャート分を考慮して横幅を再計算
            abChartHeight = (int)height;
            // The estimated plot area is the available width minus the vertical axis title and
            // labels, and the height minus the horizontal axis title, the chart title and the
            // horizontal axis labels.
            double presumedWidth = totalWidth - (titleYWidth + AxisLabelWidthY);
            double presumedHeight = totalHeight - (titleXWidth + graphTitleHeight + AxisLabelHeightX);

            // If the estimated width and height differ by 5 pixels or less, the starting size is
            // returned unchanged.
            double diffLength = Math.Abs(presumedWidth - presumedHeight);
            if (diffLength > 5)
            {
                //横幅が長い場合
                if (presumedWidth < presumedHeight)
                {
                    // The plot would be taller than wide, so the control height is cut by the
                    // difference, e.g. an estimate 400 wide and 550 high takes 150 off the height.
                    abChartHeight -= (int)diffLength;
                }
                else
                {
                    // The plot would be wider than tall, so its width is cut down to the estimated
                    // height, and the width of the axis title and labels is added back.
                    double chartWidth = presumedWidth - (int)diffLength;

                    if (lChartVisible == true)
                    {
                        // Dividing by 1 - 0.25 turns the chart's share back into the full width
                        // including the L chart. Example: 800x400, L chart shown, no legend,
                        // hidden titles (10 px each), 40 px vertical labels and 20 px horizontal
                        // labels give an estimate of 550 by 370, a difference of 180, a chartWidth
                        // of 370 and a width of (370 + 10 + 40) / 0.75 = 560.
                        abChartWidth = (int)((chartWidth + titleYWidth + AxisLabelWidthY) / (1 - LCharWeight));
                    }
                    else
                    {
                        abChartWidth = (int)(chartWidth + titleYWidth + AxisLabelWidthY);
                    }
                }
            }

            // titleHeight is 0 when the title is hidden; otherwise it includes both indents and
            // keeps any fraction of the indent.
            return (width: abChartWidth, height: abChartHeight, titleHeight: graphTitleHeight);
        }

        /// <summary>
        /// グラフタイトル用の高さデータを取得する。不可視の場合は0を返す。
        /// TextRenderer.MeasureTextの負荷が高いのでキャッシュしたい時に使う。
        /// </summary>
        /// <param name="title">HtGraphTitle</param>
        /// <param name="titleIndentInPixels">余白</param>
        /// <returns>グラフタイトルの高さ</returns>
        public static int GetGraphTitleHeight (IDeviceContext deviceContext, HtGraphTitle title, double titleIndentInPixels)
        {
            // A hidden title returns 0 without measuring anything.
            if (title.Label.Visible == false)
            {
                return 0;
            }

            // Gives the same value as titleHeight from CalculateAbChartSize, truncated to int,
            // e.g. 24 px of text with a 6.5 px indent gives 37.
            return (int)(TextRenderer.MeasureText(deviceContext, title.Label.Text, new Font(title.Label.Font.Font, (float)title.Label.Font.SizeInPoints, ConvertHtFontStyleToFontStyle(title.Label.Font.Style, title.Label.Font.Weight))).Height + titleIndentInPixels * 2);
        }

        /// <summary>
        /// boolからDefaultBooleanに変換する
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private static DevExpress.Utils.DefaultBoolean ToBoolean (bool b)
        {
            // Never returns Default, so the library's own default is always replaced by an
            // explicit value.
            if (b == false)
            {
                return DevExpress.Utils.DefaultBoolean.False;
            }
            else
            {
                return DevExpress.Utils.DefaultBoolean.True;
            }
        }

        /// <summary>
        /// モデルの線型種類からグラフの線種類に変換
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private static DashStyle DashStyle (HtLineStyle style)
        {
            // Any HtLineStyle value not listed falls back to Dot.
            switch (style)
            {
                case HtLineStyle.Dash:
                    return DevExpress.XtraCharts.DashStyle.Dash;
                case HtLineStyle.Dot:
                    return DevExpress.XtraCharts.DashStyle.Dot;
                case HtLineStyle.Line:
                    return DevExpress.XtraCharts.DashStyle.Solid;
                default:
                    return DevExpress.XtraCharts.DashStyle.Dot;
            }
        }

        /// <summary>
        /// モデルのマーカー種類からグラフのマーカー種類に変換
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private static MarkerKind MarkerKind (HtMarkerStyle style)
        {
            // Any value not listed falls back to Circle, so Circle and an unlisted style draw the
            // same marker.
            switch (style)
            {
                case HtMarkerStyle.Circle:
                    return DevExpress.XtraCharts.MarkerKind.Circle;
                case HtMarkerStyle.Cross:
                  return DevExpress.XtraCharts.MarkerKind.Cross;
                case HtMarkerStyle.Plus:
                    return DevExpress.XtraCharts.MarkerKind.Plus;
                case HtMarkerStyle.Triangle:
                    return DevExpress.XtraCharts.MarkerKind.Triangle;
                case HtMarkerStyle.Square:
                    return DevExpress.XtraCharts.MarkerKind.Square;
                default:
                    return DevExpress.XtraCharts.MarkerKind.Circle;
            }
        }


    }
}
