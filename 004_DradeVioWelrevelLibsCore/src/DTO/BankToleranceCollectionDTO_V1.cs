/*
 * Serializable form of a tolerance collection: per-group tolerances, a total tolerance, a warning
 * level and per-group judgeable flags. The public constructor flattens each dictionary into a pair
 * of parallel lists, keys and values at matching indexes, converting group keys and tolerances
 * with ToDTO. The private JsonConstructor only sets the version, after which Json.NET fills every
 * list and value from the JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("BankToleranceCollection")]
    public class BankToleranceCollectionDTO_V1 : IBankToleranceCollectionDTO, IWelrevelSerializable
    {
        private List<IGroupTraitDTO> _spectrumItemsKey;
        private List<IBankToleranceDTO> _spectrumItemsValue;
        private IBankToleranceDTO _totalItem;
        private int _warningLevel;
        private List<IGroupTraitDTO> _isGroupJudgeableKeys;
        private List<bool> _isGroupJudgeableValues;
        private bool _isTotalJudgeable;

        public BankToleranceCollectionDTO_V1(Dictionary<GroupTrait, BankTolerance> spectrumTolerances, IBankToleranceDTO totalItem, int warningLevel, Dictionary<GroupTrait, bool> isGroupJudgeable, bool isTotalJudgeable)
        {
            // Dictionary enumerates Keys and Values in the same order, so index i of
            // SpectrumItemsKey pairs with index i of SpectrumItemsValue; for example {g1: t1, g2:
            // t2} becomes keys [g1', g2'] and values [t1', t2']. A null dictionary throws here.
            SpectrumItemsKey = new List<IGroupTraitDTO>(spectrumTolerances.Keys.Select(item => item.ToDTO()));
            SpectrumItemsValue = new List<IBankToleranceDTO>(spectrumTolerances.Values.Select(item => item.ToDTO()));
            // totalItem is already a DTO and is stored as passed, with no ToDTO conversion or
            // copy.
            TotalItem = totalItem;
            WarningLevel = warningLevel;
            IsGroupJudgeableKeys = new List<IGroupTraitDTO>(isGroupJudgeable.Keys.Select(item => item.ToDTO()));
            // The bools are copied into a new list, so later changes to the source dictionary do
            // not reach this DTO.
            IsGroupJudgeableValues = new List<bool>(isGroupJudgeable.Values);
            IsTotalJudgeable = isTotalJudgeable;
            Version = 1;
        }

        /// <summary>
        /// Used by the serializer, which then sets the properties from the JSON.
        /// </summary>
        [JsonConstructor]
        private BankToleranceCollectionDTO_V1()
        {
            // The lists stay null until Json.NET sets them, so any list key missing from the JSON
            // leaves its property null.
            Version = 1;
        }

        /// <summary>
        /// Tableau des clés de spectre
        /// </summary>
        [JsonProperty("SpectrumItemsKey")]
        public List<IGroupTraitDTO> SpectrumItemsKey
        {
            get => _spectrumItemsKey;
            set => _spectrumItemsKey = value;
        }

        /// <summary>
        /// Tableau des valeurs de spectre
        /// </summary>
        [JsonProperty("SpectrumItemsValue")]
        public List<IBankToleranceDTO> SpectrumItemsValue
        {
            get => _spectrumItemsValue;
            set => _spectrumItemsValue = value;
        }

        /// <summary>
        /// Total
        /// </summary>
        [JsonProperty("TotalItem")]
        public IBankToleranceDTO TotalItem
        {
            get => _totalItem;
            set => _totalItem = value;
        }

        /// <summary>
        /// Niveau d'alerte
        /// </summary>
        [JsonProperty("WarningLevel")]
        public int WarningLevel
        {
            get => _warningLevel;
            set => _warningLevel = value;
        }

        /// <summary>
        /// Indique si chaque GroupItem existe
        /// </summary>
        [JsonProperty("IsGroupJudgeableKeys")]
        public List<IGroupTraitDTO> IsGroupJudgeableKeys
        {
            get => _isGroupJudgeableKeys;
            set => _isGroupJudgeableKeys = value;
        }

        /// <summary>
        /// Définition pour savoir si chaque GroupItem existe
        /// </summary>
        [JsonProperty("IsGroupJudgeableValues")]
        public List<bool> IsGroupJudgeableValues
        {
            get => _isGroupJudgeableValues;
            set => _isGroupJudgeableValues = value;
        }

        /// <summary>
        /// Indique si «total» est déterministe ou non
        /// </summary>
        [JsonProperty("IsTotalJudgeable")]
        public bool IsTotalJudgeable
        {
            get => _isTotalJudgeable;
            set => _isTotalJudgeable = value;
        }

        /// <summary>
        /// Not serialized; both constructors set it to 1.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
