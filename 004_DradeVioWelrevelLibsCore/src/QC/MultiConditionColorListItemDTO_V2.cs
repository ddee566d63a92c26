/*
 * Holds the second layout of a colour-list entry. It keeps every version 1 member (primary and
 * secondary observation condition items, colour, id, scope, judgeable flag, display strings and
 * decimal digit count) and adds a DispstrSerialPrint string. All members are plain properties over
 * private fields, and the constructor copies its ten arguments into them with no checks, so null
 * items or strings are stored as given. Version is fixed at 2 and excluded from the JSON by
 * JsonIgnore.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("MultiConditionColorListItem")]
    public class MultiConditionColorListItemDTO_V2 : IMultiConditionColorListItemDTO
    {

        private int _id;
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        private int _color;
        [JsonProperty("Color")]
        public int Color { get => _color; set => _color = value; }

        private IObservationConditionItemDTO _primaryObservationConditionItem;

        [JsonProperty("PrimaryObservationConditionItem")]
        public IObservationConditionItemDTO PrimaryObservationConditionItem { get => _primaryObservationConditionItem; set => _primaryObservationConditionItem = value; }

        private IObservationConditionItemDTO _secondaryObservationConditionItem;

        [JsonProperty("SecondaryObservationConditionItem")]
        public IObservationConditionItemDTO SecondaryObservationConditionItem { get => _secondaryObservationConditionItem; set => _secondaryObservationConditionItem = value; }

        private ListItemScope _scope;
        /// <summary>
        /// The attributes are listed in a different order from V1, which has no effect. The
        /// converter still receives EachBank, unlike the V2 physical and property items, which pass
        /// Data.
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope { get => _scope; set => _scope = value; }

        private bool _isJudgeable;
        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable { get => _isJudgeable; set => _isJudgeable = value; }

        private string _dispstr;
        [JsonProperty("Dispstr")]
        public string Dispstr { get => _dispstr; set => _dispstr = value; }

        private string _dispstrSelected;
        [JsonProperty("DispstrSelected")]
        public string DispstrSelected { get => _dispstrSelected; set => _dispstrSelected = value; }

        /// <summary>
        /// This is the only field added relative to MultiConditionColorListItemDTO_V1; it is
        /// written to JSON under the name DispstrSerialPrint.
        /// </summary>
        private string _dispstrSerialPrint;
        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint { get => _dispstrSerialPrint; set => _dispstrSerialPrint = value; }

        private int _decimalDigit;
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        /// <summary>
        /// The field is readonly and initialised here, so every instance reports 2, whichever
        /// constructor or deserializer created it.
        /// </summary>
        private readonly int m_Version = 2;
        [JsonIgnore]
        public int Version => m_Version;

        /// <summary>
        /// The parameter order does not follow the property order: dispstrSerialPrint comes last,
        /// after the decimal digit count, so callers passing positional arguments must follow this
        /// list.
        /// </summary>
        public MultiConditionColorListItemDTO_V2(IObservationConditionItemDTO primaryObservationConditionItem,
                                        IObservationConditionItemDTO secondaryObservationConditionItem,
                                        int color,
                                        int id,
                                        ListItemScope listItemScope,
                                        bool isJudgeable,
                                        string dispstr,
                                        string dispstrSelected,
                                        int deciamlDigit,
                                        string dispstrSerialPrint)
        {
            this.PrimaryObservationConditionItem = primaryObservationConditionItem;
            this.SecondaryObservationConditionItem = secondaryObservationConditionItem;
            this.Color = color;
            this.Id = id;
            this.Scope = listItemScope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DispstrSerialPrint = dispstrSerialPrint;
            this.DecimalDigit = deciamlDigit;
        }
    }
}
