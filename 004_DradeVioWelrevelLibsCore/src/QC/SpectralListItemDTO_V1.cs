/*
 * Holds a spectral list entry for JSON through Newtonsoft.Json: an id, a judgeable flag, a scope,
 * a type from SpectralListItem.Type_t, a wavelength object and a decimal digit count. Unlike the
 * colour, physical and property items, it has a parameterless constructor that fills in defaults
 * through the full constructor. Version is fixed at 1 and excluded from the JSON.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC {
    [JsonObject("SpectralListItem")]
    public class SpectralListItemDTO_V1 : ISpectralListItemDTO {
        private int _id;
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        private bool _isJudgeable;
        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable { get => _isJudgeable; set => _isJudgeable = value; }

        private ListItemScope _scope;
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        [JsonProperty("Scope")]
        public ListItemScope Scope { get => _scope; set => _scope = value; }

        private SpectralListItem.Type_t _type;
        /// <summary>
        /// The Type converter is constructed with Spectral, matching the value the parameterless
        /// constructor assigns.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), SpectralListItem.Type_t.Spectral)]
        [JsonProperty("Type")]
        public SpectralListItem.Type_t Type { get => _type; set => _type = value; }

        private IWavelengthDTO _wavelength;
        [JsonProperty("Wavelength")]
        public IWavelengthDTO Wavelength { get => _wavelength; set => _wavelength = value; }

        private int _decimalDigit;
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        private readonly int m_Version = 1;
        [JsonIgnore]
        public int Version => m_Version;

        /// <summary>
        /// The defaults are id 0, not judgeable, EachBank scope, Spectral type, a null wavelength
        /// and 2 decimal digits; Wavelength stays null until set.
        /// </summary>
        public SpectralListItemDTO_V1() : this(0, false, ListItemScope.EachBank, SpectralListItem.Type_t.Spectral, null, 2) { }

        public SpectralListItemDTO_V1(int id, bool isJudgeable, ListItemScope scope, SpectralListItem.Type_t type, IWavelengthDTO wavelength, int decimalDigit) {
            Id = id;
            IsJudgeable = isJudgeable;
            Scope = scope;
            Type = type;
            Wavelength = wavelength;
            DecimalDigit = decimalDigit;
        }
    }
}
