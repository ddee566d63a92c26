using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents the title of a graph.
    /// </summary>
    [JsonObject("HtGraphTitle")]
    public class HtGraphTitleDTO_V1 : IHtGraphTitleDTO
    {
        /// <summary>
        /// The graph title has the same structure as the axis title, a single label wrapper.
        /// </summary>
        private IHtLabelDTO _label;
        private readonly int _version;

        /// <summary>
        /// Constructor
        /// </summary>
        public HtGraphTitleDTO_V1():this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The title label.</param>
        public HtGraphTitleDTO_V1(IHtLabelDTO htLabelDTO)
        {
            Label = htLabelDTO;
            // Version is readonly, always 1, and not serialized.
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
