/*
 * Holds the size, position, stroke brush and stroke thickness used to draw a marker frame as plain
 * mutable properties with no validation. The parameterless constructor sets fixed defaults. The
 * copy constructor starts from the same defaults, then copies every property from the source when
 * the source is not null.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Windows;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// マーカー描画情報。
    /// </summary>
    public class MarkerDrawInfo
    {
        #region 定数

        #endregion

        #region フィールド
        private int Width_;
        private int Height_;
        private Point Position_;
        private SolidColorBrush Stroke_;
        private int StrokeThickness_;

        #endregion

        #region プロパティ

        /// <summary>
        /// マーカー描画枠の横幅。0以上の整数を想定。初期値50。
        /// </summary>
        public int Width
        {
            get { return Width_; }
            set { Width_ = value; }
        }

        /// <summary>
        /// マーカー描画枠の縦幅。0以上の整数を想定。初期値50。
        /// </summary>
        public int Height
        {
            get { return Height_; }
            set { Height_ = value; }
        }

        /// <summary>
        /// マーカー描画位置。初期値(100, 100)
        /// </summary>
        public Point Position
        {
            get { return Position_; }
            set { Position_ = value; }
        }

        /// <summary>
        /// マーカー枠の色。初期値Red。
        /// </summary>
        public SolidColorBrush Stroke
        {
            get { return Stroke_; }
            set { Stroke_ = value; }
        }

        /// <summary>
        /// マーカー枠線の太さpx。初期値4。
        /// </summary>
        public int StrokeThickness
        {
            get { return StrokeThickness_; }
            set { StrokeThickness_ = value; }
        }

        #endregion

        #region 構築

        /// <summary>
        /// 既定のMarkerDrawInfoを作成する
        /// </summary>
        public MarkerDrawInfo()
        {
            Width_ = 50;
            Height_ = 50;
            Position_ = new Point(100, 100);
            Stroke_ = Brushes.Red;
            StrokeThickness_ = 4;
        }

        /// <summary>
        /// MarkerDrawInfoの内容をディープに作成する
        /// </summary>
        /// <param name="info"></param>
        public MarkerDrawInfo(MarkerDrawInfo info)
        {
            // The defaults are set first so that passing null yields the same marker as the
            // parameterless constructor.
            Width_ = 50;
            Height_ = 50;
            Position_ = new Point(100, 100);
            Stroke_ = Brushes.Red;
            StrokeThickness_ = 4;

            if (info != null)
            {
                Width = info.Width;
                Height = info.Height;
                Position = info.Position;
                // Position is a struct and is copied by value, while Stroke is a reference, so
                // both objects point to the same brush instance.
                Stroke = info.Stroke;
                StrokeThickness = info.StrokeThickness;
            }
        }
        #endregion
    }
}
