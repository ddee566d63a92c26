/*
 * Combines a WI parameter DTO and a tint parameter DTO into one Json.NET-serializable UV input
 * parameter with serialize version 1. The class holds the two parts side by side as
 * interface-typed properties, each under its own JSON key. Version is excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    #region Version.1.4.5.269849

    [JsonObject("WITintInputParameter")]
    public class WITintInputParameterDTO_V1 : IUvInputParameterDTO, IWelrevelSerializable, IWITintInputParameterDTO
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
        /// Both arguments are stored by reference without null checks.
        /// </summary>
        public WITintInputParameterDTO_V1(
            IWIInputParameterDTO wiDTO, ITintInputParameterDTO tintDTO)
        {
            WIInputParameter = wiDTO;
            TintInputParameter = tintDTO;
        }

        /// <summary>
        /// Because the property is declared as an interface, deserializing it depends on how the
        /// serializer is configured to resolve concrete types.
        /// </summary>
        [JsonProperty("WIInputParameter")]
        public IWIInputParameterDTO WIInputParameter { get; set; }

        [JsonProperty("TintInputParameter")]
        public ITintInputParameterDTO TintInputParameter { get; set; }
    }
    #endregion
}
