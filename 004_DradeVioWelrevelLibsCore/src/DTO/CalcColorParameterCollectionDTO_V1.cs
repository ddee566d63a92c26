/*
 * Wraps a list of colour-calculation parameters for Json.NET, converting each domain parameter to
 * its DTO with ToDTO in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Collection des paramètres de coefficient
    /// </summary>
    [JsonObject("CalcColorParameter")]
    public class CalcColorParameterCollectionDTO_V1 : ICalcColorParameterCollectionDTO, IWelrevelSerializable
    {
        private List<ICalcColorParameterDTO> _calcColorParameters;


        /// <inheritdoc />
        public CalcColorParameterCollectionDTO_V1()
            : this(null)
        {
        }

        /// <inheritdoc />
        public CalcColorParameterCollectionDTO_V1(List<CalcColorParameter> calcColorParameters)
        {
            Version = 1;
            // With null input the property is never assigned, so CalcColorParameters stays null
            // rather than empty; the parameterless constructor always takes this path.
            if (calcColorParameters == null)
            {
                calcColorParameters = null;
            }
            else
            {
                // Builds a new list in the input order, so the DTO does not share the caller's
                // list.
                CalcColorParameters = new List<ICalcColorParameterDTO>(calcColorParameters.Select(x => x.ToDTO()));
            }
        }

        /// <inheritdoc />
        [JsonProperty("CalcColorParameters")]
        public List<ICalcColorParameterDTO> CalcColorParameters
        {
            get => _calcColorParameters;
            set => _calcColorParameters = value;
        }

        [JsonIgnore]
        public int Version { get; }
    }
}
