using System.Collections.Generic;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// DTO de la Banque de tolérance
    /// </summary>
    [JsonObject("BankTolerance")]
    public class BankToleranceDTO_V1 : IBankToleranceDTO, IWelrevelSerializable
    {
        private List<IListItemDTO> _tolerancesKey;
        private List<IToleranceDTO> _tolerancesValue;

        /// <summary>
        /// Keys are stored as-is, without a ToDTO conversion. TolerancesKey[i] pairs with
        /// TolerancesValue[i] because Keys and Values come from one dictionary in matching order.
        /// </summary>
        public BankToleranceDTO_V1(IDictionary<IListItemDTO, IToleranceDTO> tolerances)
        {
            // A null tolerances argument throws here before Version is set.
            TolerancesKey = new List<IListItemDTO>(tolerances.Keys);
            TolerancesValue = new List<IToleranceDTO>(tolerances.Values);
            Version = 1;
        }

        /// <summary>
        /// Used by the serializer, which then sets the properties from the JSON.
        /// </summary>
        [JsonConstructor]
        private BankToleranceDTO_V1()
        {
            Version = 1;
        }

        /// <summary>
        /// Tableau des clés de tolérance
        /// </summary>
        [JsonProperty("TolerancesKey")]
        public List<IListItemDTO> TolerancesKey
        {
            get => _tolerancesKey;
            set => _tolerancesKey = value;
        }

        /// <summary>
        /// Tableau des valeurs de tolérance
        /// </summary>
        [JsonProperty("TolerancesValue")]
        public List<IToleranceDTO> TolerancesValue
        {
            get => _tolerancesValue;
            set => _tolerancesValue = value;
        }

        /// <summary>
        /// Not serialized. It is always 1 for this class.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
