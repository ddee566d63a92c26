using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents a legend data label of a graph.
    /// </summary>
    [JsonObject("HtLegendLabel")]
    public class HtLegendLabelDTO_V1 : IHtLegendLabelDTO
    {
        /// <summary>
        /// This is a single label wrapper used for legend entries.
        /// </summary>
        private IHtLabelDTO _label;
        private readonly int _version;

        /// <summary>
        /// Constructor
        /// </summary>
        public HtLegendLabelDTO_V1():this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The legend label.</param>
        public HtLegendLabelDTO_V1(IHtLabelDTO htLabelDTO)
        {
            Label = htLabelDTO;
            // Version is fixed at 1 and never serialized.
            _version = 1;
        }

        /// <summary>
        /// Gets or sets the Label.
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
