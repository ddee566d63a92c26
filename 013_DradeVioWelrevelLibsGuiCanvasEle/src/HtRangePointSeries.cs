/*
 * Holds one range series: a name, a list of range points, a visibility flag, one colour for the
 * whole series and its own legend label.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;

	public class HtRangePointSeries
    {
        #region Private member variables

        private string name;
        private ObservableCollection<HtRangePoint> points;
        private bool visible;
        private Color color;
        private readonly HtSeriesLegendLabel htSeriesLegendLabel;
        #endregion Private member variables

        #region Public Properties

        public HtRangePointSeries(string name, IList<HtRangePoint> points, bool visible, Color color, HtSeriesLegendLabel seriesLegendLabel)
        {
            Name = name;
            // HtRangePoint is a struct, so copying the list copies the point values themselves,
            // leaving the series independent of the caller's list. A null list throws
            // ArgumentNullException.
            Points = new ObservableCollection<HtRangePoint>(points);
            Visible = visible;
            Color = color;
            // Builds its own legend label from the argument's Visible and Text; a null
            // seriesLegendLabel throws NullReferenceException.
            htSeriesLegendLabel = new HtSeriesLegendLabel(seriesLegendLabel.Visible, seriesLegendLabel.Text);
        }

        /// <summary>
        /// A range series with a hidden legend label.
        /// </summary>
        public HtRangePointSeries(string name, IList<HtRangePoint> points, bool visible, Color color)
            : this(name, points, visible, color, new HtSeriesLegendLabel())
        {
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Indexing returns a copy of the point, so Points[i].Y1 = 3.0 does not compile. Replace
        /// the element instead, e.g. Points[i] = new HtRangePoint(1.0, 2.0, 3.0), which raises
        /// CollectionChanged.
        /// </summary>
        public ObservableCollection<HtRangePoint> Points
        {
            get
            {
                return points;
            }
            private set
            {
                points = value;
            } 
        }
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        public HtSeriesLegendLabel SeriesLegendLabel
        {
            get
            {
                return htSeriesLegendLabel; 
            }
        }

        #endregion Public Properties
    }
}
