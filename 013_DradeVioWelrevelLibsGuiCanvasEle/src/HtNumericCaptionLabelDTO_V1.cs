using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents a numeral data label of a graph.
    /// </summary>
    [JsonObject("HtNumericCaptionLabel")]
    public class HtNumericCaptionLabelDTO_V1 : IHtNumericCaptionLabelDTO
    {
        /// <summary>
        /// Label holds the styling, while TextLabel is a separate string that is saved alongside
        /// it.
        /// </summary>
        private IHtLabelDTO _label;
        /// <summary>
        /// TextLabel can be null or empty. It is saved exactly as given.
        /// </summary>
        private string _textLabel;
        private HtHorizontalAlignment _textHorizontalAlignment;
        private readonly int _version;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="htLabelDTO">The data label.</param> 
        /// <param name="textLabel">The text label.</param> 
        /// <param name="htHorizontalAlignment">The horizontal alignment of the text.</param>
        public HtNumericCaptionLabelDTO_V1(IHtLabelDTO htLabelDTO, string textLabel, HtHorizontalAlignment htHorizontalAlignment)
        {
            // There is no parameterless constructor, so Json.NET must use this one. It binds by
            // name, but htLabelDTO and htHorizontalAlignment do not match their property names, so
            // those values arrive through the setters.
            Label = htLabelDTO;
            TextLabel = textLabel;
            TextHorizontalAlignment = htHorizontalAlignment;
            // Version is readonly, always 1, and excluded from the JSON.
            _version = 1;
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
        /// Gets or sets the text label
        /// </summary>
        [JsonProperty("TextLabel")]
        // ReSharper disable once ConvertToAutoProperty
        public string TextLabel
        {
            get { return _textLabel; }
            set { _textLabel = value; }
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
        public int Version => _version;
    }
}
