using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// string caption dto of HtStringCaptionLabel class, version 1.
    /// </summary>
    [JsonObject("HtStringCaptionLabel")]
    public class HtStringCaptionLabelDTO_V1 : IHtStringCaptionLabelDTO, IWelrevelSerializable
    {
        #region Field

        /// <summary>
        /// Label settings
        /// </summary>
        private IHtLabelDTO _label;

        /// <summary>
        /// The text horizontal alignment.
        /// </summary>
        private HtHorizontalAlignment _textHorizontalAlignment;

        /// <summary>
        /// The version of this class.
        /// </summary>
        private int _version;

        #endregion

        #region Public constructor

        /// <summary>
        /// Create HtStringCaptionLabelDTO_V1 instance.
        /// </summary>
        public HtStringCaptionLabelDTO_V1() : this(null, HtHorizontalAlignment.Center)
        {
        }

        /// <summary>
        /// Create HtStringCaptionLabelDTO_V1 instance.
        /// </summary>
        /// <param name="htLabelDTO">Label settings</param>
        /// <param name="textHorizontalAlignment">Text horizontal alignment position</param>
        public HtStringCaptionLabelDTO_V1(IHtLabelDTO htLabelDTO, HtHorizontalAlignment textHorizontalAlignment)
        {
            // The parameterless constructor passes a null label and Center alignment, so a freshly
            // built record has no label until one is assigned.
            Label = htLabelDTO;
            TextHorizontalAlignment = textHorizontalAlignment;
            // Unlike the other DTOs, Version here has a public setter, yet it is still JsonIgnore;
            // after restore it is the 1 set here unless code changes it.
            Version = 1;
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
        public HtHorizontalAlignment TextHorizontalAlignment { get => _textHorizontalAlignment; set => _textHorizontalAlignment = value; }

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
