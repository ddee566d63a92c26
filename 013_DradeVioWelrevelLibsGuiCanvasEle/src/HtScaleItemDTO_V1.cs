using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Scale item dto of HtScaleItem class, version 1.
    /// </summary>
    [JsonObject("HtScaleItem")]
    public class HtScaleItemDTO_V1 : IHtScaleItemDTO, IWelrevelSerializable
    {
        #region Field

        /// <summary>
        /// The version of this class.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// The grid spacing
        /// </summary>
        private IHtAutoOrManualDTO<double> _gridSpacing;

        /// <summary>
        /// The tick mark visible
        /// </summary>
        private bool _tickMarkVisible;

        /// <summary>
        /// The grid visible
        /// </summary>
        private bool _gridVisible;

        /// <summary>
        /// The grid color
        /// </summary>
        private Color _gridColor;

        /// <summary>
        /// The grid line style
        /// </summary>
        private HtLineStyle _gridLineStyle;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtScaleItemDTO_V1"/> class.
        /// </summary>
        /// <param name="gridSpacing">The grid spacing.</param>
        /// <param name="tickMarkVisible">if set to <c>true</c> [tick mark visible].</param>
        /// <param name="gridVisible">if set to <c>true</c> [grid visible].</param>
        /// <param name="gridColor">Color of the grid.</param>
        /// <param name="gridLineStyle">The grid line style.</param>
        public HtScaleItemDTO_V1(IHtAutoOrManualDTO<double> gridSpacing, bool tickMarkVisible, bool gridVisible, Color gridColor, HtLineStyle gridLineStyle)
        {
            // GridSpacing holds the auto/manual DTO itself, not a computed double; the auto or
            // manual choice survives a save and restore.
            this.GridSpacing = gridSpacing;
            this.TickMarkVisible = tickMarkVisible;
            this.GridVisible = gridVisible;
            this.GridColor = gridColor;
            // On reading, this property uses StringEnumConverterWithDefault with HtLineStyle.None,
            // so a value it cannot map is meant to come back as None rather than fail the whole
            // record.
            this.GridLineStyle = gridLineStyle;
            // The version is readonly and JsonIgnore, so it always reads 1 and is never taken from
            // the JSON.
            this.version = 1;
        }

        #endregion

        #region Property

        /// <summary>
        /// Grid spacing
        /// </summary>
        /// <value>
        /// The grid spacing.
        /// </value>
        [JsonProperty("GridSpacing")]
        public IHtAutoOrManualDTO<double> GridSpacing { get => _gridSpacing; set => _gridSpacing = value; }

        /// <summary>
        /// Tick mark visible
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tick mark visible]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("TickMarkVisible")]
        public bool TickMarkVisible { get => _tickMarkVisible; set => _tickMarkVisible = value; }

        /// <summary>
        /// Grid visible
        /// </summary>
        /// <value>
        ///   <c>true</c> if [grid visible]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get => _gridVisible; set => _gridVisible = value; }

        /// <summary>
        /// Gets or sets the color of the grid.
        /// </summary>
        /// <value>
        /// The color of the grid.
        /// </value>
        [JsonProperty("GridColor")]
        public Color GridColor { get => _gridColor; set => _gridColor = value; }

        /// <summary>
        /// Gets or sets the grid line style.
        /// </summary>
        /// <value>
        /// The grid line style.
        /// </value>
        [JsonProperty("GridLineStyle")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), HtLineStyle.None)]
        public HtLineStyle GridLineStyle { get => _gridLineStyle; set => _gridLineStyle = value; }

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
