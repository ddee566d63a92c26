/*
 * Holds one colour-calculation parameter for Json.NET: which parameter it is, a double value and
 * an integer value, each a plain get/set property mapped to a JSON key of the same name.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Classe du paramètre de coefficient
    /// </summary>
    [JsonObject("CalcColorParameter")]
    public class CalcColorParameterDTO_V1 : ICalcColorParameterDTO, IWelrevelSerializable
    {
        private CalcColorParameterEnum _calcColorParameterEnum;
        private double _value;
        private int _intValue;

        /// <inheritdoc />
        public CalcColorParameterDTO_V1()
            : this(CalcColorParameterEnum.L, 1, 0)
        {
        }

        /// <inheritdoc />
        public CalcColorParameterDTO_V1(CalcColorParameterEnum calcColorParameterEnum, double value, int intValue)
        {
            // The parameterless constructor passes L, 1 and 0 here, so a deserialized object whose
            // JSON lacks one of the keys keeps that default.
            Version = 1;
            CalcColorParameterEnum = calcColorParameterEnum;
            Value = value;
            IntValue = intValue;
        }

        /// <summary>
        /// CalcColorParameterEnum
        /// </summary>
        [JsonProperty("CalcColorParameterEnum")]
        public CalcColorParameterEnum CalcColorParameterEnum
        {
            get { return _calcColorParameterEnum; }
            set { _calcColorParameterEnum = value; }
        }

        /// <summary>
        /// Value
        /// </summary>
        [JsonProperty("Value")]
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// IntValue
        /// </summary>
        [JsonProperty("IntValue")]
        public int IntValue
        {
            get { return _intValue; }
            set { _intValue = value; }
        }

        /// <summary>
        /// Not part of the JSON; set to 1 in the constructor that every instance passes through.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
