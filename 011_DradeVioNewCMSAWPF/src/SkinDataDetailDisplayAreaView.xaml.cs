/*
 * Code-behind for a WPF control that shows skin data as six graphs: hue-value, melanin-Hb, ITA and
 * three two-axis graphs. When the DataContext becomes a SkinDataDetailDisplayAreaViewModel,
 * SetGraph builds the graph models, and the view model then holds those same instances, so a size
 * change made here shows on screen, in popups and in print. UpdateGraphPixelSize resizes the
 * hue-value and melanin-Hb graphs whenever a display flag changes. Double-click handlers open a
 * popup on a graph's model and restore its size afterwards. The print handler builds a landscape
 * A4 diagram from the visible graphs and a header, and the copy handlers put a rendered graph on
 * the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using DevExpress.Xpf.Diagram;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// SkinDataDetailDisplayAreaView.xaml の相互作用ロジック
    /// </summary>
    public partial class SkinDataDetailDisplayAreaView : UserControl
    {
        /// <summary> スキンデータ詳細表示画面のFontサイズ </summary>
        private static readonly int _cmsaAxisLabelFontSize = 13;

        /// <summary> グラフ背景色を表す色 </summary>
        private static readonly System.Drawing.Color _cmsaBackGroundColor = System.Drawing.Color.White;

        /// <summary> 2軸グラフなどの背景色を表す色 </summary>
        private static readonly System.Drawing.Color _cmsaPanelBackColor = System.Drawing.Color.WhiteSmoke;

        /// <summary> 2軸グラフなどの板色を表す色 </summary>
        private static readonly System.Drawing.Color _cmsaPanelBorderColor = System.Drawing.Color.Black;

        /// <summary> グラフ線の色を表す色 </summary>
        private static readonly System.Drawing.Color _cmsaGridColor = System.Drawing.Color.LightGray;

        /// <summary> 上段グラフのPrint表示位置 </summary>
        private static readonly List<System.Windows.Point> _upperGraphPoint = 
            new List<System.Windows.Point>()
        {
            new System.Windows.Point(0, 0),
            new System.Windows.Point(400, 0),
            new System.Windows.Point(780, 0)
        };

        /// <summary> 上段ItaグラフのPrint表示位置 </summary>
        private static readonly List<System.Windows.Point> _upperItaGraphPoint =
            new List<System.Windows.Point>()
        {
            new System.Windows.Point(0, 0),
            new System.Windows.Point(420, 0),
            new System.Windows.Point(780, 0)
        };

        /// <summary> 上段に配置する2軸グラフのPrint表示位置 </summary>
        private static readonly List<System.Windows.Point> _upperTwoAxisGraphPoint =
            new List<System.Windows.Point>()
        {
            new System.Windows.Point(0, 50),
            new System.Windows.Point(370, 50),
            new System.Windows.Point(740, 50)
        };

        /// <summary> 下段に配置する2軸グラフのPrint表示位置 </summary>
        private static readonly List<System.Windows.Point> _lowerTwoAxisGraphPoint =
            new List<System.Windows.Point>()
        {
            new System.Windows.Point(0, 420),
            new System.Windows.Point(370, 420),
            new System.Windows.Point(740, 420)
        };

        /// <summary>
        /// Assigned on DataContextChanged; every handler and helper below dereferences it, so they
        /// expect a view model to have been set first.
        /// </summary>
        private SkinDataDetailDisplayAreaViewModel _viewModel;

        /// <summary>
        /// Created by SetGraph; the same instance is given to the view model and added to its
        /// GraphItems, so its Height_Px and Width_Px drive the on-screen, popup and printed graph
        /// alike.
        /// </summary>
        private HueValueGraphModel _hueValueGraphModel;

        private MelaninHbGraphModel _melaninHbGraphModel;

        /// <summary>
        /// Unlike the other graph models, this one is only added to GraphItems and is not assigned
        /// to a named view model property.
        /// </summary>
        private ItaGraphModel _itaGraphModel;

        /// <summary>
        /// The three two-axis models share one setup and differ only in the category passed to
        /// SetListItemForTwoAxisGraph: a_L, b_L and a_b.
        /// </summary>
        private TwoAxisGraphModel _twoAxisGraphModel1;

        private TwoAxisGraphModel _twoAxisGraphModel2;

        private TwoAxisGraphModel _twoAxisGraphModel3;

        /// <summary> 新規ユーザ制御クラスを初期化します。</summary>
        public SkinDataDetailDisplayAreaView()
        {
            // Must run before the named XAML elements below (buttons, marker, content controls)
            // are used, since it creates them.
            this.InitializeComponent();
            // Graph construction waits for a view model to arrive through the DataContext, because
            // SetGraph writes into that view model.
            this.DataContextChanged += this.SkinDataDetailDisplayArea_DataContextChanged;

            // Tooltips come from the globalization string table, one ID for each toolbar button.
            this.MinimizeButton.ToolTip = TheGlobalization.Default.T(IDString.IDS_CMSA_GRAPHAREA_MINIMIZE_LABEL_TIP);
            this.MaximizeButton.ToolTip = TheGlobalization.Default.T(IDString.IDS_CMSA_GRAPHAREA_MAXIMIZE_LABEL_TIP);
            this.ZoomInButton.ToolTip = TheGlobalization.Default.T(IDString.IDS_CMSA_GRAPHAREA_ZOOMIN_LABEL_TIP);
            this.ZoomOutButton.ToolTip = TheGlobalization.Default.T(IDString.IDS_CMSA_GRAPHAREA_ZOOMOUT_LABEL_TIP);
            this.SettingButton.ToolTip = TheGlobalization.Default.T(IDString.IDS_CMSA_GRAPHAREA_SETTINGS_LABEL_TIP);

            // Marker colour is fixed in code as RGB (50, 150, 180).
            this.CenterValueMarker.Foreground = new SolidColorBrush(Color.FromRgb(50, 150, 180));
        }

        private void SkinDataDetailDisplayArea_DataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Detaching from the old view model stops size updates caused by a DataContext that is
            // no longer shown.
            if (e.OldValue is SkinDataDetailDisplayAreaViewModel oldViewModel)
            {
                oldViewModel.PropertyChanged -= this.SkinDataDetailDisplayArea_PropertyChanged;
            }

            if (e.NewValue is SkinDataDetailDisplayAreaViewModel viewModel)
            {
                this._viewModel = viewModel;
                // The view model raises CallPrint to ask this view to print; Print builds the
                // diagram from this view's own models.
                this._viewModel.CallPrint += this.Print;

                // SetGraph must come before UpdateGraphPixelSize, which dereferences the hue-value
                // and melanin-Hb models that SetGraph creates. Each new view model gets a freshly
                // built set of models.
                this.SetGraph();
                this.UpdateGraphPixelSize();

                // Subscribed last, so sizing during setup happens through the explicit call above
                // and only later flag changes trigger a resize.
                this._viewModel.PropertyChanged += this.SkinDataDetailDisplayArea_PropertyChanged;
            }
        }

        private void SkinDataDetailDisplayArea_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            // Names are matched as literal strings, so renaming one of these view model properties
            // silently stops the resize for it. Any change in which panels or the finder image are
            // shown can change the count that UpdateGraphPixelSize tests.
            if (e.PropertyName == "IsDisplayHueValueGraph" ||
                e.PropertyName == "IsDisplayMelaninHbGraph" ||
                e.PropertyName == "IsDisplayItaGraph" ||
                e.PropertyName == "IsDisplayTwoAxisGraph1" ||
                e.PropertyName == "IsDisplayTwoAxisGraph2" ||
                e.PropertyName == "IsDisplayTwoAxisGraph3" ||
                e.PropertyName == "IsDisplayFinderImage")
            {
                this.UpdateGraphPixelSize();
            }
        }

        /// <summary>
        /// グラフオブジェクトを画面へセットします
        /// </summary>
        private void SetGraph()
        {
            // Each graph gets a view plus a CanvasContentItem whose model comes from
            // CreateCanvasItemModel and whose style ID comes from the style factory for the same
            // item code.
            var hueValueGraphView = new HueValueGraphView();
            var melaninHbGraphView = new MelaninHbGraphView();
            var itaGraphView = new ItaGraphView();
            var twoAxisGraphView1 = new TwoAxisGraphView();
            var twoAxisGraphView2 = new TwoAxisGraphView();
            var twoAxisGraphView3 = new TwoAxisGraphView();

            CanvasContentItem hueValueGraphItem =
                new CanvasContentItem(
                    this.CreateCanvasItemModel(CanvasItemCode.HueValue),
                    CanvasItemStyleFactory.Create(CanvasItemCode.HueValue).ItemCustomStyleId);

            CanvasContentItem melaninHbGraphItem =
                new CanvasContentItem(
                    this.CreateCanvasItemModel(CanvasItemCode.MelaninHb),
                    CanvasItemStyleFactory.Create(CanvasItemCode.MelaninHb).ItemCustomStyleId);

            CanvasContentItem itaGraphItem =
                new CanvasContentItem(
                    this.CreateCanvasItemModel(CanvasItemCode.Ita),
                    CanvasItemStyleFactory.Create(CanvasItemCode.Ita).ItemCustomStyleId);

            // The three two-axis items use the same item code, but each one is built by a separate
            // CreateCanvasItemModel call.
            CanvasContentItem twoAxisGraphItem1 =
                new CanvasContentItem(
                    this.CreateCanvasItemModel(CanvasItemCode.TwoAxis),
                    CanvasItemStyleFactory.Create(CanvasItemCode.TwoAxis).ItemCustomStyleId);

            CanvasContentItem twoAxisGraphItem2 =
                new CanvasContentItem(
                    this.CreateCanvasItemModel(CanvasItemCode.TwoAxis),
                    CanvasItemStyleFactory.Create(CanvasItemCode.TwoAxis).ItemCustomStyleId);

            CanvasContentItem twoAxisGraphItem3 =
                new CanvasContentItem(
                    this.CreateCanvasItemModel(CanvasItemCode.TwoAxis),
                    CanvasItemStyleFactory.Create(CanvasItemCode.TwoAxis).ItemCustomStyleId);

            // The view receives its canvas item through Tag. Every graph gets the same 0.5 border.
            hueValueGraphView.Tag = hueValueGraphItem;
            hueValueGraphView.BorderThickness = new Thickness(0.5);
            melaninHbGraphView.Tag = melaninHbGraphItem;
            melaninHbGraphView.BorderThickness = new Thickness(0.5);
            itaGraphView.Tag = itaGraphItem;
            itaGraphView.BorderThickness = new Thickness(0.5);
            twoAxisGraphView1.Tag = twoAxisGraphItem1;
            twoAxisGraphView1.BorderThickness = new Thickness(0.5);
            twoAxisGraphView2.Tag = twoAxisGraphItem2;
            twoAxisGraphView2.BorderThickness = new Thickness(0.5);
            twoAxisGraphView3.Tag = twoAxisGraphItem3;
            twoAxisGraphView3.BorderThickness = new Thickness(0.5);

            // These named content controls are the same ones CopyGraphImageToClipboard renders, so
            // a copied image shows whatever view is placed here.
            this.HueValue.Content = hueValueGraphView;
            this.MelaninHb.Content = melaninHbGraphView;
            this.Ita.Content = itaGraphView;
            this.TwoAxis1.Content = twoAxisGraphView1;
            this.TwoAxis2.Content = twoAxisGraphView2;
            this.TwoAxis3.Content = twoAxisGraphView3;

            // The cast expects the factory to return a HueValueGraphModel for HueValue; otherwise
            // the field is null and the next line throws a NullReferenceException.
            this._hueValueGraphModel = hueValueGraphItem.CanvasItemModel as HueValueGraphModel;
            // 350 × 480 is a starting size; UpdateGraphPixelSize overwrites it right after
            // SetGraph returns, depending on how many panels are shown.
            this._hueValueGraphModel.Height_Px = 350;
            this._hueValueGraphModel.Width_Px = 480;
            this._viewModel.HueValueGraphModel = this._hueValueGraphModel;
            this._viewModel.GraphItems.Add(this._hueValueGraphModel);

            this._melaninHbGraphModel = melaninHbGraphItem.CanvasItemModel as MelaninHbGraphModel;
            this._melaninHbGraphModel.Height_Px = 350;
            this._melaninHbGraphModel.Width_Px = 480;
            this._viewModel.MelaninHbGraphModel = this._melaninHbGraphModel;
            this._viewModel.GraphItems.Add(this._melaninHbGraphModel);

            this._itaGraphModel = itaGraphItem.CanvasItemModel as ItaGraphModel;
            // ITA is fixed at 430 × 320; RevertGraphSizeForExportPDF restores these same values
            // after printing.
            this._itaGraphModel.Height_Px = 430;
            this._itaGraphModel.Width_Px = 320;
            this._viewModel.GraphItems.Add(this._itaGraphModel);

            this._twoAxisGraphModel1 = twoAxisGraphItem1.CanvasItemModel as TwoAxisGraphModel;
            this._twoAxisGraphModel2 = twoAxisGraphItem2.CanvasItemModel as TwoAxisGraphModel;
            this._twoAxisGraphModel3 = twoAxisGraphItem3.CanvasItemModel as TwoAxisGraphModel;
            // Must follow the three assignments above, because it dereferences all three two-axis
            // fields.
            this.InitializeTwoAxisGraphPropertyData();
            this._viewModel.TwoAxisGraphModel1 = this._twoAxisGraphModel1;
            this._viewModel.TwoAxisGraphModel2 = this._twoAxisGraphModel2;
            this._viewModel.TwoAxisGraphModel3 = this._twoAxisGraphModel3;
            this._viewModel.GraphItems.Add(this._twoAxisGraphModel1);
            this._viewModel.GraphItems.Add(this._twoAxisGraphModel2);
            this._viewModel.GraphItems.Add(this._twoAxisGraphModel3);
            // Called only after every model is registered in GraphItems and in the view model's
            // named properties.
            this._viewModel.UpdateDetailSetting();
        }

        /// <summary>
        /// 2軸グラフのデータを生成します
        /// </summary>
        private void InitializeTwoAxisGraphPropertyData()
        {
            // グラフ1
            this._twoAxisGraphModel1.AxisX.DecimalPlace = 0;
            // Both axes show whole numbers only.
            this._twoAxisGraphModel1.AxisY.DecimalPlace = 0;
            // Turning off automatic min, max and grid spacing on both axes makes the graph keep
            // explicit limits instead of fitting itself to the data.
            this._twoAxisGraphModel1.AxisX.Max.Auto = false;
            this._twoAxisGraphModel1.AxisX.Min.Auto = false;
            this._twoAxisGraphModel1.AxisY.Max.Auto = false;
            this._twoAxisGraphModel1.AxisY.Min.Auto = false;
            this._twoAxisGraphModel1.ScaleX.MainScale.GridSpacing.Auto = false;
            this._twoAxisGraphModel1.ScaleY.MainScale.GridSpacing.Auto = false;
            // Both axis titles use the shared 13-point size.
            this._twoAxisGraphModel1.AxisTitleX.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            this._twoAxisGraphModel1.AxisTitleY.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            // 400 × 400 is the on-screen size; printing switches it to 370 × 370, and
            // RevertGraphSizeForExportPDF sets it back to 400 × 400.
            this._twoAxisGraphModel1.Height_Px = 400;
            this._twoAxisGraphModel1.Width_Px = 400;
            // Applies the shared colours: white background, WhiteSmoke pane with a black border,
            // and light gray grid.
            this._twoAxisGraphModel1.BackGround.BackColor = _cmsaBackGroundColor;
            this._twoAxisGraphModel1.Pane.BackColor = _cmsaPanelBackColor;
            this._twoAxisGraphModel1.Pane.BorderColor = _cmsaPanelBorderColor;
            this._twoAxisGraphModel1.GridColor = _cmsaGridColor;
            // Registers graph 1 with the view model under category a_L.
            this._viewModel.SetListItemForTwoAxisGraph(TwoAxisGraphCategoryEnum.a_L, this._twoAxisGraphModel1);

            // グラフ2
            this._twoAxisGraphModel2.AxisX.DecimalPlace = 0;
            // Graph 2 repeats graph 1's setup exactly; only the category differs.
            this._twoAxisGraphModel2.AxisY.DecimalPlace = 0;
            this._twoAxisGraphModel2.AxisX.Max.Auto = false;
            this._twoAxisGraphModel2.AxisX.Min.Auto = false;
            this._twoAxisGraphModel2.AxisY.Max.Auto = false;
            this._twoAxisGraphModel2.AxisY.Min.Auto = false;
            this._twoAxisGraphModel2.ScaleX.MainScale.GridSpacing.Auto = false;
            this._twoAxisGraphModel2.ScaleY.MainScale.GridSpacing.Auto = false;
            this._twoAxisGraphModel2.AxisTitleX.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            this._twoAxisGraphModel2.AxisTitleY.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            this._twoAxisGraphModel2.Height_Px = 400;
            this._twoAxisGraphModel2.Width_Px = 400;
            this._twoAxisGraphModel2.BackGround.BackColor = _cmsaBackGroundColor;
            this._twoAxisGraphModel2.Pane.BackColor = _cmsaPanelBackColor;
            this._twoAxisGraphModel2.Pane.BorderColor = _cmsaPanelBorderColor;
            this._twoAxisGraphModel2.GridColor = _cmsaGridColor;
            // Registers graph 2 under category b_L.
            this._viewModel.SetListItemForTwoAxisGraph(TwoAxisGraphCategoryEnum.b_L, this._twoAxisGraphModel2);

            // グラフ3
            this._twoAxisGraphModel3.AxisX.DecimalPlace = 0;
            // Graph 3 again repeats the same setup.
            this._twoAxisGraphModel3.AxisY.DecimalPlace = 0;
            this._twoAxisGraphModel3.AxisX.Max.Auto = false;
            this._twoAxisGraphModel3.AxisX.Min.Auto = false;
            this._twoAxisGraphModel3.AxisY.Max.Auto = false;
            this._twoAxisGraphModel3.AxisY.Min.Auto = false;
            this._twoAxisGraphModel3.ScaleX.MainScale.GridSpacing.Auto = false;
            this._twoAxisGraphModel3.ScaleY.MainScale.GridSpacing.Auto = false;
            this._twoAxisGraphModel3.AxisTitleX.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            this._twoAxisGraphModel3.AxisTitleY.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
            this._twoAxisGraphModel3.Height_Px = 400;
            this._twoAxisGraphModel3.Width_Px = 400;
            this._twoAxisGraphModel3.BackGround.BackColor = _cmsaBackGroundColor;
            this._twoAxisGraphModel3.Pane.BackColor = _cmsaPanelBackColor;
            this._twoAxisGraphModel3.Pane.BorderColor = _cmsaPanelBorderColor;
            this._twoAxisGraphModel3.GridColor = _cmsaGridColor;
            // Registers graph 3 under category a_b.
            this._viewModel.SetListItemForTwoAxisGraph(TwoAxisGraphCategoryEnum.a_b, this._twoAxisGraphModel3);
        }

        /// <summary>
        /// Only the hue-value and melanin-Hb graphs change size here; the ITA and two-axis sizes
        /// stay fixed.
        /// </summary>
        private void UpdateGraphPixelSize()
        {
            // Counts DetailInfo entries with IsDisplay set. Exactly two shown with the finder
            // image visible gives 350 × 480. Fewer than three otherwise (0 or 1, or 2 without the
            // finder image) gives 400 × 700. Three or more gives 350 × 480. For example, two
            // panels shown with the finder image hidden fall to the second branch and get 700 px
            // width.
            if (this._viewModel.DetailInfo.Where(x => x.IsDisplay).Count() == 2 &&
                this._viewModel.IsDisplayFinderImage)
            {
                this._hueValueGraphModel.Height_Px = 350;
                this._hueValueGraphModel.Width_Px = 480;
                this._melaninHbGraphModel.Height_Px = 350;
                this._melaninHbGraphModel.Width_Px = 480;

                // Each branch calls DpiChangedUpdate after setting the new sizes on both models.
                this._hueValueGraphModel.DpiChangedUpdate();
                this._melaninHbGraphModel.DpiChangedUpdate();
            }
            else if (this._viewModel.DetailInfo.Where(x => x.IsDisplay).Count() < 3)
            {
                // The wider 700 px layout is used when few panels share the area and the finder
                // image is not taking space beside them.
                this._hueValueGraphModel.Height_Px = 400;
                this._hueValueGraphModel.Width_Px = 700;
                this._melaninHbGraphModel.Height_Px = 400;
                this._melaninHbGraphModel.Width_Px = 700;

                this._hueValueGraphModel.DpiChangedUpdate();
                this._melaninHbGraphModel.DpiChangedUpdate();
            }
            else
            {
                // Three or more displayed panels share the area, so the smaller size is used.
                this._hueValueGraphModel.Height_Px = 350;
                this._hueValueGraphModel.Width_Px = 480;
                this._melaninHbGraphModel.Height_Px = 350;
                this._melaninHbGraphModel.Width_Px = 480;

                this._hueValueGraphModel.DpiChangedUpdate();
                this._melaninHbGraphModel.DpiChangedUpdate();
            }
        }

        /// <summary>
        /// DiagramContentアイテムModel作成
        /// </summary>
        private ICanvasItemModel CreateCanvasItemModel(CanvasItemCode diagramContentItemId)
        {
            // DPI scale of this control, e.g. 1.5 at 150 % display scaling.
            double dpiScale = VisualTreeHelper.GetDpi(this).DpiScaleX;

            ICanvasItemModel itemModel = CanvasItemModelFactory.Create(diagramContentItemId);

            // 仮のサイズをセットする。
            itemModel.PositionX_Px = 0;
            itemModel.PositionY_Px = 0;
            // Provisional size only: width is twice MinWidth_Px divided by the DPI scale, height
            // is MinHeight_Px divided by it. With MinWidth_Px 200 at scale 1.5, the width is 400 /
            // 1.5 ≈ 266.7. SetGraph replaces these values with fixed sizes.
            itemModel.Width_Px = (itemModel.MinWidth_Px + itemModel.MinWidth_Px) / dpiScale;
            itemModel.Height_Px = itemModel.MinHeight_Px / dpiScale;

            return itemModel;
        }

        /// <summary>
        /// HueValueのダブルクリックイベント(グラフをポップアップ表示する）
        /// </summary>
        private void HueValueGraph_DoubleClick(
            object sender,
            RoutedEventArgs e)
        {
            // The popup receives this same model instance, not a copy, so the size is saved first
            // and written back once Raise returns. This keeps any resizing done in the popup out
            // of the docked graph.
            double height_Px = this._hueValueGraphModel.Height_Px;
            double width_Px = this._hueValueGraphModel.Width_Px;

            var graphPopupDialogRequest = new GraphPopupDialogRequest(this._hueValueGraphModel, TwoAxisGraphCategoryEnum.None);
            this._viewModel.GraphPopupDialogRequest.Raise(graphPopupDialogRequest);

            this._hueValueGraphModel.Height_Px = height_Px;
            this._hueValueGraphModel.Width_Px = width_Px;
        }

        /// <summary>
        /// MelaninHbのダブルクリックイベント(グラフをポップアップ表示する）
        /// </summary>
        private void MelaninHbValueGraph_DoubleClick(
            object sender,
            RoutedEventArgs e)
        {
            double height_Px = this._melaninHbGraphModel.Height_Px;
            double width_Px = this._melaninHbGraphModel.Width_Px;

            var graphPopupDialogRequest = new GraphPopupDialogRequest(this._melaninHbGraphModel, TwoAxisGraphCategoryEnum.None);
            this._viewModel.GraphPopupDialogRequest.Raise(graphPopupDialogRequest);

            this._melaninHbGraphModel.Height_Px = height_Px;
            this._melaninHbGraphModel.Width_Px = width_Px;
        }

        /// <summary>
        /// ItaGraphのダブルクリックイベント(グラフをポップアップ表示する）
        /// </summary>
        private void ItaGraph_DoubleClick(
            object sender,
            RoutedEventArgs e)
        {
            double height_Px = this._itaGraphModel.Height_Px;
            double width_Px = this._itaGraphModel.Width_Px;
            // The flag is set only while the popup request is raised and is cleared together with
            // the size restore afterwards.
            this._itaGraphModel.IsChangeColorSpaceTemplate = true;

            var graphPopupDialogRequest = new GraphPopupDialogRequest(this._itaGraphModel, TwoAxisGraphCategoryEnum.None);
            this._viewModel.GraphPopupDialogRequest.Raise(graphPopupDialogRequest);

            this._itaGraphModel.Height_Px = height_Px;
            this._itaGraphModel.Width_Px = width_Px;
            this._itaGraphModel.IsChangeColorSpaceTemplate = false;
        }

        /// <summary>
        /// TwoAxisGraph1のダブルクリックイベント(グラフをポップアップ表示する）
        /// </summary>
        private void TwoAxisGraph1_DoubleClick(
            object sender,
            RoutedEventArgs e)
        {
            double height_Px = this._twoAxisGraphModel1.Height_Px;
            double width_Px = this._twoAxisGraphModel1.Width_Px;

            // Passes the category of the DetailInfo entry for TwoAxis1. If no entry matches,
            // FirstOrDefault yields null and reading SetTwoAxisGraphCategory throws.
            var graphPopupDialogRequest = new GraphPopupDialogRequest(
                this._twoAxisGraphModel1,
                this._viewModel.DetailInfo.Where(x => x.GraphEnum == GraphEnum.TwoAxis1).FirstOrDefault()
                .SetTwoAxisGraphCategory);

            this._viewModel.GraphPopupDialogRequest.Raise(graphPopupDialogRequest);

            this._twoAxisGraphModel1.Height_Px = height_Px;
            this._twoAxisGraphModel1.Width_Px = width_Px;
        }

        /// <summary>
        /// TwoAxisGraph2のダブルクリックイベント(グラフをポップアップ表示する）
        /// </summary>
        private void TwoAxisGraph2_DoubleClick(
            object sender,
            RoutedEventArgs e)
        {
            double height_Px = this._twoAxisGraphModel2.Height_Px;
            double width_Px = this._twoAxisGraphModel2.Width_Px;

            // Same pattern as graph 1, using the DetailInfo entry for TwoAxis2.
            var graphPopupDialogRequest = new GraphPopupDialogRequest(
                this._twoAxisGraphModel2,
                this._viewModel.DetailInfo.Where(x => x.GraphEnum == GraphEnum.TwoAxis2).FirstOrDefault()
                .SetTwoAxisGraphCategory);

            this._viewModel.GraphPopupDialogRequest.Raise(graphPopupDialogRequest);

            this._twoAxisGraphModel2.Height_Px = height_Px;
            this._twoAxisGraphModel2.Width_Px = width_Px;
        }

        /// <summary>
        /// TwoAxisGraph3のダブルクリックイベント(グラフをポップアップ表示する）
        /// </summary>
        private void TwoAxisGraph3_DoubleClick(
            object sender,
            RoutedEventArgs e)
        {
            double height_Px = this._twoAxisGraphModel3.Height_Px;
            double width_Px = this._twoAxisGraphModel3.Width_Px;

            // Same pattern, using the DetailInfo entry for TwoAxis3.
            var graphPopupDialogRequest = new GraphPopupDialogRequest(
                this._twoAxisGraphModel3,
                this._viewModel.DetailInfo.Where(x => x.GraphEnum == GraphEnum.TwoAxis3).FirstOrDefault()
                .SetTwoAxisGraphCategory);
            this._viewModel.GraphPopupDialogRequest.Raise(graphPopupDialogRequest);

            this._twoAxisGraphModel3.Height_Px = height_Px;
            this._twoAxisGraphModel3.Width_Px = width_Px;
        }

        /// <summary>
        /// 印刷イベント
        /// </summary>
        private void Print(object sender, EventArgs e)
        {
            try
            {
                // The upper row is built first because its result decides where the two-axis
                // graphs go.
                this.SetUpperGraph();

                // If any upper graph was added, the two-axis graphs go to the lower row at y =
                // 420; otherwise they move up to y = 50. The header is added only after this
                // check, so it does not affect the choice.
                if (this.PrintDiagram.Items.Any())
                {
                    this.SetLowerGraph(_lowerTwoAxisGraphPoint);
                }
                else
                {
                    this.SetLowerGraph(_upperTwoAxisGraphPoint);
                }

                // Print sizes are applied after the diagram items are created from the models.
                this.SetHeader();
                // Print sizes are applied after the diagram items are built and before Print, and
                // are reverted once Print has finished or failed.
                this.UpdateGraphSizeForExportPDF();

                // Output is always A4 landscape.
                this.PrintDiagram.PaperKind = PaperKind.A4;
                this.PrintDiagram.Landscape = true;
                this.PrintDiagram.Print();
            }
            catch (Exception exception)
            {
                // Any failure, including the print itself, logs only the stack trace and shows the
                // file-lock error message with the common error caption.
                TheLogger.Error(exception.StackTrace);
                this._viewModel.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(
                        TheGlobalization.Default.T(IDString.IDS_GENERALQC_FILE_LOCK_ERROR),
                        TheGlobalization.Default.T(IDString.IDS_COMMON_ERROR)),
                    msg => { });
            }
            finally
            {
                // Runs whether printing succeeded or failed, so the shared models always return to
                // their display sizes.
                this.RevertGraphSizeForExportPDF();
                // The builders above only ever add items, so clearing here lets the next print
                // start from an empty diagram.
                this.PrintDiagram.Items.Clear();
            }
        }

        /// <summary>
        /// PDF出力用にグラフサイズセットアップ
        /// </summary>
        private void UpdateGraphSizeForExportPDF()
        {
            // Print sizes: hue-value and melanin-Hb 320 × 420, ITA 430 × 310, two-axis 370 × 370.
            this._hueValueGraphModel.Height_Px = 320;
            this._hueValueGraphModel.Width_Px = 420;
            this._melaninHbGraphModel.Height_Px = 320;
            this._melaninHbGraphModel.Width_Px = 420;

            this._itaGraphModel.Height_Px = 430;
            this._itaGraphModel.Width_Px = 310;

            this._twoAxisGraphModel1.Height_Px = 370;
            this._twoAxisGraphModel1.Width_Px = 370;
            this._twoAxisGraphModel2.Height_Px = 370;
            this._twoAxisGraphModel2.Width_Px = 370;
            this._twoAxisGraphModel3.Height_Px = 370;
            this._twoAxisGraphModel3.Width_Px = 370;
        }

        /// <summary>
        /// 基本エリアのグラフサイズに戻す
        /// </summary>
        private void RevertGraphSizeForExportPDF()
        {
            // Hue-value and melanin-Hb are recomputed from the current display flags rather than
            // restored to their exact pre-print values. ITA and two-axis go back to the constants
            // set in SetGraph.
            this.UpdateGraphPixelSize();

            this._itaGraphModel.Height_Px = 430;
            this._itaGraphModel.Width_Px = 320;

            this._twoAxisGraphModel1.Height_Px = 400;
            this._twoAxisGraphModel1.Width_Px = 400;
            this._twoAxisGraphModel2.Height_Px = 400;
            this._twoAxisGraphModel2.Width_Px = 400;
            this._twoAxisGraphModel3.Height_Px = 400;
            this._twoAxisGraphModel3.Width_Px = 400;
        }

        /// <summary>
        /// 上段のグラフの準備をします
        /// </summary>
        private void SetUpperGraph()
        {
            // graphCount indexes the position list and only increases for graphs that are shown,
            // so visible graphs pack to the left. With hue-value hidden and the other two shown,
            // melanin-Hb takes index 0 at (0, 0) and ITA takes index 1 of its own list, (420, 0).
            int graphCount = 0;
            if (this._viewModel.IsDisplayHueValueGraph)
            {
                this.SetPrintDiagramItems(this._hueValueGraphModel, _upperGraphPoint, graphCount);
                graphCount++;
            }
            if (this._viewModel.IsDisplayMelaninHbGraph)
            {
                this.SetPrintDiagramItems(this._melaninHbGraphModel, _upperGraphPoint, graphCount);
                graphCount++;
            }
            if (this._viewModel.IsDisplayItaGraph)
            {
                // ITA uses its own position list; with three graphs the index never exceeds 2.
                this.SetPrintDiagramItems(this._itaGraphModel, _upperItaGraphPoint, graphCount);
            }
        }

        /// <summary>
        /// 下段のグラフの準備をします
        /// </summary>
        private void SetLowerGraph(List<System.Windows.Point> graphPointList)
        {
            // Same left-packing as the upper row. If only graph 3 is shown, it takes the first
            // position in the given list.
            int graphCount = 0;
            if (this._viewModel.IsDisplayTwoAxisGraph1)
            {
                this.SetPrintDiagramItems(this._twoAxisGraphModel1, graphPointList, graphCount);
                graphCount++;
            }
            if (this._viewModel.IsDisplayTwoAxisGraph2)
            {
                this.SetPrintDiagramItems(this._twoAxisGraphModel2, graphPointList, graphCount);
                graphCount++;
            }
            if (this._viewModel.IsDisplayTwoAxisGraph3)
            {
                this.SetPrintDiagramItems(this._twoAxisGraphModel3, graphPointList, graphCount);
            }
        }

        /// <summary>
        /// 印刷用のヘッダーを設定します
        /// </summary>
        private void SetHeader()
        {
            var stringLabelModel = new StringLabelModel();
            // The header's two lines are the current group name and the observation condition,
            // joined by CRLF.
            stringLabelModel.CaptionLabel.Label.Text = this._viewModel.CurrentGroupNameText + "\r\n" + this._viewModel.ObservationConditionText;

            var canvasItem = this.CreateCanvasContentItem(stringLabelModel);
            // All bindings on the new item are cleared before its Height, Width and Position are
            // set explicitly below.
            BindingOperations.ClearAllBindings(canvasItem);

            // テキストスタイルの設定
            stringLabelModel.CaptionLabel.TextHorizontalAlignment = HtAlignment.Left;
            // The header box is 50 × 470; this matches the 50 px drop of the two-axis row when no
            // upper graph is printed.
            canvasItem.Height = 50;
            canvasItem.Width = 470;

            // When ITA is the only upper graph it sits at (0, 0), so the header is right-aligned
            // and moved to x = 640 to sit beside it.
            if (!this._viewModel.IsDisplayHueValueGraph &&
                !this._viewModel.IsDisplayMelaninHbGraph &&
                this._viewModel.IsDisplayItaGraph)
            {
                stringLabelModel.CaptionLabel.TextHorizontalAlignment = HtAlignment.Right;
                canvasItem.Position = new System.Windows.Point(640, 0);
            }
            else
            {
                canvasItem.Position = new System.Windows.Point(0, 0);
            }

            this.PrintDiagram.Items.Add(canvasItem);
        }

        /// <summary>
        /// Print用のDiagramItemをセットを格納する
        /// </summary>
        /// <param name="canvasItemModel"></param>
        /// <param name="graphPointList"></param>
        /// <param name="graphCount"></param>
        private void SetPrintDiagramItems(
            ICanvasItemModel canvasItemModel,
            List<System.Windows.Point> graphPointList,
            int graphCount)
        {
            var canvasItem = this.CreateCanvasContentItem(canvasItemModel);
            BindingOperations.ClearAllBindings(canvasItem);
            // The index comes from the caller's count of shown graphs; each position list has
            // three entries, so it stays within 0–2.
            canvasItem.Position = graphPointList[graphCount];
            this.PrintDiagram.Items.Add(canvasItem);
        }

        /// <summary>
        /// DiagramContentItemを生成します
        /// </summary>
        /// <param name="canvasItemModel"></param>
        private CanvasContentItem CreateCanvasContentItem(ICanvasItemModel canvasItemModel)
        {
            ICanvasItemStyle canvasItemStyle;
            CanvasItemStyleFactory.TryGetCanvasItemStyle(canvasItemModel.ItemType, out canvasItemStyle);

            CanvasContentItem canvasItem =
                new CanvasContentItem(
                    canvasItemModel,
                    canvasItemStyle.ItemCustomStyleId);

            // Fixed item sizes for print: hue-value and melanin-Hb 400 × 400, two-axis 370 × 370.
            // ITA and the header label keep the size the item was created with, and SetHeader sets
            // its own size afterwards.
            switch (canvasItemModel.ItemType)
            {
                case CanvasItemCode.HueValue:
                    canvasItem.Height = 400;
                    canvasItem.Width = 400;
                    break;
                case CanvasItemCode.MelaninHb:
                    canvasItem.Height = 400;
                    canvasItem.Width = 400;
                    break;
                case CanvasItemCode.TwoAxis:
                    canvasItem.Height = 370;
                    canvasItem.Width = 370;
                    break;
            }

            return canvasItem;
        }

        /// <summary>
        /// Each copy handler passes the content control that holds its graph view.
        /// </summary>
        private void HueValueGraph_Copy(
            object sender,
            RoutedEventArgs e)
        {
            this.CopyGraphImageToClipboard(this.HueValue);
        }

        private void MelaninHbGraph_Copy(
            object sender,
            RoutedEventArgs e)
        {
            this.CopyGraphImageToClipboard(this.MelaninHb);
        }

        private void ItaGraph_Copy(
            object sender,
            RoutedEventArgs e)
        {
            this.CopyGraphImageToClipboard(this.Ita);
        }

        private void TwoAxisGraph1_Copy(
            object sender,
            RoutedEventArgs e)
        {
            this.CopyGraphImageToClipboard(this.TwoAxis1);
        }

        private void TwoAxisGraph2_Copy(
            object sender,
            RoutedEventArgs e)
        {
            this.CopyGraphImageToClipboard(this.TwoAxis2);
        }

        private void TwoAxisGraph3_Copy(
            object sender,
            RoutedEventArgs e)
        {
            this.CopyGraphImageToClipboard(this.TwoAxis3);
        }

        private void CopyGraphImageToClipboard(ContentControl control)
        {
            // A null control is ignored, so nothing is copied.
            if (control == null)
            {
                return;
            }

            // Bitmap size is the control's laid-out size truncated to whole pixels, rendered at 96
            // DPI.
            int width = (int)control.ActualWidth;
            int height = (int)control.ActualHeight;
            RenderTargetBitmap canvasRtb = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);

            // A white rectangle is rendered underneath so transparent parts of the graph appear
            // white in the copied image.
            Rectangle background = new Rectangle { Width = width, Height = height, Fill = Brushes.White };
            Size sz = new Size(width, height);
            // The rectangle is not part of any visual tree, so it must be arranged by hand;
            // otherwise it has no layout size to render.
            background.Arrange(new Rect(sz));
            canvasRtb.Render(background);
            canvasRtb.Render(control);

            // The clipboard is cleared first, then the UI thread pauses 100 ms before the new
            // image is set.
            Clipboard.Clear();
            System.Threading.Thread.Sleep(100);
            Clipboard.SetImage(canvasRtb);
        }
    }
}
