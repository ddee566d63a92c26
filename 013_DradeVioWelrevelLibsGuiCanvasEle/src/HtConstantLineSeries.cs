/*
 * Holds a chart series that draws one constant value as a line: its name, the value in Point, a
 * visibility flag, and private copies of its line options, data label and legend label. The
 * constructor builds new option and label objects from the arguments, so later edits to the
 * caller's objects are not seen here. Edits made through the get-only properties change this
 * series' own copies. None of these properties raise change notifications.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtConstantLineSeries
    {
        private string _name;
        private double _point;
        private bool _visible;
        private readonly HtLineOptions _lineOptions;
        private readonly HtDataLabel _dataLabel;
        private readonly HtSeriesLegendLabel _seriesLegendLabel;

        public HtConstantLineSeries(string name, double point, bool visible
            , HtLineOptions lineOptions, HtDataLabel dataLabel, HtSeriesLegendLabel seriesLegendLabel)
        {
            this.Name = name;
            this.Point = point;
            this.Visible = visible;
            // A null argument for any of the three option objects throws NullReferenceException
            // during construction.
            this._lineOptions = new HtLineOptions(lineOptions.Style, lineOptions.Color, lineOptions.Size);
            this._dataLabel = new HtDataLabel(dataLabel.Label.Visible, dataLabel.Label.Text, dataLabel.Label.Color, dataLabel.Label.Font);
            this._seriesLegendLabel = new HtSeriesLegendLabel(seriesLegendLabel.Visible, seriesLegendLabel.Text);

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

        public double Point
        {
            get
            {
                return _point;
            }
            set
            {
                _point = value;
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

        public HtLineOptions LineOptions
        {
            get
            {
                return _lineOptions;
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
