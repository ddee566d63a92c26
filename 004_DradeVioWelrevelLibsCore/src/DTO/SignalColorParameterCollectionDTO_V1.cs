using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    ///  Define a collection class that represents the list of SignalColorParameter
    /// </summary>
    [JsonObject("SignalColorParameter")]
    public class SignalColorParameterCollectionDTO_V1 : ISignalColorParameterCollectionDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Define a property to represent the list of SignalColorParameter
        /// </summary>
        [JsonProperty("SignalColorParameters")]
        public List<ISignalColorParameterDTO> SignalColorParameters { get; set; }

        /// <summary>
        /// Version way to indicate to the serializer which version should be serialized
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // The version is fixed and excluded from JSON. Version selection happens through the
            // concrete class name.
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The parameterless constructor forwards null, so SignalColorParameters stays null rather
        /// than empty.
        /// </summary>
        public SignalColorParameterCollectionDTO_V1() : this(null)
        {
        }

        /// <summary>
        /// Constructor for a full specified SignalColorParameter definition
        /// </summary>
        public SignalColorParameterCollectionDTO_V1(List<SignalColorParameter> signalColorParameters)
        {
            // With null input the list is left null, not an empty list. Readers must test for null
            // before enumerating.
            if (signalColorParameters == null)
            {
                return;
            }

            // Each SignalColorParameter is converted through ToDTO, and the order of the source
            // list is kept. An empty source gives an empty list.
            SignalColorParameters = new List<ISignalColorParameterDTO>(signalColorParameters.Select(x => x.ToDTO()));
        }
    }
}
