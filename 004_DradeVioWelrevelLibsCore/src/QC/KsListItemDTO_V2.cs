/*
 * Holds one KS list entry for Json.NET. Besides the id, scope, judgeable flag and three display
 * strings shared with the other list items, it carries a wavelength, a decimal-digit count, an
 * observation-condition item and a colour-calculation parameter collection. The wavelength,
 * observation and parameter members are typed as interfaces. The constructor copies ten arguments
 * through plain setters, and Version is fixed at 2 and excluded from JSON.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// KS（PP-6000再生成機能対応前。KsListItemDTOに変換可能）
    /// </summary>
    [JsonObject("KsListItem")]
    public class KsListItemDTO_V2 : IKsListItemDTO
    {
        private int _id;
        private ListItemScope _scope;
        private bool _isJudgeable;
        private IWavelengthDTO _optionalWavelength;
        private string _dispstr;
        private string _dispstrSelected;
        private string _dispstrSerialPrint;
        /// <summary>
        /// Stored as given with no range check, and nothing in this class applies it to any value,
        /// so a negative count is kept.
        /// </summary>
        private int _decimalDigit;
        private ICalcColorParameterCollectionDTO _calcColorParameterCollection;
        private IObservationConditionItemDTO _observationConditionItem;
        private readonly int _Version = 2;

        /// <summary>
        /// Argument order differs from the JSON member order: decimalDigit comes before
        /// dispstrSerialPrint, and observationConditionItem comes before
        /// calcColorParameterCollection. Positional callers must follow this signature rather than
        /// the property list; for example, the seventh argument is the digit count and the eighth
        /// is the serial-print string.
        /// </summary>
        public KsListItemDTO_V2(int id, ListItemScope listItemScope, bool isJudgeable, IWavelengthDTO optionalWavelength, string dispstr, string dispstrSelected, int decimalDigit, string dispstrSerialPrint, IObservationConditionItemDTO observationConditionItem, ICalcColorParameterCollectionDTO calcColorParameterCollection)
        {
            this.Id = id;
            this.Scope = listItemScope;
            this.IsJudgeable = isJudgeable;
            this.OptionalWavelength = optionalWavelength;
            // The values are assigned in property order rather than parameter order. Each setter
            // is independent, so the order of these lines has no effect.
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DispstrSerialPrint = dispstrSerialPrint;
            this.DecimalDigit = decimalDigit;

            this.ObservationConditionItem = observationConditionItem;
            this.CalcColorParameterCollection = calcColorParameterCollection;
        }

        [JsonProperty("Id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable
        {
            get { return _isJudgeable; }
            set { _isJudgeable = value; }
        }

        /// <summary>
        /// Interface-typed, so any implementation can be held; as with every reference argument,
        /// the constructor accepts null here and keeps it.
        /// </summary>
        [JsonProperty("OptionalWavelength")]
        public IWavelengthDTO OptionalWavelength
        {
            get { return _optionalWavelength; }
            set { _optionalWavelength = value; }
        }

        [JsonProperty("Dispstr")]
        public string Dispstr
        {
            get { return _dispstr; }
            set { _dispstr = value; }
        }

        [JsonProperty("DispstrSelected")]
        public string DispstrSelected
        {
            get { return _dispstrSelected; }
            set { _dispstrSelected = value; }
        }

        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint
        {
            get { return _dispstrSerialPrint; }
            set { _dispstrSerialPrint = value; }
        }

        [JsonProperty("DecimalDigit")]
        public int DecimalDigit
        {
            get { return _decimalDigit; }
            set { _decimalDigit = value; }
        }

        [JsonProperty("CalcColorParameterCollection")]
        public ICalcColorParameterCollectionDTO CalcColorParameterCollection
        {
            get { return _calcColorParameterCollection; }
            set { _calcColorParameterCollection = value; }
        }

        [JsonProperty("ObservationConditionItem")]
        public IObservationConditionItemDTO ObservationConditionItem
        {
            get { return _observationConditionItem; }
            set { _observationConditionItem = value; }
        }

        [JsonIgnore]
        public int Version
        {
            get { return _Version; }
        }
    }
}
