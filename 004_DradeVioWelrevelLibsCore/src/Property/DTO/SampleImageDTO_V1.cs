using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// When deserialized, a missing "Value" leaves the bitmap null, and a missing
    /// "CenterCirclePixelSize" leaves it at 0.
    /// </summary>
    [JsonObject("SampleImage")]
    public class SampleImageDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISampleImageDTO
    {
        #region Serialized Properties
        private PropertyCode _iD;
        /// <summary>
        /// The Property ID [JSON: "ID"]
        /// </summary>
        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID
        {
            get => _iD;
            set => _iD = value;
        }

        private PropertyScope _scope;
        /// <summary>
        /// The scope to which the property belongs to [JSON: "Scope"]
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        [JsonProperty("Scope")]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }

        private readonly int _version;
        /// <summary>
        /// The version of the DTO [JSON: "Version"]
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        /// <summary>
        /// The bitmap is stored by reference, not copied. This DTO does not dispose it, so whoever
        /// supplies it decides its lifetime.
        /// </summary>
        private Bitmap _value;

        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonProperty("Value")]
        [JsonConverter(typeof(BitmapConverter))]
        public Bitmap Value
        {
            get => _value;
            set => _value = value;
        }

        /// <summary>
        /// This is a plain int with no range check, so 0 or a negative value is accepted as is.
        /// </summary>
        private int _centerCirclePixelSize;
        /// <summary>
        /// Sample Image Center Circle [JSON: "CenterCirclePixelSize"]
        /// </summary>
        [JsonProperty("CenterCirclePixelSize")]
        public int CenterCirclePixelSize
        {
            get => _centerCirclePixelSize;
            set => _centerCirclePixelSize = value;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor for SampleImageDTO_V1
        /// for deserialization
        /// </summary>
        public SampleImageDTO_V1() : this(PropertyCode.SampleImage, PropertyScope.Data, default(Bitmap), default(int))
        {
        }

        /// <summary>
        /// The constructor for SampleImageDTO_V1
        /// </summary>
        public SampleImageDTO_V1(PropertyCode iD, PropertyScope scope, Bitmap value, int centerCirclePixelSize)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            CenterCirclePixelSize = centerCirclePixelSize;
            // Version is set last but does not depend on the other fields, so the order of these
            // steps does not matter.
            _version = 1;
        }
        #endregion
    }
}
