using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents a label of a graph whose strings are not saved.
    /// Referenced name of this Class have been changed.
    /// If version change, need to change next list classes. 
    ///  1. HtLabelJsonArrayDoNotSaveStringsDTO_V1
    ///  2. HtLabelJsonDictionaryDoNotSaveStringsDTO_V1
    /// </summary>
    [JsonObject("HtLabelDoNotSaveStrings")]
    public class HtLabelDoNotSaveStringsDTO_V1 : IHtLabelDoNotSaveStringsDTO
    {
        /// <summary>
        /// This has the same fields as HtLabelDTO_V1 but no Text. Any label strings are supplied at
        /// runtime and never saved.
        /// </summary>
        private bool _visible;
        private System.Drawing.Color _color;
        private IHtFontDTO _font;
        /// <summary>
        /// Per the class summary, a version change here also requires updating the Array and
        /// Dictionary DoNotSaveStrings DTO classes.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// Constructor for json serialization.
        /// </summary>
        public HtLabelDoNotSaveStringsDTO_V1(bool visible, Color color, IHtFontDTO font)
        {
            // Json.NET binds these by constructor parameter name, so the names must stay aligned
            // with the JSON properties.
            Visible = visible;
            Color = color;
            Font = font;
            // Version is fixed at 1 and excluded from the JSON.
            _version = 1;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the label should be visible.
        /// </summary>
        [JsonProperty("Visible")]
        // ReSharper disable once ConvertToAutoProperty
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        [JsonProperty("Color")]
        // ReSharper disable once ConvertToAutoProperty
        public System.Drawing.Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        [JsonProperty("Font")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtFontDTO Font
        {
            get { return _font; }
            set { _font = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version => _version;
    }
}
