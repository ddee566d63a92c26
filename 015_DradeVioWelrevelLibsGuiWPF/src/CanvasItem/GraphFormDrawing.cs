using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.GraphWinForms;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem
{
    /// <summary>
    /// Draws the skin graph models on their WinForms graph forms, which the graph views host.
    /// Each CreateForm draws the model once, then again whenever the model raises
    /// CallUpdateGraph, until the form is disposed. The legend is a legend panel beside the chart.
    /// </summary>
    public static class GraphFormDrawing
    {
        /// <summary>
        /// Hue/Value graph; the reliability ellipse template is redrawn only on the first draw and
        /// when the model asks for it (IsNeedReliabilityEllipseTemplateUpdate).
        /// </summary>
        public static HueValueGraphForm CreateForm(HueValueGraphModel model)
        {
            var form = new HueValueGraphForm();
            var legend = AddLegendPanel(form);
            return DrawOnUpdate(form, handler => model.CallUpdateGraph += handler, handler => model.CallUpdateGraph -= handler, first =>
            {
                form.SetGraphSize((int)model.Width_Px, (int)model.Height_Px, model.LegendLabel.Label.Visible);
                form.DrawXAxis(model.AxisX, model.ScaleX, model.AxisTitleX);
                form.DrawYAxis(model.AxisY, model.ScaleY, model.AxisTitleY);
                form.DrawTitle(model.Title);
                form.DrawBackGround(model.BackGround, model.Pane);
                form.CustomAxisLabelAdd();
                if (first || model.IsNeedReliabilityEllipseTemplateUpdate)
                {
                    form.DrawReliabilityEllipseTemplate(model.ReliabilityEllipseTemplateVisible, model.NinetyPercentReliabilityEllipseData,
                        model.NinetyFivePercentReliabilityEllipseData, model.NinetyNinePercentReliabilityEllipseData, model.AxisX, model.AxisY);
                }
                form.ClearLines();
                form.DrawLine(model.ReliabilityEllipseTemplateVisible, model.NinetyNinePercentReliabilityEllipseLineSeries,
                    model.NinetyFivePercentReliabilityEllipseLineSeries, model.NinetyPercentReliabilityEllipseLineSeries);
                form.DrawPointLine(model.PointSeries);
                ShowLegend(form, form.GraphFormChartControl, legend, model.LegendLabel, model.LegendDataList);
            });
        }

        /// <summary>
        /// Melanin/Hb graph, drawn like the Hue/Value graph.
        /// </summary>
        public static MelaninHbGraphForm CreateForm(MelaninHbGraphModel model)
        {
            var form = new MelaninHbGraphForm();
            var legend = AddLegendPanel(form);
            return DrawOnUpdate(form, handler => model.CallUpdateGraph += handler, handler => model.CallUpdateGraph -= handler, first =>
            {
                form.SetGraphSize((int)model.Width_Px, (int)model.Height_Px, model.LegendLabel.Label.Visible);
                form.DrawXAxis(model.AxisX, model.ScaleX, model.AxisTitleX);
                form.DrawYAxis(model.AxisY, model.ScaleY, model.AxisTitleY);
                form.DrawTitle(model.Title);
                form.DrawBackGround(model.BackGround, model.Pane);
                form.CustomAxisLabelAdd();
                if (first || model.IsNeedReliabilityEllipseTemplateUpdate)
                {
                    form.DrawReliabilityEllipseTemplate(model.ReliabilityEllipseTemplateVisible, model.NinetyPercentReliabilityEllipseData,
                        model.NinetyFivePercentReliabilityEllipseData, model.NinetyNinePercentReliabilityEllipseData, model.AxisX, model.AxisY);
                }
                form.ClearLines();
                form.DrawLine(model.ReliabilityEllipseTemplateVisible, model.NinetyNinePercentReliabilityEllipseLineSeries,
                    model.NinetyFivePercentReliabilityEllipseLineSeries, model.NinetyPercentReliabilityEllipseLineSeries);
                form.DrawPointLine(model.PointSeries);
                ShowLegend(form, form.GraphFormChartControl, legend, model.LegendLabel, model.LegendDataList);
            });
        }

        /// <summary>
        /// ITA graph; its colour space template (pop-up or main window one, IsChangeColorSpaceTemplate)
        /// is chosen on the first draw.
        /// </summary>
        public static ItaGraphForm CreateForm(ItaGraphModel model)
        {
            var form = new ItaGraphForm();
            var legend = AddLegendPanel(form);
            return DrawOnUpdate(form, handler => model.CallUpdateGraph += handler, handler => model.CallUpdateGraph -= handler, first =>
            {
                form.SetGraphSize((int)model.Width_Px, (int)model.Height_Px, model.LegendLabel.Label.Visible);
                form.DrawXAxis(model.AxisX, model.ScaleX, model.AxisTitleX);
                form.DrawYAxis(model.AxisY, model.ScaleY, model.AxisTitleY);
                form.DrawTitle(model.Title);
                form.DrawBackGround(model.BackGround, model.Pane);
                form.CustomAxisLabelAdd();
                if (first)
                {
                    form.DrawColorSpaceTemplate(model.IsChangeColorSpaceTemplate);
                }
                form.ClearLines();
                form.DrawPointLine(model.PointSeries);
                ShowLegend(form, form.GraphFormChartControl, legend, model.LegendLabel, model.LegendDataList);
            });
        }

        /// <summary>
        /// Two-axis graph; the chart keeps room for the axis labels and titles, and the point series
        /// show their data labels when the model hides the points with no data.
        /// </summary>
        public static TwoAxisGraphForm CreateForm(TwoAxisGraphModel model)
        {
            var form = new TwoAxisGraphForm();
            var legend = AddLegendPanel(form);
            return DrawOnUpdate(form, handler => model.CallUpdateGraph += handler, handler => model.CallUpdateGraph -= handler, first =>
            {
                form.SetGraphSize((int)model.Width_Px, (int)model.Height_Px, model.LegendLabel.Label.Visible, model.AxisY, model.AxisTitleX, model.AxisTitleY, model.Title);
                form.DrawXAxis(model.AxisX, model.ScaleX, model.AxisTitleX);
                form.DrawYAxis(model.AxisY, model.ScaleY, model.AxisTitleY);
                form.DrawTitle(model.Title);
                form.DrawBackGround(model.BackGround, model.Pane);
                form.CustomAxisLabelAdd();
                form.ClearLines();
                form.DrawPointLine(model.PointSeries, model.SampleDataNoVisible);
                ShowLegend(form, form.GraphFormChartControl, legend, model.LegendLabel, model.LegendDataList);
            });
        }

        /// <summary>
        /// Draws once (first = true), then on each CallUpdateGraph (first = false); disposing the
        /// form unsubscribes it, so a closed view no longer draws.
        /// </summary>
        private static TForm DrawOnUpdate<TForm>(TForm form, Action<EventHandler> subscribe, Action<EventHandler> unsubscribe, Action<bool> draw)
            where TForm : Control
        {
            draw(true);
            EventHandler redraw = (sender, e) => draw(false);
            subscribe(redraw);
            form.Disposed += (sender, e) => unsubscribe(redraw);
            return form;
        }

        private static LegendPanel AddLegendPanel(Control form)
        {
            var legend = new LegendPanel();
            form.Controls.Add(legend);
            return legend;
        }

        /// <summary>
        /// The legend takes the width that SetGraphSize left beside the chart.
        /// </summary>
        private static void ShowLegend(Control form, Control chart, LegendPanel legend, HtLegendLabel legendLabel, IList<HtLegendData> legendDataList)
        {
            legend.Visible = legendLabel.Label.Visible;
            legend.Bounds = new Rectangle(chart.Width, 0, form.Width - chart.Width, form.Height);
            legend.ShowLegend(legendLabel, legendDataList);
        }
    }
}
