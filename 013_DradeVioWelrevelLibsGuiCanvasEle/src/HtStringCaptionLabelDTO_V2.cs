using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// string caption dto of HtStringCaptionLabel class, version 2.
    /// </summary>
    [JsonObject("HtStringCaptionLabel")]
    public class HtStringCaptionLabelDTO_V2 : IHtStringCaptionLabelDTO, IWelrevelSerializable
    {
        #region Field

        /// <summary>
        /// Label settings
        /// </summary>
        private IHtLabelDTO _label;

        /// <summary>
        /// The text horizontal alignment.
        /// </summary>
        private HtAlignment _textHorizontalAlignment;

        /// <summary>
        /// The version of this class.
        /// </summary>
        private int _version;

        #endregion

        #region Public constructor

        /// <summary>
        /// Create HtStringCaptionLabelDTO_V2 instance.
        /// </summary>
        public HtStringCaptionLabelDTO_V2() : this(null, HtAlignment.Center)
        {
        }

        /// <summary>
        /// Create HtStringCaptionLabelDTO_V2 instance.
        /// </summary>
        /// <param name="htLabelDTO">Label settings</param>
        /// <param name="textHorizontalAlignment">Text horizontal alignment position</param>
        public HtStringCaptionLabelDTO_V2(IHtLabelDTO htLabelDTO, HtAlignment textHorizontalAlignment)
        {
            // Version 2 uses HtAlignment instead of HtHorizontalAlignment for the alignment; both
            // classes share the "HtStringCaptionLabel" JSON object name, so the property type is
            // what tells them apart.
            Label = htLabelDTO;
            TextHorizontalAlignment = textHorizontalAlignment;
            // Version has a public setter but is JsonIgnore, so it starts at 2 and is not read
            // from JSON.
            Version = 2;
        }

        #endregion

        #region Property

        /// <summary>
        /// Label Settings
        /// </summary>
        /// <value>The label.</value>
        [JsonProperty("Label")]
        public IHtLabelDTO Label { get => _label; set => _label = value; }

        /// <summary>
        /// Text Horizontal Alignment
        /// </summary>
        /// <value>
        /// The text horizontal alignment.
        /// </value>
        [JsonProperty("TextHorizontalAlignment")]
        public HtAlignment TextHorizontalAlignment { get => _textHorizontalAlignment; set => _textHorizontalAlignment = value; }

        /// <summary>
        /// Version
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [JsonIgnore]
        public int Version { get => _version; set => _version = value; }

        #endregion
    }
}
