using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents the subtitle of an axis.
    /// </summary>
    [JsonObject("HtAxisSubtitle")]
    public class HtAxisSubtitleDTO_V1 : IHtAxisSubtitleDTO
    {
        /// <summary>
        /// A subtitle only wraps an IHtLabelDTO. The text, colour, font and visibility all live in
        /// the label.
        /// </summary>
        private IHtLabelDTO _label;
        private readonly int _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtAxisSubtitleDTO_V1"/> class.
        /// Constructor for json serialization.
        /// </summary>
        public HtAxisSubtitleDTO_V1() : this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The subtitle label.</param>
        public HtAxisSubtitleDTO_V1(IHtLabelDTO htLabelDTO)
        {
            Label = htLabelDTO;
            // Version is fixed at 1 and never read from JSON.
            _version = 1;
        }

        /// <summary>
        /// Gets or sets the subtitle label.
        /// </summary>
        [JsonProperty("Label")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtLabelDTO Label
        {
            get { return _label; }
            set { _label = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version => _version;
    }
}
