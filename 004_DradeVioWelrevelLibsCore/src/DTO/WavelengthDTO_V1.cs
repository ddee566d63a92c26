/*
 * Wraps a wavelength in nanometres as a Json.NET-serializable object with serialize version 1.
 * Version is excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    #region Version.1.4.5.269849
    [JsonObject("Wavelength")]
    public class WavelengthDTO_V1 : IWavelengthDTO, IWelrevelSerializable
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
        /// The parameterless constructor chains to the other with 0, so a bare instance has
        /// Value_nm equal to 0.
        /// </summary>
        public WavelengthDTO_V1() : this(0)
        {
        }

        public WavelengthDTO_V1(int value_nm)
        {
            Value_nm = value_nm;
        }

        [JsonProperty("Value_nm")]
        public int Value_nm { get; set; }
    }
    #endregion
}
