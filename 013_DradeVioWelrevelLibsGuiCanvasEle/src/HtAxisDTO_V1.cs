using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents an axis
    /// </summary>
    [JsonObject("HtAxis")]
    public class HtAxisDTO_V1 : IHtAxisDTO
    {
        /// <summary>
        /// Min and Max are independent objects. Nothing here checks that Min is below Max or that
        /// either one is non-null.
        /// </summary>
        private IHtAutoOrManualDTO<double> _min;
        private IHtAutoOrManualDTO<double> _max;
        private IHtAxisLabelDTO _axisLabel;
        private int _decimalPlace;
        private bool _scaleVisible;
        private System.Drawing.Color _color;
        private int _thickness;
        /// <summary>
        /// Version is not part of the JSON and is set only by the constructor. A loaded axis
        /// therefore always reports 1.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// Constructor for json serialization only.
        /// </summary>
        public HtAxisDTO_V1(IHtAutoOrManualDTO<double> min, IHtAutoOrManualDTO<double> max, IHtAxisLabelDTO axisLabel, int decimalPlace,
            bool scaleVisible, System.Drawing.Color color, int thickness)
        {
            // Json.NET binds these arguments by parameter name, so renaming a parameter away from
            // its property breaks loading. Interface-typed arguments such as min and axisLabel
            // need type information or a converter, or they deserialize as null.
            Min = min;
            Max = max;
            AxisLabel = axisLabel;
            // DecimalPlace and Thickness are stored as given, with no range check. Zero or
            // negative values reach the renderer unchanged.
            DecimalPlace = decimalPlace;
            ScaleVisible = scaleVisible;
            // Color is a System.Drawing.Color struct, so it is copied by value. A later change to
            // the caller's colour does not affect this axis.
            Color = color;
            Thickness = thickness;
            _version = 1;
        }

        /// <summary>
        /// The minimum value of the axis
        /// </summary>
        [JsonProperty("Min")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtAutoOrManualDTO<double> Min
        {
            get { return _min; }
            set { _min = value; }
        }

        /// <summary>
        /// The maximum value of the axis.
        /// </summary>
        [JsonProperty("Max")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtAutoOrManualDTO<double> Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// Gets or sets AxisLabel
        /// </summary>
        [JsonProperty("AxisLabel")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtAxisLabelDTO AxisLabel
        {
            get { return _axisLabel; }
            set { _axisLabel = value; }
        }

        /// <summary>
        /// The number of decimal place to display
        /// </summary>
        [JsonProperty("DecimalPlace")]
        // ReSharper disable once ConvertToAutoProperty
        public int DecimalPlace
        {
            get { return _decimalPlace; }
            set { _decimalPlace = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether scale is visible
        /// </summary>
        [JsonProperty("ScaleVisible")]
        // ReSharper disable once ConvertToAutoProperty
        public bool ScaleVisible
        {
            get { return _scaleVisible; }
            set { _scaleVisible = value; }
        }

        /// <summary>
        /// The color of the axis
        /// </summary>
        [JsonProperty("Color")]
        // ReSharper disable once ConvertToAutoProperty
        public System.Drawing.Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// The thickness of the axis
        /// </summary>
        [JsonProperty("Thickness")]
        // ReSharper disable once ConvertToAutoProperty
        public int Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version => _version;
    }
}
