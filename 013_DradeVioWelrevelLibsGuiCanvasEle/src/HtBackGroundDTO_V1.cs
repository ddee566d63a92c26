using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents properties of Background of the canvas.
    /// </summary>
    [JsonObject("HtBackGround")]
    public class HtBackGroundDTO_V1 : IHtBackGroundDTO
    {
        /// <summary>
        /// Only the colour is stored. Transparency comes from the Color's alpha channel.
        /// </summary>
        private Color _color;

        /// <summary>
        /// Version is readonly, set once in the constructor and never serialized.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// Constructor for Json serialization.
        /// </summary>
        public HtBackGroundDTO_V1(System.Drawing.Color color)
        {
            // Json.NET binds this by the parameter name color.
            Color = color;
            _version = 1;
        }

        /// <summary>
        /// Gets or sets background Color
        /// </summary>
        [JsonProperty("Color")]
        // ReSharper disable once ConvertToAutoProperty
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version => _version;
    }
}
