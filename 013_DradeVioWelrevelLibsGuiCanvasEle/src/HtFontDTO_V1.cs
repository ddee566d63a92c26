using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents the information representing a font object.
    /// </summary>
    [JsonObject("HtFont")]
    public class HtFontDTO_V1 : IHtFontDTO
    {
        /// <summary>
        /// These static defaults are not read by any member of this class. New instances take their
        /// values only from the constructor arguments.
        /// </summary>
        private static readonly string DefaultFont;
        private static readonly double DefaultSizeInPoints;
        private string _font;
        private HtFontStyle _style;
        private HtFontweight _weight;
        private double _sizeInPoints;
        private readonly int _version;

        static HtFontDTO_V1()
        {
            DefaultFont = string.Empty;
            // This default of 10.5 points is not applied automatically. A zero or negative
            // SizeInPoints is kept as passed.
            DefaultSizeInPoints = 10.5;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtFontDTO_V1"/> class.
        /// Constructor for json serialization.
        /// </summary>
        public HtFontDTO_V1(string font, double sizeInPoints, HtFontStyle fontStyle, HtFontweight fontweight)
        {
            // Font is stored as given, including null or empty, with no lookup of installed fonts.
            Font = font;
            SizeInPoints = sizeInPoints;
            Style = fontStyle;
            Weight = fontweight;
            // Version is fixed at 1 and excluded from the JSON.
            _version = 1;
        }

        /// <summary>
        /// Gets or sets the font of the label.
        /// </summary>
        [JsonProperty("Font")]
        // ReSharper disable once ConvertToAutoProperty
        public string Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// Font Style ie Normal, Bold, Italic etc.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), HtFontStyle.Normal)]
        [JsonProperty("Style")]
        // ReSharper disable once ConvertToAutoProperty
        public HtFontStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets weight of the font.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), HtFontweight.Normal)]
        [JsonProperty("Weight")]
        // ReSharper disable once ConvertToAutoProperty
        public HtFontweight Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// Gets or fonts size in points.
        /// </summary>
        [JsonProperty("SizeInPoints")]
        // ReSharper disable once ConvertToAutoProperty
        public double SizeInPoints
        {
            get { return _sizeInPoints; }
            set { _sizeInPoints = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version => _version;
    }
}
