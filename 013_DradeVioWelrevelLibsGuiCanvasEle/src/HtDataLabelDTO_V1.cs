using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents the data label of a graph.
    /// </summary>
    [JsonObject("HtDataLabel")]
    public class HtDataLabelDTO_V1 : IHtDataLabelDTO
    {
        /// <summary>
        /// This wraps a single label. A null Label comes from the parameterless constructor.
        /// </summary>
        private IHtLabelDTO _label;
        private readonly int _version;

        /// <summary>
        /// Constructor
        /// </summary>
        public HtDataLabelDTO_V1():this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The DataLabel</param>
        public HtDataLabelDTO_V1(IHtLabelDTO htLabelDTO)
        {
            Label = htLabelDTO;
            // Version is always 1 and never written to JSON.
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
