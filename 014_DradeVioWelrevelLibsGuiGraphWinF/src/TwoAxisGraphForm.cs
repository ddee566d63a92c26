/*
 * Hosts a DevExpress ChartControl inside a WinForms user control and drives it as an XY point
 * chart with one X and one Y axis. The constructor builds the chart with a hidden placeholder
 * point series, transparent backgrounds, grid colors and an empty hidden title. It then wraps the
 * title, legend, both axes, axis titles and scales, this control and the default pane in objects
 * from GraphElementAdapter, which the read-only properties expose. The Draw methods apply caller
 * settings by copying them into those objects with CopyFrom. Series are added or removed inside
 * BeginUpdate/EndUpdate, and the placeholder survives every clear.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using System.Collections.ObjectModel;
using DevExpress.Utils;
using DevExpress.XtraCharts;

// Resharper disable InconsistentNaming

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
	public class TwoAxisGraphForm : UserControl, ITwoAxisGraph
	{
		/// <summary>
		/// 仮のシリーズ名
		/// </summary>
		private static readonly string DummySeries = "Dummy";

		/// <summary>
		/// タイトルのインデックス
		/// </summary>
		private static readonly int TitleIndex = 0;

		/// <summary>
		/// Exposed through PointSeries; the drawing methods below take their series from a
		/// parameter instead of from this collection.
		/// </summary>
		private readonly ObservableCollection<HtPointSeries> _pointSeries = new ObservableCollection<HtPointSeries>();

		private readonly HtAxis _axisX;

		private readonly HtAxisTitle _axisTitleX;

		private readonly HtScale _scaleX;

		private readonly HtAxis _axisY;

		private readonly HtAxisTitle _axisTitleY;

		private readonly HtScale _scaleY;

		private readonly HtGraphTitle _title;

		private readonly HtLegendLabel _legendLabel;

		private readonly HtBackGround _backGround;

		private readonly HtPane _pane;

		private ChartControl _chartControl;

		private XYDiagram _diagramChartControl;

		private IContainer components;

		public ChartControl GraphFormChartControl
		{
			get { return _chartControl; }
		}

		public ObservableCollection<HtPointSeries> PointSeries
		{
			get { return _pointSeries; }
		}

		public HtAxis AxisX
		{
			get { return _axisX; }
		}

		public HtAxisTitle AxisTitleX
		{
			get { return _axisTitleX; }
		}

		public HtScale ScaleX
		{
			get { return _scaleX; }
		}

		public HtAxis AxisY
		{
			get { return _axisY; }
		}

		public HtAxisTitle AxisTitleY
		{
			get { return _axisTitleY; }
		}

		public HtScale ScaleY
		{
			get { return _scaleY; }
		}

		public HtGraphTitle Title
		{
			get { return _title; }
		}

		public HtLegendLabel LegendLabel
		{
			get { return _legendLabel; }
		}

		public HtBackGround BackGround
		{
			get { return _backGround; }
		}

		public HtPane Pane
		{
			get { return _pane; }
		}

		public TwoAxisGraphForm()
		{
			// Runs first so the designer size (600×400) and font autoscaling are in place before
			// the chart is created and added.
			InitializeComponent();
			_chartControl = new ChartControl();
			// Clearing first makes the placeholder the only series on the new chart.
			_chartControl.Series.Clear();
			// A Point-view series makes the chart use an XY diagram, which the cast below relies
			// on; ShowInLegend false keeps it out of the legend.
			var dummySeries = new Series(DummySeries, ViewType.Point)
			{
				ShowInLegend = false
			};
			_chartControl.Series.Add(dummySeries);
			// The as cast yields null if the diagram is not an XYDiagram, and every diagram
			// setting after it would then throw.
			_diagramChartControl = _chartControl.Diagram as XYDiagram;
			_chartControl.Legend.Visibility = DefaultBoolean.False;
			_chartControl.BorderOptions.Color = Color.Transparent;
			_chartControl.BackColor = Color.Transparent;
			_diagramChartControl.AxisX.GridLines.Visible = true;
			_diagramChartControl.AxisX.GridLines.MinorVisible = true;
			_diagramChartControl.AxisY.GridLines.Visible = true;
			_diagramChartControl.AxisY.GridLines.MinorVisible = true;
			_diagramChartControl.AxisX.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
			_diagramChartControl.AxisY.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
			_diagramChartControl.AxisX.Color = GraphElementAdapter.GridLineDefaultColor;
			_diagramChartControl.AxisY.Color = GraphElementAdapter.GridLineDefaultColor;
			// The control is also transparent, so with the chart and pane transparent the parent's
			// background shows through.
			BackColor = Color.Transparent;
			(_diagramChartControl.DefaultPane).BackColor = Color.Transparent;
			(_diagramChartControl.DefaultPane).BorderColor = GraphElementAdapter.PaneBorderDefaultColor;
			//タイトル
			_chartControl.Titles.Add(new ChartTitle());
			// TitleIndex 0 addresses the title just added to the fresh chart; it starts hidden
			// with empty text until settings are copied in.
			_chartControl.Titles[TitleIndex].Visibility = DefaultBoolean.False;
			_chartControl.Titles[TitleIndex].Text = string.Empty;
			_chartControl.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
			// SetGraphSize reads this title's Indent through the same index when measuring.
			_title = GraphElementAdapter.MakeBinded(_chartControl.Titles[TitleIndex]);
			_legendLabel = GraphElementAdapter.MakeBinded(_chartControl.Legend);
			// Set the axes' overlapping options.
			_diagramChartControl.AxisX.Label.ResolveOverlappingOptions.AllowStagger = false;
			// With stagger and rotation turned off, crowded axis labels are never moved onto a
			// second row or tilted.
			_diagramChartControl.AxisX.Label.ResolveOverlappingOptions.AllowRotate = false;
			_diagramChartControl.AxisY.Label.ResolveOverlappingOptions.AllowStagger = false;
			_diagramChartControl.AxisY.Label.ResolveOverlappingOptions.AllowRotate = false;
			_diagramChartControl.AxisX.Title.Text = string.Empty;
			_diagramChartControl.AxisY.Title.Text = string.Empty;
			_diagramChartControl.AxisX.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
			_diagramChartControl.AxisY.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
			// Shows automatic tick labels together with the custom ones that CustomAxisLabelAdd
			// places at manual min/max values.
			_diagramChartControl.AxisX.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
			_diagramChartControl.AxisY.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
			// Each DevExpress axis is wrapped three ways, as axis, axis title and scale, so all
			// three objects refer to the same underlying axis.
			_axisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
			_axisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
			_axisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
			_axisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);
			_scaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
			_scaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
			// The background wrapper targets this user control itself, while the pane wrapper
			// targets the diagram's default pane.
			_backGround = GraphElementAdapter.MakeBinded(this);
			_pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);
			// The chart becomes a child only after it is fully configured.
			Controls.Add(_chartControl);
		}

		/// <summary>
		/// 設定されている情報に基づいたグラフのサイズ調整を行います。
		/// </summary>
		/// <param name="width">グラフのフォーム上のサイズ：横</param>
		/// <param name="height">グラフのフォーム上のサイズ：縦</param>
		/// <param name="axisY">入力用のY軸</param>
		/// <param name="axisTitleX">入力用のX軸タイトル</param>
		/// <param name="axisTitleY">入力用のY軸タイトル</param>
		/// <param name="title">入力用のタイトル</param>
		public void SetGraphSize(
			int width,
			int height,
			bool legendVisible,
			HtAxis axisY,
			HtAxisTitle axisTitleX,
			HtAxisTitle axisTitleY,
			HtGraphTitle title)
		{
			// The tuple starts at zero and is overwritten by the measurement result.
			var (chartWidth, chartHeight) = (0, 0);

			// A Graphics from this control is passed to the adapter for measuring and is disposed
			// when the block ends; the third tuple value is discarded.
			using (var graphics = CreateGraphics())
			{
				(int calcWidth, int calcHeight, double _) = GraphElementAdapter.CalculateAbChartSize(
					graphics, width, height, false, legendVisible, axisY, _diagramChartControl.AxisX.Label.Font, _diagramChartControl.AxisY.Label.Font, axisTitleX, axisTitleY, title, _chartControl.Titles[TitleIndex].Indent);

				// The X axis is not passed in; only its label font is taken from the live diagram.
				chartWidth = calcWidth;
				chartHeight = calcHeight;
			}

			// シリーズの表示の関係でDPI倍率を取得
			double dpiScale = GraphElementAdapter.GetDpiScale();

			// フォームサイズを算出
			int designWidth = (int)(width * dpiScale);
			// Example: width 401 at a DPI scale of 1.25 gives 501.25, and the int cast truncates
			// to 501.
			int designHeight = (int)(height * dpiScale);
			// The control takes the full scaled size, while the chart below takes the measured
			// size, so the chart can be smaller than the control.
			Size = new Size(designWidth, designHeight);

			// グラフUI用Controlサイズ算出
			int cntWidth = (int)(chartWidth * dpiScale);
			int cntHeight = (int)(chartHeight * dpiScale);

			// グラフUIサイズ
			_chartControl.Size = new Size(cntWidth, cntHeight);
			// The chart is pinned to the control's top-left corner.
			_chartControl.Location = new Point(0, 0);
		}

		/// <summary>
		/// X軸を設定する
		/// </summary>
		/// <param name="axisX">表示設定</param>
		/// <param name="scaleX">目盛り設定</param>
		/// <param name="axisTitleX">軸表示設定</param>
		public void DrawXAxis(HtAxis axisX, HtScale scaleX, HtAxisTitle axisTitleX)
		{
			// X axis, scale and title settings are copied separately; the Y version below does the
			// same for the Y objects.
			_axisX.CopyFrom(axisX);
			_scaleX.CopyFrom(scaleX);
			_axisTitleX.CopyFrom(axisTitleX);
		}

		/// <summary>
		/// Y軸を設定する
		/// </summary>
		/// <param name="axisY">表示設定</param>
		/// <param name="scaleY">目盛り設定</param>
		/// <param name="axisTitleY">軸表示設定</param>
		public void DrawYAxis(HtAxis axisY, HtScale scaleY, HtAxisTitle axisTitleY)
		{
			_axisY.CopyFrom(axisY);
			_scaleY.CopyFrom(scaleY);
			_axisTitleY.CopyFrom(axisTitleY);
		}

		/// <summary>
		/// グラフタイトルを設定する
		/// </summary>
		/// <param name="title">タイトル設定</param>
		public void DrawTitle(HtGraphTitle title)
		{
			// Copies the caller's title settings into the wrapper of the chart's first title.
			_title.CopyFrom(title);
		}

		/// <summary>
		/// 背景表示設定
		/// </summary>
		/// <param name="backGround">背景</param>
		/// <param name="pane">枠設定</param>
		public void DrawBackGround(HtBackGround backGround, HtPane pane)
		{
			_backGround.CopyFrom(backGround);
			_pane.CopyFrom(pane);
			// After the copy, both axis line colors are set to the pane's border color, replacing
			// the color held by the axis settings.
			_axisX.Color = pane.BorderColor;
			_axisY.Color = pane.BorderColor;
		}

		/// <summary>
		/// グラフの線のクリアします。
		/// </summary>
		public void ClearLines()
		{
			// Batching the removals lets the chart redraw once rather than once per removed
			// series.
			_chartControl.Series.BeginUpdate();
			ClearSeries();
			_chartControl.Series.EndUpdate();
		}

		/// <summary>
		/// グラフに線の表示
		/// </summary>
		/// <param name="pointSeriesList">点列リスト</param>
		public void DrawPointLine(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
		{
			// DrawPointSeries appends without removing, so callers replacing the lines call
			// ClearLines first.
			_chartControl.Series.BeginUpdate();
			DrawPointSeries(pointSeriesList, sampleDataNoVisible);
			_chartControl.Series.EndUpdate();
		}

		/// <summary>
		/// シリーズのクリア
		/// </summary>
		private void ClearSeries()
		{
			// Series are collected first and removed afterwards, because removing while
			// enumerating would change the collection during the foreach.
			List<Series> list = new List<Series>();
			foreach (Series series in _chartControl.Series)
			{
				// Kept by name, so any caller series also named "Dummy" is kept as well.
				if (series.Name != DummySeries)
				{
					list.Add(series);
				}
			}

			foreach (Series item in list)
			{
				_chartControl.Series.Remove(item);
			}
		}

		/// <summary>
		/// 点列をグラフに表示する
		/// </summary>
		/// <param name="pointSeriesList">点列</param>
		private void DrawPointSeries(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
		{
			// A null list throws at the foreach; an empty list adds nothing.
			foreach (HtPointSeries pointSeries in pointSeriesList)
			{
				Series series = GraphElementAdapter.ConvertPointSeries(pointSeries);
				// Point labels are turned on only when the series has label text and the flag is
				// true; otherwise the converter's label settings stay as they are.
				if (!string.IsNullOrEmpty(pointSeries.DataLabel.Label.Text) && sampleDataNoVisible)
				{
					series.LabelsVisibility = DefaultBoolean.True;
					series.Label.LineVisibility = DefaultBoolean.False;
					// Has no visible effect while the connector line is hidden by the line above.
					series.Label.LineLength = 5;
					series.Label.Border.Visibility = DefaultBoolean.False;
					series.Label.BackColor = Color.Transparent;
					series.Label.TextColor = Color.Black;
					// The label text becomes the DevExpress text pattern, so any placeholders in
					// it are filled per point.
					series.Label.TextPattern = pointSeries.DataLabel.Label.Text;
					series.Label.ResolveOverlappingMode = ResolveOverlappingMode.None;
				}

				// Series are appended after the placeholder in list order.
				_chartControl.Series.Add(series);
			}
		}

		public void CustomAxisLabelAdd()
		{
			// Both axes are cleared on every call, so repeated calls do not pile up labels.
			_diagramChartControl.AxisX.CustomLabels.Clear();
			_diagramChartControl.AxisY.CustomLabels.Clear();
			// Only bounds set by hand get a label, so a fixed max or min is always labelled even
			// when no automatic tick falls on it; the values come from the wrappers, so call this
			// after DrawXAxis/DrawYAxis.
			if (AxisX.ScaleVisible)
			{
				if (!AxisX.Max.Auto)
				{
					CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, AxisX.Max.ManualValue, AxisX.DecimalPlace);
				}

				if (!AxisX.Min.Auto)
				{
					CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, AxisX.Min.ManualValue, AxisX.DecimalPlace);
				}
			}

			// This early return skips only the Y labels; the X labels are already added.
			if (!AxisY.ScaleVisible)
			{
				return;
			}

			if (!AxisY.Max.Auto)
			{
				CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Max.ManualValue, AxisY.DecimalPlace);
			}

			if (!AxisY.Min.Auto)
			{
				CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Min.ManualValue, AxisY.DecimalPlace);
			}
		}

		private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels, double val, int dec)
		{
			// Text uses fixed-point format with dec decimals: 12.34 with dec 1 gives "12.3", and
			// the label sits at the exact value 12.34.
			customAxisLabels.Add(
				new CustomAxisLabel(
				val.ToString("F" + dec.ToString()),
				val)
				{
					TextColor = Color.Black,
					BackColor = Color.Transparent
				});
		}

		/// <inheritdoc cref="UserControl"/>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// The base call also disposes child controls, which includes the chart added in the
			// constructor.
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary> 
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TwoAxisGraphForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TwoAxisGraphForm";
			this.Size = new System.Drawing.Size(600, 400);
			this.ResumeLayout(false);
		} 

		#endregion
	}
}
