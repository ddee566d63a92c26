using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Pane dto of HtPane class, version 1.
    /// </summary>
    [JsonObject("HtPane")]
    public class HtPaneDTO_V1 : IHtPaneDTO, IWelrevelSerializable
    {
        #region Fields
        /// <summary>
        /// The version of this class.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// The back color
        /// </summary>
        private Color _backColor;

        /// <summary>
        /// The border color
        /// </summary>
        private Color _borderColor;

        #endregion

        #region Public constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtPaneDTO_V1"/> class.
        /// </summary>
        /// <param name="backColor">The back color.</param>
        /// <param name="borderColor">The border color.</param>
        public HtPaneDTO_V1(Color backColor, Color borderColor)
        {
            // Colors are stored as given; any alpha in them is kept, and the JSON form of Color is
            // left to the serializer settings.
            BackColor = backColor;
            BorderColor = borderColor;
            // Version is readonly and JsonIgnore, so every HtPaneDTO_V1 reports 1 whether it was
            // built here or restored from JSON.
            this.version = 1;
        }

        #endregion
        #region Property

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>
        /// The color of the back.
        /// </value>
        [JsonProperty("BackColor")]
        public Color BackColor { get => _backColor; set => _backColor = value; }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>
        /// The color of the border.
        /// </value>
        [JsonProperty("BorderColor")]
        public Color BorderColor { get => _borderColor; set => _borderColor = value; }

        /// <summary>
        /// Version
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [JsonIgnore]
        public int Version { get => this.version; }

        #endregion
    }
}
