/*
 * Holds one chart line series: a name, a list of marker points, two visibility flags, and its own
 * line, data-label and legend-label settings. The constructor copies the point list into an
 * ObservableCollection. It also rebuilds each settings object from the argument's values, so the
 * series keeps none of the caller's settings objects. After construction only the plain fields can
 * be reassigned; the collection and the three settings objects stay the same references.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class HtLineSeries
    {
        #region Private member variables
        private string name;
        private ObservableCollection<HtMarkerPoint> markerPoints;
        private bool visible;
        private bool markerVisible;
        private readonly HtLineOptions lineOptions;
        private readonly HtDataLabel htDataLabel;
        private readonly HtSeriesLegendLabel htSeriesLegendLabel;
        #endregion Private member variables

        /// <summary>
        /// The shorter constructor below passes isLine as Visible, turns markers off and supplies a
        /// default HtDataLabel.
        /// </summary>
        public HtLineSeries(string name, IList<HtMarkerPoint> markerPoints, bool visible, bool markerVisible, HtLineOptions lineOptions, HtDataLabel dataLabel, HtSeriesLegendLabel seriesLegendLabel)
        {
            Name = name;
            // Copies the list but not the markers: later adds or removes on the caller's list do
            // not reach the series, though the HtMarkerPoint objects are shared. A null list
            // throws ArgumentNullException.
            MarkerPoints = new ObservableCollection<HtMarkerPoint>(markerPoints);
            Visible = visible;
            MarkerVisible = markerVisible;
            // A null lineOptions throws NullReferenceException here; a null dataLabel or
            // seriesLegendLabel fails the same way on the next two lines.
            this.lineOptions = new HtLineOptions(lineOptions.Style, lineOptions.Color, lineOptions.Size);
            // Only the inner label's Visible, Text, Color and Font are carried into the new data
            // label.
            htDataLabel = new HtDataLabel(dataLabel.Label.Visible, dataLabel.Label.Text, dataLabel.Label.Color, dataLabel.Label.Font);
            htSeriesLegendLabel = new HtSeriesLegendLabel(seriesLegendLabel.Visible, seriesLegendLabel.Text);
        }

        /// <summary>
        /// A line series without markers or data label; the legend label shows the name when
        /// isLegendDisplay is true.
        /// </summary>
        public HtLineSeries(string name, IList<HtMarkerPoint> markerPoints, bool isLine, bool isLegendDisplay, HtLineOptions lineOptions)
            : this(name, markerPoints, isLine, false, lineOptions, new HtDataLabel(), new HtSeriesLegendLabel(isLegendDisplay, name))
        {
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
        /// The private setter fixes the collection reference after construction; points are added
        /// or removed through this collection, which raises CollectionChanged.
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
        /// <summary>
        /// These setters, like those of Name and MarkerVisible, store the value without raising
        /// change notification.
        /// </summary>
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
        public bool MarkerVisible
        {
            get
            {
                return markerVisible;
            }
            set
            {
                markerVisible = value;
            }
        }
        public HtLineOptions LineOptions
        {
            get
            {
                return lineOptions;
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
