using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Scale dto of HtScale class, version 1.
    /// </summary>
    [JsonObject("HtScale")]
    public class HtScaleDTO_V1 : IHtScaleDTO, IWelrevelSerializable
    {
        #region Field

        /// <summary>
        /// The version of this class.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// Get and set property of Main scale.
        /// </summary>
        private IHtScaleItemDTO _mainScale;

        /// <summary>
        /// Get and set property of Sub scale.
        /// </summary>
        private IHtScaleItemDTO _subScale;

        #endregion

        #region Public constructor

        /// <summary>
        /// Create HtScaleDTO_V1 instance.
        /// </summary>
        public HtScaleDTO_V1() : this(null, null)
        {
        }

        /// <summary>
        /// Create HtScaleDTO_V1 instance.
        /// </summary>
        /// <param name="mainScale"></param>
        /// <param name="subScale"></param>
        public HtScaleDTO_V1(IHtScaleItemDTO mainScale, IHtScaleItemDTO subScale)
        {
            // Either scale may be null, since the parameterless constructor passes null for both;
            // code reading MainScale or SubScale must allow for that.
            MainScale = mainScale;
            SubScale = subScale;
            // The version is fixed at 1 and not serialized, so a restored object always reports 1.
            this.version = 1;
        }

        #endregion

        #region Property

        /// <summary>
        /// Main scale
        /// </summary>
        /// <value>
        /// The main scale.
        /// </value>
        [JsonProperty("MainScale")]
        public IHtScaleItemDTO MainScale { get => _mainScale; set => _mainScale = value; }

        /// <summary>
        /// Sub scale
        /// </summary>
        /// <value>
        /// The sub scale.
        /// </value>
        [JsonProperty("SubScale")]
        public IHtScaleItemDTO SubScale { get => _subScale; set => _subScale = value; }

        #endregion

        #region Property

        /// <summary>
        /// Get class Version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [JsonIgnore]
        public int Version { get => this.version; }

        #endregion
    }
}
