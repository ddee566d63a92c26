using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents a Label string with font.
    /// </summary>
    [JsonObject("HtLabel")]
    public class HtLabelDTO_V1 : IHtLabelDTO
    {
        private bool _visible;
        /// <summary>
        /// Text is saved to JSON, unlike in HtLabelDoNotSaveStringsDTO_V1. Null text is stored as
        /// given.
        /// </summary>
        private string _text;
        private System.Drawing.Color _color;
        /// <summary>
        /// The font reference is shared, not copied. Labels built with the same IHtFontDTO change
        /// together.
        /// </summary>
        private IHtFontDTO _font;
        private readonly int _version;

        /// <summary>
        /// Constructor for json serialization.
        /// </summary>
        public HtLabelDTO_V1(bool visible, string text, Color color, IHtFontDTO font)
        {
            // Json.NET matches the parameters visible, text, color and font to the JSON properties
            // by name.
            Visible = visible;
            Text = text;
            Color = color;
            Font = font;
            // Version is readonly, always 1, and not part of the JSON.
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
        /// Gets or sets the text of the label.
        /// </summary>
        [JsonProperty("Text")]
        // ReSharper disable once ConvertToAutoProperty
        public string Text
        {
            get { return _text; }
            set { _text = value; }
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
