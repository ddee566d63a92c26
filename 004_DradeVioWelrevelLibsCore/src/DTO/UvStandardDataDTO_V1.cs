/*
 * Holds one UV standard reflector definition as a Json.NET-serializable object whose serialize
 * version is 1. The constructor assigns every argument to a public property. JsonProperty
 * attributes fix each JSON key. Each enum property names StringEnumConverterWithDefault and passes
 * the enum's None member as its argument. Version is excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
#region Version.1.4.5.269849
    [JsonObject("UvStandard")]
    public class UvStandardDataDTO_V1 : IUvStandardDTO, IWelrevelSerializable
    {
        #region Welrevel serialize version

        /// <summary>
        /// Welrevel serialize version
        /// </summary>
        private readonly int version = 1;

        /// <summary>
        /// Because of JsonIgnore, Version is never written to or read from JSON; it always returns
        /// the readonly value 1.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return version;
            }
        }
        #endregion Welrevel serialize version
        /// <summary>
        /// This is the sole constructor, so Json.NET uses it on deserialization and matches
        /// parameters to keys by name, ignoring case. Parameters with no matching key, such as id
        /// for StandardId or calibdate for CalibrationDate, receive their default values. The
        /// corresponding properties are then filled through their setters.
        /// </summary>
        public UvStandardDataDTO_V1(
            Guid id,
            UvSpecularComponentEnum spec,
            UvAdjustModeEnum uvAdjustMode,
            UVAdjustCondtionEnum uvAdjustCondition,
            Dictionary<SpecularComponentEnum, IUvInputParameterDTO> parameterList,
            UvMeasAreaEnum measArea,
            string name,
            DateTime? calibdate,
            DateTime? registerdate,
            DateTime? expireddate,
            string comment,
            bool isSetCalibratedate,
            bool isSetExpireddate)
        {
            StandardId = id;
            UvSpecularComponent = spec;
            UVAdjustMode = uvAdjustMode;
            UvAdjustCondition = uvAdjustCondition;
            // The dictionary reference is kept as given, not copied.
            ParameterList = parameterList;
            MeasArea = measArea;
            Name = name;
            // All three dates are nullable and stored unchecked; the constructor does not compare
            // them, for example expiry against registration.
            CalibrationDate = calibdate;
            RegisteredDate = registerdate;
            ExpiredDate = expireddate;
            Comment = comment;
            // The IsSet flags are stored apart from the dates, and nothing here ties a flag to
            // whether its date is null.
            IsSetCalibrationDate = isSetCalibratedate;
            IsSetExpiredDate = isSetExpireddate;
        }

        [JsonProperty("StandardId")]
        public Guid StandardId { get; set; }

        [JsonProperty("UvSpecularComponent")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvSpecularComponentEnum.UV_None)]
        public UvSpecularComponentEnum UvSpecularComponent { get; set; }

        /// <summary>
        /// The JSON key "UVAdjustMode" is spelled differently from the key "UvAdjustMode" in the
        /// result DTO, so the two classes do not share this key.
        /// </summary>
        [JsonProperty("UVAdjustMode")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvAdjustModeEnum.Mode_None)]
        public UvAdjustModeEnum UVAdjustMode { get; set; }

        [JsonProperty("UVAdjustCondition")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UVAdjustCondtionEnum.UVCond_None)]
        public UVAdjustCondtionEnum UvAdjustCondition { get; set; }

        /// <summary>
        /// Each SpecularComponentEnum key maps to one input-parameter DTO, and a dictionary allows
        /// no duplicate keys.
        /// </summary>
        [JsonProperty("ParameterList")]
        public Dictionary<SpecularComponentEnum, IUvInputParameterDTO> ParameterList { get; set; }

        [JsonProperty("MeasArea")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvMeasAreaEnum.Uv_NONE)]
        public UvMeasAreaEnum MeasArea { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("CalibrationDate")]
        public DateTime? CalibrationDate { get; set; }

        [JsonProperty("RegisteredDate")]
        public DateTime? RegisteredDate { get; set; }

        [JsonProperty("ExpiredDate")]
        public DateTime? ExpiredDate { get; set; }

        /// <summary>
        /// Name and Comment are stored as given, and null is accepted.
        /// </summary>
        [JsonProperty("Comment")]
        public string Comment { get; set; }

        [JsonProperty("IsSetCalibrationDate")]
        public bool IsSetCalibrationDate { get; set; }

        [JsonProperty("IsSetExpiredDate")]
        public bool IsSetExpiredDate { get; set; }
    }
#endregion 
}
