/*
 * Holds one point-only series: a name, a list of marker points, a visibility flag, and its own
 * data-label and legend-label settings. It has no line options or marker-visibility flag.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	public class HtPointSeries
    {
        #region Private member variables
        private string name;
        private ObservableCollection<HtMarkerPoint> markerPoints;
        private bool visible;
        private readonly HtDataLabel htDataLabel;
        private readonly HtSeriesLegendLabel htSeriesLegendLabel;
        #endregion Private member variables

        public HtPointSeries(string name, IList<HtMarkerPoint> markerPoints, bool visible, HtDataLabel dataLabel, HtSeriesLegendLabel seriesLegendLabel)
        {
            Name = name;
            // Copies the list but not the markers: later changes to the caller's list do not reach
            // the series, though HtMarkerPoint objects are shared. A null list throws
            // ArgumentNullException.
            MarkerPoints = new ObservableCollection<HtMarkerPoint>(markerPoints);
            Visible = visible;
            // A fresh data label is built from the argument's inner label Visible, Text, Color and
            // Font, and a fresh legend label from its Visible and Text. A null dataLabel or
            // seriesLegendLabel throws NullReferenceException.
            htDataLabel = new HtDataLabel(dataLabel.Label.Visible, dataLabel.Label.Text, dataLabel.Label.Color, dataLabel.Label.Font);
            htSeriesLegendLabel = new HtSeriesLegendLabel(seriesLegendLabel.Visible, seriesLegendLabel.Text);
        }

        #region Public Functions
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
        /// Fixed after construction; points are added or removed through this collection, which
        /// raises CollectionChanged.
        /// </summary>
        public ObservableCollection<HtMarkerPoint> MarkerPoints
        {
            get
            {
                return markerPoints;
            }
            private set
            {
                markerPoints = value;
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
        public HtDataLabel DataLabel
        {
            get
            {
                return htDataLabel;
            }
        }
        public HtSeriesLegendLabel SeriesLegendLabel
        {
            get
            {
                return htSeriesLegendLabel;
            }
        }
        #endregion Public Functions

    }
}
