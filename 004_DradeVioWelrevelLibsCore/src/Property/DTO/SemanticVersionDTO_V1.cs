using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// This type does not implement IPropertyDTO, so it has no ID or Scope, only the three numbers
    /// and a version.
    /// </summary>
    [JsonObject("SemanticVersion")]
    public class SemanticVersionDTO_V1 : ISemanticVersionDTO, IWelrevelSerializable
    {
        #region Serialized Properties
        /// <summary>
        /// All three parts default to 0, so an empty JSON object gives 0.0.0.
        /// </summary>
        private int _major;

        /// <summary>
        /// Major [JSON: "Major"]
        /// </summary>
        [JsonProperty("Major")]
        public int Major
        {
            get => _major;
            set => _major = value;
        }

        private int _minor;
        /// <summary>
        /// Minor [JSON: "Minor"]
        /// </summary>
        [JsonProperty("Minor")]
        public int Minor
        {
            get => _minor;
            set => _minor = value;
        }

        private int _free;
        /// <summary>
        /// Free [JSON: "Free"]
        /// </summary>
        [JsonProperty("Free")]
        public int Free
        {
            get => _free;
            set => _free = value;
        }
        #endregion

        /// <summary>
        /// This is the version of the DTO layout, not of the Major, Minor and Free values held in
        /// it.
        /// </summary>
        private readonly int _version;
        /// <summary>
        /// The version of the DTO [JSON: "Version"]
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        #region Constructors
        /// <summary>
        /// Default constructor for SemanticVersionDTO_V1
        /// for deserialization
        /// </summary>
        public SemanticVersionDTO_V1() : this(0, 0, 0)
        {
        }

        /// <summary>
        /// The constructor for SemanticVersionDTO_V1
        /// </summary>
        public SemanticVersionDTO_V1(int major, int minor, int free)
        {
            Major = major;
            Minor = minor;
            Free = free;
            _version = 1;
        }
        #endregion
    }
}
