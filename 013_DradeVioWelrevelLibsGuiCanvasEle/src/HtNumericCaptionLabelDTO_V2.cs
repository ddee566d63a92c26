using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Numeric caption dto of HtNumericCaptionLabel class, version 2.
    /// </summary>
    [JsonObject("HtNumericCaptionLabel")]
    public class HtNumericCaptionLabelDTO_V2 : IHtNumericCaptionLabelDTO, IWelrevelSerializable
    {
        #region Field

        /// <summary>
        /// The version of this class.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// Label
        /// </summary>
        private IHtLabelDoNotSaveStringsDTO _label;

        /// <summary>
        /// Text label
        /// </summary>
        private string _textLabel;

        /// <summary>
        /// Text horizontal alignment
        /// </summary>
        private HtHorizontalAlignment _textHorizontalAlignment;

        #endregion

        #region Public constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtNumericCaptionLabelDTO_V2"/> class.
        /// </summary>
        /// <param name="htLabelDTO">The ht label dto.</param>
        /// <param name="textLabel">The text label.</param>
        /// <param name="htHorizontalAlignment">The ht horizontal alignment.</param>
        public HtNumericCaptionLabelDTO_V2(IHtLabelDoNotSaveStringsDTO htLabelDTO, string textLabel, HtHorizontalAlignment htHorizontalAlignment)
        {
            // Label is not checked for null here, so a null label is stored as given and written
            // out by the serializer as null.
            Label = htLabelDTO;
            // Stored as given, with no trimming and no null check; this is the text written out
            // under the "TextLabel" JSON name.
            TextLabel = textLabel;
            TextHorizontalAlignment = htHorizontalAlignment;
            // The version is fixed at 2 for every instance and is marked JsonIgnore, so it never
            // appears in the JSON. Readers must pick this class by context, not by a stored
            // version field.
            this.version = 2;
        }

        #endregion
        #region Property

        /// <summary>
        /// Label
        /// </summary>
        /// <value>The label.</value>
        [JsonProperty("Label")]
        public IHtLabelDoNotSaveStringsDTO Label { get => _label; set => _label = value; }

        /// <summary>
        /// Text Label
        /// </summary>
        /// <value>The Text Label.</value>
        [JsonProperty("TextLabel")]
        public string TextLabel { get => _textLabel; set => _textLabel = value; }

        /// <summary>
        /// Text Horizontal Alignment
        /// </summary>
        /// <value>
        /// The text horizontal alignment.
        /// </value>
        [JsonProperty("TextHorizontalAlignment")]
        public HtHorizontalAlignment TextHorizontalAlignment { get => _textHorizontalAlignment; set => _textHorizontalAlignment = value; }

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
