/*
 * A user control that draws an elliptical outline marker on a DevExpress diagram canvas, using the
 * MarkerDrawInfo held by its view model. Binding does not deliver the model's change events, so
 * each DataContext change detaches from the old view model's MarkerDrawInfo, clears the canvas,
 * attaches to the new one and draws its current value. Every later change to that property's Value
 * clears the canvas and draws again, and a null Value leaves it empty.
 */
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Diagram;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Interaction logic for DataPropertyAddtionalControl.xaml
    /// </summary>
    public partial class DataPropertyAddtionalControl : UserControl
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public DataPropertyAddtionalControl()
        {
            InitializeComponent();

            // Subscribed in the constructor, so the handler also runs for the very first
            // DataContext assignment.
            DataContextChanged += DataPropertyAddtionalControl_DataContextChanged;
        }
        #endregion

        #region Event
        /// <summary>
        /// DataContext changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataPropertyAddtionalControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            object oldValue = e.OldValue;
            object newValue = e.NewValue;

            // 以前登録したイベントを解除
            DataPropertyAddtionalControlViewModel oldViewmodel = (oldValue as DataPropertyAddtionalControlViewModel);
            // This is null when the previous context was null or of another type, and then there
            // is nothing to detach or clear.
            if (oldViewmodel != null)
            {
                oldViewmodel.MarkerDrawInfo.PropertyChanged -= MarkerDrawInfoChanged;
                // Clearing here keeps the old view model's marker from staying on screen under the
                // new context.
                ClearImageMarker();
            }

            // BindingでviewModelからモデルのイベントを受け取るのはうまくうごかないので
            // イベント受領用のハンドラを登録しなおす必要がある
            DataPropertyAddtionalControlViewModel newViewmodel = (newValue as DataPropertyAddtionalControlViewModel);
            if (newViewmodel != null)
            {
                newViewmodel.MarkerDrawInfo.PropertyChanged += MarkerDrawInfoChanged;
                // The current value is drawn straight away because PropertyChanged only reports
                // changes made later; DrawImageMarker returns without drawing when the value is
                // null.
                DrawImageMarker( newViewmodel.MarkerDrawInfo.Value );
            }

        }

        /// <summary>
        /// MarkerDrawInfo property changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MarkerDrawInfoChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications from any sender other than an ApplicableProperty of MarkerDrawInfo are
            // ignored.
            ApplicableProperty<MarkerDrawInfo> target = sender as ApplicableProperty<MarkerDrawInfo>;
            if (target == null)
                return;

            // Value以外のプロパティの変更は通知をスキップ(メモ:Applicableはplefix自体変えないので、ほとんどの場合に処理を通過する)
            if (e.PropertyName != nameof(target.Value))
                return;

            // The canvas is cleared before the null check, so setting Value to null removes the
            // marker and draws nothing in its place.
            ClearImageMarker();

            if (target.Value == null)
                return;

            DrawImageMarker(target.Value);
        }

        /// <summary>
        /// マーカや封じ込め範囲が描かれている場合は削除
        /// </summary>
        private void ClearImageMarker()
        {
            // This removes every item on the diagram, not only ellipses added by DrawMarker.
            CanvasDiagram.Items.Clear();
        }
        #endregion

        #region Method

        /// <summary>
        /// マーカ描画情報を元に測定ポイントの位置にマーカを描画
        /// </summary>
        private void DrawImageMarker(MarkerDrawInfo info)
        {
            if (info == null)
                return;

            DrawMarker(info.Width, info.Height, info.Position, info.Stroke, info.StrokeThickness);
        }

        /// <summary>
        /// 楕円のマーカーを描画する
        /// </summary>
        /// <param name="width">描画サイズ 横幅</param>
        /// <param name="height">描画サイズ 高さ</param>
        /// <param name="pos">描画座標</param>
        /// <param name="strokeColor">枠線色</param>
        /// <param name="strokeThickness">枠線太さ</param>
        private void DrawMarker(int width, int height, Point pos, Brush strokeColor, int strokeThickness)
        {
            // The transparent background leaves only the outline visible; the integer width,
            // height and thickness are converted to the shape's double-valued properties.
            DiagramShape shape = new DiagramShape()
            {
                Shape = BasicShapes.Ellipse,
                Background = Brushes.Transparent,
                Width = width,
                Height = height,
                Position = pos,
                Stroke = strokeColor,
                StrokeThickness = strokeThickness
            };

            CanvasDiagram.Items.Add(shape);
        }
        #endregion
    }
}
