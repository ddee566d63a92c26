/*
 * Holds a value and its tolerance as a Json.NET-serializable parameter with serialize version 1.
 * It implements both IUvInputParameterDTO and IWIInputParameterDTO, so the same object can appear
 * wherever either interface is expected. Version is excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    #region Version.1.4.5.269849
    [JsonObject("WIInputParameter")]
    public class WIInputParameterDTO_V1 :  IUvInputParameterDTO, IWelrevelSerializable, IWIInputParameterDTO
    {
        #region Welrevel serialize version

        private readonly int version = 1;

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
        /// Json.NET uses this only constructor on deserialization, matching value and tolerance to
        /// the keys "Value" and "Tolerance" by name, ignoring case.
        /// </summary>
        public WIInputParameterDTO_V1(double value, double tolerance)
        {
            Value = value;
            Tolerance = tolerance;
        }

        [JsonProperty("Value")]
        public double Value { get; set; }

        [JsonProperty("Tolerance")]
        public double Tolerance { get; set; }
    }
    #endregion
}
