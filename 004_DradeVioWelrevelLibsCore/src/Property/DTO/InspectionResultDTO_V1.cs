/*
 * Holds the inspection-result property as an ID, a scope and an InspectionInstrumentStatusEnum
 * value, shaped for Newtonsoft.Json. The parameterless constructor chains to the three-argument
 * one with InspectionResult, Data and None. Newtonsoft uses that parameterless constructor when
 * deserializing and then assigns only the members found in the JSON, so any field the JSON omits
 * keeps those starting values. Version is a constant 1 with no backing field, and it is left out
 * of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  InspectionResult
    /// </summary>
    [JsonObject("InspectionResult")]
    public class InspectionResultDTO_V1 : IInspectionResultDTO
    {
        /// <summary>
        /// Backing field for ID; the property reads and writes it directly, with no checks.
        /// </summary>
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// The status reading itself; it starts as None, the same member handed to the Value
        /// converter as its argument.
        /// </summary>
        private InspectionInstrumentStatusEnum value;

        /// <summary>
        /// InspectionResult
        /// </summary>
        public InspectionResultDTO_V1() : this(PropertyCode.InspectionResult, PropertyScope.Data, InspectionInstrumentStatusEnum.None)
        {
        }

        /// <summary>
        /// InspectionResult
        /// </summary>
        public InspectionResultDTO_V1(PropertyCode iD, PropertyScope scope, InspectionInstrumentStatusEnum value)
        {
            // The constructor assigns through the public properties, whose setters only store the
            // value.
            ID = iD;
            Scope = scope;
            Value = value;
        }

        /// <summary>
        /// ID
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty(nameof(ID))]
        public PropertyCode ID
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Scope
        /// </summary>
        [JsonProperty(nameof(Scope))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            // The constructor default for Scope here is Data, while the converter attribute on
            // this property takes Component as its argument.
            get => scope;
            set => scope = value;
        }

        /// <summary>
        /// Value
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), InspectionInstrumentStatusEnum.None)]
        [JsonProperty(nameof(Value))]
        public InspectionInstrumentStatusEnum Value
        {
            get => value;
            set => this.value = value;
        }

        /// <summary>
        /// Versiyon
        /// </summary>
        [JsonIgnore]
        public int Version => 1;
    }
}
