/*
 * Builds a vertical chart legend from a list of legend data. ShowLegend disposes the current child
 * controls, measures each entry's text with one shared font, draws a marker bitmap for it, and
 * adds one LegendItem control per entry. Each item receives the largest text width and height
 * measured so far, up to and including its own entry, capped at 200 and 30 pixels.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    public class LegendPanel : FlowLayoutPanel
    {
        public static readonly double LegendWidthPercentage = 0.2;
        public static readonly double ChartWidthPercentage = 0.8;

        public static readonly int LegendAreaTopMargin = 10;
        public static readonly int LegendAreaBottomMargin = 10;

        private static readonly int LegendItemMaxHeight = 30;
        private static readonly int LegendItemMStringMaxWidth = 200;
        private static readonly int LegendItemMargin = 2;

        private static readonly int LegendBitmapSize = 20;

        /// <summary>
        /// Replaced on every ShowLegend call; holds the items that are then added to Controls.
        /// </summary>
        private List<LegendItem> _legendItemList;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Immutable pair of a marker bitmap and its label; the bitmap is held by reference.
        /// </summary>
        public class LegendItemData
        {
            private readonly Bitmap _icon;
            private readonly string _text;

            public Bitmap Icon { get { return _icon; } }
            public string Text { get { return _text; } }

            public LegendItemData(Bitmap icon, string text)
            {
                _icon = icon;
                _text = text;
            }
        }

        public LegendPanel()
        {
            InitializeComponent();
            // Stacks legend items vertically in the order of the data list.
            FlowDirection = FlowDirection.TopDown;
            _legendItemList = new List<LegendItem>();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public void ShowLegend(HtLegendLabel legendLabel, IList<HtLegendData> LegendDataList)
        {
            ClearLayoutPanel();
            _legendItemList = new List<LegendItem>();

            int itemMText_MAX_Width = 0;
            int itemMText_MAX_Height = 0;
            // One font, built from the label settings, is shared by every item and by the text
            // measurement.
            Font itemFont = new Font(legendLabel.Label.Font.Font, (float)legendLabel.Label.Font.SizeInPoints, GraphElementAdapter.ConvertHtFontStyleToFontStyle(legendLabel.Label.Font.Style, legendLabel.Label.Font.Weight));

            Size markerSize = new Size(LegendBitmapSize, LegendBitmapSize);

            using (Graphics g = CreateGraphics())
            {
                foreach (HtLegendData data in LegendDataList)
                {
                    // For example, a first text of 250x18 sets width 200 and height 18; a later
                    // 120x35 text leaves width at 200 and raises height to 30.
                    Size textSize = TextRenderer.MeasureText(g, data.Text, itemFont);
                    if (textSize.Width > itemMText_MAX_Width)
                    {
                        // The cap is applied only when a new maximum is found, so the stored width
                        // never exceeds 200.
                        itemMText_MAX_Width = textSize.Width < LegendItemMStringMaxWidth ? textSize.Width : LegendItemMStringMaxWidth;
                    }
                    if (textSize.Height > itemMText_MAX_Height)
                    {
                        itemMText_MAX_Height = textSize.Height < LegendItemMaxHeight ? textSize.Height : LegendItemMaxHeight;
                    }

                    LegendIconFactory.IconType iconType = LegendIconFactory.ConvertHtMarkerStyleToIconType(data.LineStyle, data.MarkerStyle);
                    // Marker-only series take the marker color; series with a line take the line
                    // color.
                    Color markerColor = data.LineStyle == HtLineStyle.None ? data.MarkerColor : data.LineColor;

                    Bitmap markerIcon = LegendIconFactory.Create(iconType, markerSize, markerColor);

                    _legendItemList.Add(new LegendItem(markerIcon, data.Text, itemFont, itemMText_MAX_Height, itemMText_MAX_Width, LegendItemMargin));
                }
            }

            Controls.AddRange(_legendItemList.ToArray());
        }

        private void ClearLayoutPanel()
        {
            // Walks backward so indices stay valid if disposing a child removes it from Controls.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                this.Controls[i].Dispose();
            }

            this.Controls.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container exists only for designer support and is disposed only on
            // explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// 設計サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
