/*
 * Shows one measurement graph enlarged in a maximized window and copies it to the clipboard as an
 * image. The constructor hands the model to SetGraphImage, which picks a graph view by the model's
 * item type and tags it with a CanvasContentItem built from that model. SetGraphImage also writes
 * a fixed output size into the model itself and sets the frame size and both titles. Two-axis
 * graphs take their title from GetTwoAxisGraphTitle. The copy handler renders GraphArea over a
 * white backdrop into a bitmap and puts that bitmap on the clipboard.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.NewCMSA.Core;
using System.Windows.Shapes;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// GraphPopupDialogView.xaml の相互作用ロジック
    /// </summary>
    public partial class GraphPopupDialogView : HtWindow
    {
        // 垂直方向の余白を定義
        private readonly int VERTICAL_MARGIN = 50;

        /// <summary>
        /// コンストラクタ．
        /// </summary>
        /// <param name="canvasItemModel">Canvasのモデル．</param>
        /// <param name="twoAxisGraphCategoryEnum">2軸グラフカテゴリ．</param>
        public GraphPopupDialogView(ICanvasItemModel canvasItemModel, TwoAxisGraphCategoryEnum twoAxisGraphCategoryEnum)
        {
            // InitializeComponent must run first: SetGraphImage and the next lines use GraphItem,
            // GraphTitle and CenterValueMarker, which exist only once the XAML is loaded.
            this.InitializeComponent();
            this.SetGraphImage(canvasItemModel, twoAxisGraphCategoryEnum);

            CenterValueMarker.Foreground = new SolidColorBrush(Color.FromRgb(50, 150, 180));
            this.WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// グラフ画像を設定する．
        /// </summary>
        /// <param name="canvasItemModel">Canvasのモデル．</param>
        /// <param name="twoAxisGraphCategoryEnum">2軸グラフカテゴリ．</param>
        private void SetGraphImage(ICanvasItemModel canvasItemModel, TwoAxisGraphCategoryEnum twoAxisGraphCategoryEnum)
        {
            // The model passed in is mutated: its Height_Px and Width_Px are overwritten below, so
            // the caller's model keeps these sizes afterwards. An item type not listed here leaves
            // GraphItem empty and the window title unchanged.
            switch (canvasItemModel.ItemType)
            {
                case CanvasItemCode.HueValue:
                    var hueValueGraphView = new HueValueGraphView();
                    var hueValueGraphViewViewBoxItem = new CanvasContentItem(canvasItemModel,
                        CanvasItemStyleFactory.Create(CanvasItemCode.HueValue).ItemCustomStyleId);
                    // The CanvasContentItem pairs the model with the style id from
                    // CanvasItemStyleFactory and is handed to the view through Tag, not through
                    // DataContext.
                    hueValueGraphView.Tag = hueValueGraphViewViewBoxItem;
                    hueValueGraphView.BorderThickness = new Thickness(0.5);
                    // 出力サイズを定義する
                    canvasItemModel.Height_Px = 450d;
                    canvasItemModel.Width_Px = 670d;
                    GraphItem.Content = hueValueGraphView;

                    var hueValueGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_WPF_HUE_VALUE_GRAPH);
                    this.Title = hueValueGraphViewTitle;
                    GraphTitle.Content = hueValueGraphViewTitle;
                    // 外枠指定
                    GraphItem.Width = 1350;
                    GraphItem.Height = 950;
                    break;

                case CanvasItemCode.MelaninHb:
                    var melaninHbGraphView = new MelaninHbGraphView();
                    var melaninHbGraphViewBoxItem = new CanvasContentItem(canvasItemModel,
                        CanvasItemStyleFactory.Create(CanvasItemCode.MelaninHb).ItemCustomStyleId);
                    melaninHbGraphView.BorderThickness = new Thickness(0.5);
                    melaninHbGraphView.Tag = melaninHbGraphViewBoxItem;
                    // 出力サイズを定義する
                    canvasItemModel.Height_Px = 450d;
                    canvasItemModel.Width_Px = 670d;
                    GraphItem.Content = melaninHbGraphView;

                    var melaninHbGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_WPF_HB_MELANINE_GRAPH);
                    this.Title = melaninHbGraphViewTitle;
                    GraphTitle.Content = melaninHbGraphViewTitle;
                    // 外枠指定
                    GraphItem.Width = 1350;
                    GraphItem.Height = 950;
                    break;

                case CanvasItemCode.Ita:
                    var itaGraphView = new ItaGraphView();
                    var itaGraphViewBoxItem = new CanvasContentItem(canvasItemModel,
                        CanvasItemStyleFactory.Create(CanvasItemCode.Ita).ItemCustomStyleId);
                    itaGraphView.BorderThickness = new Thickness(0.5);
                    itaGraphView.Tag = itaGraphViewBoxItem;
                    // 出力サイズを定義する
                    canvasItemModel.Height_Px = 450d;
                    canvasItemModel.Width_Px = 350d;
                    GraphItem.Content = itaGraphView;

                    var itaGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_WPF_ITA_GRAPH);
                    this.Title = itaGraphViewTitle;
                    GraphTitle.Content = itaGraphViewTitle;
                    // 外枠指定
                    GraphItem.Width = 700;
                    GraphItem.Height = 900;
                    break;

                case CanvasItemCode.TwoAxis:
                    var twoAxisGraphView = new TwoAxisGraphView();
                    var twoAxisGraphViewBoxItem = new CanvasContentItem(canvasItemModel,
                        CanvasItemStyleFactory.Create(CanvasItemCode.TwoAxis).ItemCustomStyleId);
                    twoAxisGraphView.BorderThickness = new Thickness(0.5);
                    twoAxisGraphView.Tag = twoAxisGraphViewBoxItem;
                    // 出力サイズを定義する
                    canvasItemModel.Height_Px = 540d;
                    canvasItemModel.Width_Px = 540d;
                    // Only this case uses the category passed to the constructor; the other cases
                    // ignore that argument.
                    var twoAxisGraphViewTitle = GetTwoAxisGraphTitle(twoAxisGraphCategoryEnum);

                    GraphItem.Content = twoAxisGraphView;
                    this.Title = twoAxisGraphViewTitle;
                    GraphTitle.Content = twoAxisGraphViewTitle;
                    // 外枠指定
                    GraphItem.Width = 900;
                    GraphItem.Height = 900;
                    break;
            }
        }

        /// <summary>
        /// 2軸グラフのタイトルを取得する．
        /// </summary>
        /// <param name="twoAxisGraphCategoryEnum">2軸グラフカテゴリ．</param>
        /// <returns>タイトル文字列.</returns>
        private string GetTwoAxisGraphTitle(TwoAxisGraphCategoryEnum twoAxisGraphCategoryEnum)
        {
            // Starts empty so that a category not listed below yields an empty title instead of
            // failing.
            string twoAxisGraphViewTitle = string.Empty;
            switch (twoAxisGraphCategoryEnum)
            {
                case TwoAxisGraphCategoryEnum.a_L:
                    twoAxisGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_CORE_TWOAXISGRAPH_A_L);
                    break;

                case TwoAxisGraphCategoryEnum.b_L:
                    twoAxisGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_CORE_TWOAXISGRAPH_B_L);
                    break;

                case TwoAxisGraphCategoryEnum.a_b:
                    twoAxisGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_CORE_TWOAXISGRAPH_A_B);
                    break;

                case TwoAxisGraphCategoryEnum.C_L:
                    twoAxisGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_CORE_TWOAXISGRAPH_C_L);
                    break;

                case TwoAxisGraphCategoryEnum.h_L:
                    twoAxisGraphViewTitle = TheGlobalization.Default.T(IDS.IDS_CMSA_CORE_TWOAXISGRAPH_H_L);
                    break;
            }

            return twoAxisGraphViewTitle;
        }

        private void GraphItem_Copy(object sender, RoutedEventArgs e)
        {
            // Copies the GraphArea control, not GraphItem.
            this.CopyGraphImageToClipboard(this.GraphArea);
        }

        private void CopyGraphImageToClipboard(ContentControl control)
        {
            // A null control does nothing, leaving the clipboard untouched.
            if (control == null)
            {
                return;
            }

            // 高さを計算し、垂直方向の余白を差し引く
            int width = (int)control.ActualWidth;
            // VERTICAL_MARGIN (50) is cut from the bottom of the capture: a GraphArea 1000 units
            // tall gives a bitmap 950 pixels tall. The casts also truncate, so an ActualWidth of
            // 1349.6 becomes 1349. The control must be wider than zero and taller than the margin,
            // because the bitmap size has to be positive.
            int height = (int)control.ActualHeight - VERTICAL_MARGIN;

            // 96 DPI makes one bitmap pixel equal one device-independent unit, so width and height
            // serve directly as pixel counts.
            var bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);

            var rect = new Rectangle
            {
                Width = width,
                Height = height,
                Fill = Brushes.White
            };

            var size = new System.Windows.Size(width, height);

            // The rectangle is arranged by hand because it is never added to the visual tree;
            // without Arrange it has no size and renders nothing.
            rect.Arrange(new Rect(size));
            // Painting the white rectangle first gives transparent parts of the control a white
            // background, since the Pbgra32 bitmap would otherwise keep them transparent.
            bmp.Render(rect);

            // Render draws on top of what is already in the bitmap, so the control lands over the
            // white fill.
            bmp.Render(control);

            // クリップボードをクリア
            System.Windows.Clipboard.Clear();

            // 少し待つ
            Thread.Sleep(100);

            // クリップボードにコピー
            System.Windows.Clipboard.SetImage(bmp);
        }
    }
}
