/*
 * A WinForms user control that shows a DevExpress chart with an XY diagram, fixed custom labels on
 * the X axis, and an optional background image of reliability ellipses. The constructor builds the
 * chart, sets its default look, and wraps the title, legend, axes, scales, background and pane in
 * Ht* objects from GraphElementAdapter. The Draw* methods then apply settings through those
 * wrappers or add series to the chart. Series are only ever added, so ClearLines has to run before
 * a redraw or the old lines and points stay. Each new ellipse image replaces the pane's back
 * image, and the old bitmap is disposed only after the swap.
 */
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms {

	/// <summary>
	/// ハーフトーン記述表色系グラフ
	/// ダイアログから呼ばれる
	/// 表示のみで、編集はしない
	/// </summary>
	public class HueValueGraphForm : UserControl , IHueValueGraph {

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

		/// <summary>
		/// ClearSeries keeps any series with this name and removes every other one.
		/// </summary>
		static readonly string DummySeries = "dummy";

		/// <summary>
		/// The constructor adds exactly one ChartTitle, so index 0 always refers to it.
		/// </summary>
		private static readonly int TitleIndex = 0;

		/// <summary>
		/// These data ranges map to the full template bitmap: X spans 35..55 and Y spans 5..8
		/// across ReliabilityEllipseTemplate.Scale pixels. They are also passed to
		/// ReliabilityEllipseTemplate.CreateBitmap.
		/// </summary>
		public static readonly double MaxX = 55d;
		public static readonly double MinX = 35d;

		public static readonly double MaxY = 8d;
		public static readonly double MinY = 5d;
		/// <summary>
		/// These four limits are compared with the pixel offsets in
		/// CreateDrawingReliabilityEllipseTemplate, not with data values. For example, the image is
		/// dropped when graphMinX &gt;= 1000 or graphMaxX &lt;= 200.
		/// </summary>
		public static readonly double AxisXLimitMinValue = 1000d;
		public static readonly double AxisXLimitMaxValue = 200d;
		public static readonly double AxisYLimitMinValue = -833d;
		public static readonly double AxisYLimitMaxValue = 1833d;

		/// <summary>
		/// SetCustomLabelAxisX passes each tuple's first and second strings, in that order, as the
		/// two CustomAxisLabel constructor arguments.
		/// </summary>
		static readonly private List<(string, string)> HueValueAxisXLabelText = new List<(string, string)>() {
			("0", "0"),
			("368.9", "BG"),
			("410.5", "GY"),
			("441.2", "YG"),
			("474.3", "G"),
			("521.4", "BG"),
			("564.2", "B"),
			("620.0", "PB"),
			("653.6", "P"),
			("692.9", "RP"),
			("757.6", "R"),
			("787.6", "YR"),
			("842.9", "Y")
		};

		public ObservableCollection<HtPointSeries> PointSeries => _pointSeries;

		public HtAxis AxisX => _axisX;

		public HtAxisTitle AxisTitleX => _axisTitleX;

		public HtScale ScaleX => _scaleX;

		public HtAxis AxisY => _axisY;

		public HtAxisTitle AxisTitleY => _axisTitleY;

		public HtScale ScaleY => _scaleY;

		public HtGraphTitle Title => _title;

		public HtLegendLabel LegendLabel => _legendLabel;

		public HtBackGround BackGround => _backGround;

		public HtPane Pane => _pane;

		/// <summary>
		/// This is the bitmap currently shown as the pane's back image. It is owned by this
		/// control, replaced by DrawReliabilityEllipseTemplate, and released only in the finalizer.
		/// </summary>
		System.Drawing.Bitmap _drawingReliabilityEllipseBitmap;

		private ChartControl _chartControl;

		private XYDiagram _diagramChartControl;

		private IContainer components;

		/// <summary>
		/// ChartControlハンドル取得
		/// </summary>
		public DevExpress.XtraCharts.ChartControl GraphFormChartControl => _chartControl;

		/// <summary>
		/// コンストラクタ
		/// </summary>   
		public HueValueGraphForm() {

			InitializeComponent();
			
			this._chartControl = new ChartControl();
			_chartControl.Series.Clear();
			// Adding a Point-view series before reading Diagram lets the chart create an XYDiagram
			// for it. The `as` cast below yields null for any other diagram type, and every later
			// _diagramChartControl access would then throw.
			Series ds = new Series(DummySeries, ViewType.Point) { ShowInLegend = false };
			_chartControl.Series.Add(ds);

			this._diagramChartControl = _chartControl.Diagram as XYDiagram;

			// The chart's own legend stays hidden. SetGraphSize's legendVisible flag only narrows
			// the chart to leave room beside it.
			_chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
			_chartControl.BorderOptions.Color = Color.Transparent;

			_chartControl.BackColor = System.Drawing.Color.Transparent;

			//メジャー目盛線の色指定
			_diagramChartControl.AxisX.GridLines.Visible = true;
			_diagramChartControl.AxisX.GridLines.MinorVisible = true;
			_diagramChartControl.AxisY.GridLines.Visible = true;
			_diagramChartControl.AxisY.GridLines.MinorVisible = true;

			_diagramChartControl.AxisX.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
			_diagramChartControl.AxisY.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
			_diagramChartControl.AxisX.Color = GraphElementAdapter.GridLineDefaultColor;
			_diagramChartControl.AxisY.Color = GraphElementAdapter.GridLineDefaultColor;

			this.BackColor = System.Drawing.Color.Transparent;
			_diagramChartControl.DefaultPane.BackColor = Color.Transparent;
			_diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;

			//タイトルの名称を設定する
			_chartControl.Titles.Add(new ChartTitle());
			_chartControl.Titles[TitleIndex].Visibility = DevExpress.Utils.DefaultBoolean.False;
			_chartControl.Titles[TitleIndex].Text = string.Empty;
			_chartControl.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
			// The wrappers are created after the defaults above are set. The Draw* methods later
			// apply caller settings through them.
			_title = GraphElementAdapter.MakeBinded(_chartControl.Titles[TitleIndex]);
			_legendLabel = GraphElementAdapter.MakeBinded(_chartControl.Legend);

			//ラベルの調整実行しない
			_diagramChartControl.AxisX.Label.ResolveOverlappingOptions.AllowStagger = false;
			_diagramChartControl.AxisX.Label.ResolveOverlappingOptions.AllowRotate = false;
			_diagramChartControl.AxisY.Label.ResolveOverlappingOptions.AllowStagger = false;
			_diagramChartControl.AxisY.Label.ResolveOverlappingOptions.AllowRotate = false;

			_diagramChartControl.AxisX.Title.Text = string.Empty;
			_diagramChartControl.AxisY.Title.Text = string.Empty;

			_diagramChartControl.AxisX.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
			_diagramChartControl.AxisY.Title.TextColor = GraphElementAdapter.TitleDefaultColor;

			_diagramChartControl.AxisX.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
			_diagramChartControl.AxisY.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;

			// The custom X labels are added before the axis wrappers are created.
			SetCustomLabelAxisX();

			this._axisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
			this._axisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
			this._axisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
			this._axisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);
			this._scaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
			this._scaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
			this._backGround = GraphElementAdapter.MakeBinded(this);
			this._pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);
			// Stretch makes the ellipse bitmap fill the whole pane, whatever the pane's pixel
			// size.
			this._diagramChartControl.DefaultPane.BackImage.Stretch = true;

			//ChartControlを表示
			this.Controls.Add(_chartControl);

		}

		/// <summary>
		/// Only the ellipse bitmap is released here. Dispose(bool) does not touch it.
		/// </summary>
		~HueValueGraphForm() {
			if( _drawingReliabilityEllipseBitmap != null ) {
				_drawingReliabilityEllipseBitmap.Dispose();
			}
		}

		/// <summary>
		/// グラフサイズ配置
		/// </summary>
		/// <param name="width">外形幅</param>
		/// <param name="height">外形高さ</param>
		/// <param name="legendVisible">凡例表示フラグ</param>
		public void SetGraphSize(int width , int height , bool legendVisible) {

			// Example: width 400, height 300, dpiScale 1.25 gives a control of 500x375. With the
			// legend shown, the width is first multiplied by LegendPanel.ChartWidthPercentage, so
			// a factor of 0.8 gives (int)(320*1.25) = 400. The chart sits at the top-left, which
			// leaves the rest of the width on the right.
			double dpiScale = GraphElementAdapter.GetDpiScale();

			// 外形（パネル）配置
			int ls_x = (int)(width * dpiScale);
			int ls_y = (int)(height * dpiScale);

			this.Size = new Size(ls_x , ls_y);

			int _width = (int)((legendVisible ? width * LegendPanel.ChartWidthPercentage : width) * dpiScale);
			_chartControl.Size = new Size(_width , ls_y);
			_chartControl.Location = new Point(0 , 0);

		}

		/// <summary>
		/// 信頼楕円テンプレートを外形（パネル）に合わせて背景に配置
		/// </summary>
		public void DrawReliabilityEllipseTemplate(
				bool visible,
				List<HtPoint> ninetyPercentReliabilityEllipseData ,
				List<HtPoint> ninetyFivePercentReliabilityEllipseData ,
				List<HtPoint> ninetyNinePercentReliabilityEllipseData ,
				HtAxis axisX ,
				HtAxis axisY) {

			// The old bitmap is kept until the new one is assigned, so the pane never holds a
			// disposed image. A null result removes the back image.
			System.Drawing.Bitmap temp = _drawingReliabilityEllipseBitmap;

			_drawingReliabilityEllipseBitmap = CreateDrawingReliabilityEllipseTemplate(
					visible ,
					ninetyPercentReliabilityEllipseData ,
					ninetyFivePercentReliabilityEllipseData ,
					ninetyNinePercentReliabilityEllipseData ,
					axisX ,
					axisY);

			this._diagramChartControl.DefaultPane.BackImage.Image = _drawingReliabilityEllipseBitmap;

			if( temp != null ) {
				temp.Dispose();
			}

		}

		/// <summary>
		/// Returns null when the ellipses are hidden, any of the three lists is empty, or the
		/// visible window misses the template. Otherwise it returns a new bitmap that the caller
		/// must dispose.
		/// </summary>
		public Bitmap CreateDrawingReliabilityEllipseTemplate(
				bool visible ,
				List<HtPoint> ninetyPercentReliabilityEllipseData ,
				List<HtPoint> ninetyFivePercentReliabilityEllipseData ,
				List<HtPoint> ninetyNinePercentReliabilityEllipseData ,
				HtAxis axisX ,
				HtAxis axisY) {

			//非表示、またはデータが無い場合
			if( (visible == false) ||
					(ninetyPercentReliabilityEllipseData.Any() == false) ||
					(ninetyFivePercentReliabilityEllipseData.Any() == false) ||
					(ninetyNinePercentReliabilityEllipseData.Any() == false) ) {
				return null;
			}

			// ReliabilityEllipseTemplateを元の位置から外形（パネル）に合わせて右下に移動する
			int graphMinX = (int)Math.Round((axisX.Min.Value - MinX) * ReliabilityEllipseTemplate.Scale / (MaxX - MinX) , MidpointRounding.AwayFromZero);
			int graphMaxY = (int)Math.Round((axisY.Max.Value - MinY) * ReliabilityEllipseTemplate.Scale / (MaxY - MinY) , MidpointRounding.AwayFromZero);

			int graphMaxX = graphMinX + ReliabilityEllipseTemplate.Scale;
			int graphMinY = graphMaxY - ReliabilityEllipseTemplate.Scale;

			int graphMinValue = -1 * ReliabilityEllipseTemplate.Scale;

			// 全体が指定範囲を超えてる場合
			if( (graphMinX >= ReliabilityEllipseTemplate.Scale || graphMaxX <= graphMinValue || graphMinY >= ReliabilityEllipseTemplate.Scale || graphMaxY <= graphMinValue) ) {
				return null;
			}

			// 表示可能範囲を超えてる場合
			if( (graphMinX >= AxisXLimitMinValue || graphMaxX <= AxisXLimitMaxValue || graphMinY <= AxisYLimitMinValue || graphMaxY >= AxisYLimitMaxValue) ) {
				return null;
			}

			// rectY equals graphMinY. Negative offsets are clamped to 0 for the crop, and Y is
			// negated because the bitmap's Y runs downward. In the example above, the crop starts
			// at (250, 333).
			int rectX = graphMinX;
			int rectY = graphMaxY - ReliabilityEllipseTemplate.Scale;

			int actualRectX = rectX > 0 ? rectX : 0;
			int actualRectY = rectY * -1;
			if( actualRectY < 0 ) {
				actualRectY = 0;
			}

			// 信頼楕円テンプレート生成
			Bitmap bitmap1 = ReliabilityEllipseTemplate.CreateBitmap(
					ninetyPercentReliabilityEllipseData ,
					ninetyFivePercentReliabilityEllipseData ,
					ninetyNinePercentReliabilityEllipseData ,
					MaxX ,
					MinX ,
					MaxY ,
					MinY);

			// 信頼楕円テンプレートから貼り付け用画像を作成
			Bitmap bitmap2 = ColorSpaceTemplate.CropRectangleFromImage(
					new Rectangle(
							actualRectX ,
							actualRectY ,
							ReliabilityEllipseTemplate.Scale ,
							ReliabilityEllipseTemplate.Scale) ,
					bitmap1);

			// 後片づけ
			bitmap1.Dispose();

			// テンプレート画像を生成
			int drawingRectX = graphMinX < 0 ? rectX * -1 : 0;
			int drawingRectY = graphMaxY > ReliabilityEllipseTemplate.Scale ? rectY : 0;
			Bitmap bitmap = ColorSpaceTemplate.DrawImage(
					drawingRectX ,
					drawingRectY ,
					ReliabilityEllipseTemplate.Scale ,
					ReliabilityEllipseTemplate.Scale ,
					bitmap2);

			// 後片づけ
			bitmap2.Dispose();

			return bitmap;

		}

		/// <summary>
		/// X軸
		/// </summary>
		public void DrawXAxis(HtAxis axisX , HtScale scaleX , HtAxisTitle axisTitleX) {

			// Settings are copied into the bound wrappers rather than replacing them, so the
			// wrappers made in the constructor stay in use.
			AxisX.CopyFrom(axisX);
			ScaleX.CopyFrom(scaleX);
			AxisTitleX.CopyFrom(axisTitleX);
			
		}

		/// <summary>
		/// Y軸
		/// </summary>
		public void DrawYAxis(HtAxis axisY , HtScale scaleY , HtAxisTitle axisTitleY) {

			AxisY.CopyFrom(axisY);
			ScaleY.CopyFrom(scaleY);
			AxisTitleY.CopyFrom(axisTitleY);

		}

		/// <summary>
		/// タイトル
		/// </summary>
		public void DrawTitle(HtGraphTitle title) {

			Title.CopyFrom(title);
		}

		/// <summary>
		/// 最背景・ペイン
		/// </summary>
		public void DrawBackGround(HtBackGround backGround , HtPane pane) {

			BackGround.CopyFrom(backGround);
			Pane.CopyFrom(pane);

			//Pane外枠線の色をX軸、Y軸にそれぞれあわせる
			//（それぞれで別々の色指定が可能だが、今回の仕様では同じ色を使用する）
			AxisX.Color = pane.BorderColor;
			AxisY.Color = pane.BorderColor;
		}

		/// <summary>
		/// 線クリア
		/// </summary>
		public void ClearLines() {

			// BeginUpdate and EndUpdate batch the removals into one chart update.
			_chartControl.Series.BeginUpdate();
			ClearSeries();
			_chartControl.Series.EndUpdate();

		}

		/// <summary>
		/// 線
		/// </summary>
		public void DrawLine(bool visible , List<HtLineSeries> ninetyNinePercentReliabilityEllipseLineSeries , List<HtLineSeries> ninetyFivePercentReliabilityEllipseLineSeries , List<HtLineSeries> ninetyPercentReliabilityEllipseLineSeries) {

			// When visible is false the method returns without clearing, so any existing series
			// stay. The series are added in the order 99%, 95%, 90%, which sets their order in the
			// Series collection.
			if( visible == false ) {
				return;
			}

			_chartControl.Series.BeginUpdate();

			DrawScatterPolarSeries(ninetyNinePercentReliabilityEllipseLineSeries);
			DrawScatterPolarSeries(ninetyFivePercentReliabilityEllipseLineSeries);
			DrawScatterPolarSeries(ninetyPercentReliabilityEllipseLineSeries);

			_chartControl.Series.EndUpdate();
		}

		/// <summary>
		/// ポイント
		/// </summary>
		public void DrawPointLine(List<HtPointSeries> pointSeriesList) {

			// Nothing is cleared here, so a repeated call without ClearLines adds duplicate point
			// series.
			_chartControl.Series.BeginUpdate();

			DrawPointSeries(pointSeriesList);

			_chartControl.Series.EndUpdate();

		}

		/// <summary>
		/// Seriesクリア
		/// </summary>
		private void ClearSeries() {

			// The series are gathered first and removed afterwards, because removing inside the
			// foreach would change the collection being enumerated.
			var removeSeriesList = new List<DevExpress.XtraCharts.Series>();
			foreach( DevExpress.XtraCharts.Series srs in _chartControl.Series ) {
				if( srs.Name != DummySeries ) {
					removeSeriesList.Add(srs);
				}
			}

			foreach( var srs in removeSeriesList ) {
				_chartControl.Series.Remove(srs);
			}
		}

		/// <summary>
		/// ポイント
		/// </summary>
		private void DrawPointSeries(List<HtPointSeries> pointSeriesList) {

			foreach( HtPointSeries point in pointSeriesList ) {

				var series = GraphElementAdapter.ConvertPointSeries(point);
				_chartControl.Series.Add(series);
			}
		}

		/// <summary>
		/// 線
		/// </summary>
		private void DrawScatterPolarSeries(List<HtLineSeries> lineSeriesList) {

			foreach( HtLineSeries line in lineSeriesList ) {
				var series = GraphElementAdapter.ConvertScatterLineSeries(line);
				_chartControl.Series.Add(series);
			}
		}

		/// <summary>
		///     カスタムラベル作成
		///		値軸　最大値
		///		値軸　最小値
		/// </summary>
		public void CustomAxisLabelAdd() {
			//カスタムラベルクリア
			_diagramChartControl.AxisY.CustomLabels.Clear();

			// The labels are cleared first, so a hidden scale leaves no custom labels at all.
			if( AxisY.ScaleVisible == false ) {
				return;
			}

			// Only bounds that are set by hand get a label. Automatic bounds rely on the generated
			// labels alone.
			if( AxisY.Max.Auto == false ) {
				CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Max.ManualValue, AxisY.DecimalPlace);
			}

			if( AxisY.Min.Auto == false ) {
				CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Min.ManualValue, AxisY.DecimalPlace);
			}

		}

		/// <summary>
		///     X軸　値　ラベル
		/// </summary>
		private void SetCustomLabelAxisX() {

			AxisX axisX = _diagramChartControl.AxisX;

			foreach( var item in HueValueAxisXLabelText ) {
				axisX.CustomLabels.Add(new CustomAxisLabel(item.Item1 , item.Item2) {
					TextColor = Color.Black ,
					BackColor = Color.Transparent
				});
			}

			//Axisラベル表示モードを変更
			axisX.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
		}

		/// <summary>
		///     カスタムラベル追加
		/// </summary>
		/// <param name="customAxisLabels"></param>
		/// <param name="val"></param>
		/// <param name="dec"></param>
		private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels , double val , int dec) {

			// The text uses fixed-point format with dec decimals, placed at val. For example, val
			// 7.25 with dec 1 gives "F1", which formats as "7.3" under the invariant culture (the
			// current culture may use another separator). With dec 0 it gives "7".
			customAxisLabels.Add(new CustomAxisLabel(val.ToString("F" + dec.ToString()) , val) {
				TextColor = Color.Black ,
				BackColor = Color.Transparent
			});
		}

		/// <summary>
		///     デフォルト破棄ルーチン
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here. The ellipse bitmap is released in the
			// finalizer.
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///     コンポーネント初期化
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

	}
}
