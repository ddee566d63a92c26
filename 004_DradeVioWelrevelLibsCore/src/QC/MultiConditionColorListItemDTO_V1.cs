/*
 * Holds one colour-list entry pairing a primary and a secondary observation condition item with a
 * colour value, an id, a scope, a judgeable flag, two display strings and a decimal digit count,
 * in a shape Newtonsoft.Json can write and read. Every member is a plain property over a private
 * field, so values pass through unchanged, and the constructor only copies its arguments into
 * those properties. Version is fixed at 1 and left out of the JSON, so a reader knows the version
 * only from the class it chose, not from the data.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// The V2 class carries the same container id, so both versions describe the same kind of JSON
    /// object.
    /// </summary>
    [JsonObject("MultiConditionColorListItem")]
    public class MultiConditionColorListItemDTO_V1 : IMultiConditionColorListItemDTO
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
        /// The converter is constructed with EachBank as its argument; the V1 colour, physical,
        /// property and spectral items all pass the same value, while the V2 physical and property
        /// items pass Data.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        [JsonProperty("Scope")]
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

        private int _decimalDigit;
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        private readonly int m_Version = 1;
        [JsonIgnore]
        public int Version => m_Version;

        public MultiConditionColorListItemDTO_V1(IObservationConditionItemDTO primaryObservationConditionItem, IObservationConditionItemDTO secondaryObservationConditionItem, int color, int id, ListItemScope listItemScope, bool isJudgeable, string dispstr, string dispstrSelected, int deciamlDigit)
        {
            this.PrimaryObservationConditionItem = primaryObservationConditionItem;
            this.SecondaryObservationConditionItem = secondaryObservationConditionItem;
            this.Color = color;
            this.Id = id;
            this.Scope = listItemScope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DecimalDigit = deciamlDigit;
        }
    }
}
