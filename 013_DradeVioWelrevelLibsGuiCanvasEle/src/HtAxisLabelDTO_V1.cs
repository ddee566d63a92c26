using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents the label of an axis.
    /// </summary>
    [JsonObject("HtAxisLabel")]
    public class HtAxisLabelDTO_V1 : IHtAxisLabelDTO
    {
        /// <summary>
        /// Font is an interface reference that is shared, not copied. Changing the font object also
        /// changes every label holding the same instance.
        /// </summary>
        private bool _visible;
        private System.Drawing.Color _color;
        private IHtFontDTO _font;
        private readonly int _version;

        /// <summary>
        /// Constructor for json serialization.
        /// </summary>
        public HtAxisLabelDTO_V1(bool visible, System.Drawing.Color color, IHtFontDTO font)
        {
            // Json.NET fills these by constructor parameter name. Keep visible, color and font
            // matching their JSON property names.
            Visible = visible;
            Color = color;
            Font = font;
            // Version is ignored by JSON and fixed at 1 here.
            _version = 1;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis label should be visible.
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
