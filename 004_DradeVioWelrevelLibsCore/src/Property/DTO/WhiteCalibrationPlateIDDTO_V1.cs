/*
 * Holds one property record for a white calibration plate identifier, which Json.NET serializes as
 * ID, Scope and Value. The constructor sets all three and fixes Version at 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    #region using directives

    using System;

    #endregion

    [JsonObject("WhiteCalibrationPlateID")]
    public class WhiteCalibrationPlateIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, IWhiteCalibrationPlateIDDTO
    {
        /// <summary>
        /// Constructor for DTO usage.
        /// </summary>
        public WhiteCalibrationPlateIDDTO_V1(PropertyCode iD, PropertyScope scope, string value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            Version = 1;
        }

        /// <summary>
        /// default for enum null
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }

        /// <summary>
        /// Uses the same converter as ID, here given Component as its default argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        [JsonProperty("Scope")]
        public PropertyScope Scope { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        /// <summary>
        /// It is get-only and JSON-ignored, so only the constructor sets it and it is never
        /// serialized.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
