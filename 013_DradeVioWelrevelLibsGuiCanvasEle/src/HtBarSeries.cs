/*
 * Holds one bar series for a chart: its name, a visibility flag, an observable collection of bars,
 * and its own copies of a data label and a legend label. The full constructor copies both label
 * arguments, so later edits to the caller's label objects do not reach the series; the shorter
 * constructor passes fresh default labels. Bars can be changed in place through the collection but
 * never replaced, since its setter is private. These properties raise no change notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtBarSeries
    {
        private string _name;
        private ObservableCollection<HtBar> _bars;
        private bool _visible;
        private readonly HtDataLabel _dataLabel;
        private readonly HtSeriesLegendLabel _seriesLegendLabel;

        public HtBarSeries(string name, IList<HtBar> bars, bool visible, HtDataLabel dataLabel, HtSeriesLegendLabel seriesLegendLabel)
        {
            this.Name = name;
            // Copies the entries of the given list into a new collection, so adding to or removing
            // from the caller's list afterwards does not change Bars; a null list throws
            // ArgumentNullException.
            this.Bars = new ObservableCollection<HtBar>(bars);
            this.Visible = visible;
            this._dataLabel = new HtDataLabel(dataLabel.Label.Visible, dataLabel.Label.Text, dataLabel.Label.Color, dataLabel.Label.Font);
            this._seriesLegendLabel = new HtSeriesLegendLabel(seriesLegendLabel.Visible, seriesLegendLabel.Text, seriesLegendLabel.TextColor);
        }

        /// <summary>
        /// A bar series with a hidden data label and a hidden legend label.
        /// </summary>
        public HtBarSeries(string name, IList<HtBar> bars, bool visible)
            : this(name, bars, visible, new HtDataLabel(), new HtSeriesLegendLabel())
        {
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public ObservableCollection<HtBar> Bars
        {
            get
            {
                return _bars;
            }
            private set
            {
                _bars = value;
            }
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        public HtDataLabel DataLabel
        {
            get
            {
                return _dataLabel;
            }
        }

        public HtSeriesLegendLabel SeriesLegendLabel
        {
            get
            {
                return _seriesLegendLabel;
            }
        }
    }
}
