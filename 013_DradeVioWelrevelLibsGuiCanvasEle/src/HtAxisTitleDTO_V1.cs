using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents the title of an axis.
    /// </summary>
    [JsonObject("HtAxisTitle")]
    public class HtAxisTitleDTO_V1 : IHtAxisTitleDTO
    {
        /// <summary>
        /// A title only wraps an IHtLabelDTO, the same shape as the axis subtitle. Only the JSON
        /// object name tells the two apart.
        /// </summary>
        private IHtLabelDTO _label;
        private readonly int _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtAxisTitleDTO_V1"/> class.
        /// Constructor for json serialization.
        /// </summary>
        public HtAxisTitleDTO_V1() : this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The title label.</param>
        public HtAxisTitleDTO_V1(IHtLabelDTO htLabelDTO)
        {
            Label = htLabelDTO;
            // Version is readonly and always 1. It is excluded from the JSON.
            _version = 1;
        }

        /// <summary>
        /// Gets or sets the title label.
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
