using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents a general informational caption label of a graph.
    /// </summary>
    [JsonObject("HtInformationCaptionLabel")]
    public class HtInformationCaptionLabelDTO_V1 : IHtInformationCaptionLabelDTO
    {
        /// <summary>
        /// This pairs a label with its own horizontal alignment. The alignment sits beside the
        /// label, not inside it.
        /// </summary>
        private IHtLabelDTO _label;
        private HtHorizontalAlignment _textHorizontalAlignment;
        /// <summary>
        /// Version is writable but JSON-ignored, so a loaded caption reports 1 unless it is
        /// reassigned.
        /// </summary>
        private int _version;

        /// <summary>
        /// Constructor
        /// </summary>
        public HtInformationCaptionLabelDTO_V1():this(null, HtHorizontalAlignment.Center)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The data label.</param>
        /// <param name="textHorizontalAlignment">The horizontal alignment of the text.</param>
        public HtInformationCaptionLabelDTO_V1(IHtLabelDTO htLabelDTO, HtHorizontalAlignment textHorizontalAlignment)
        {
            // Json.NET binds by the parameter names htLabelDTO and textHorizontalAlignment. A JSON
            // property "Label" does not match htLabelDTO, so it is applied through the Label
            // setter instead.
            Label = htLabelDTO;
            TextHorizontalAlignment = textHorizontalAlignment;
            Version = 1;
        }

        /// <summary>
        /// Gets or sets the data label.
        /// </summary>
        [JsonProperty("Label")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtLabelDTO Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Gets or sets the text horizontal alignment
        /// </summary>
        [JsonProperty("TextHorizontalAlignment")]
        // ReSharper disable once ConvertToAutoProperty
        public HtHorizontalAlignment TextHorizontalAlignment
        {
            get { return _textHorizontalAlignment; }
            set { _textHorizontalAlignment = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
