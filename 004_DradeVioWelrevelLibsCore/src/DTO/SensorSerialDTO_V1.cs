/*
 * Represents one property that carries a sensor serial number as text, tagged with a property code
 * and a scope, and serialized as a JSON object with the keys ID, Scope and Value. Version is set
 * to 1 by the constructor and is not serialized.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("SensorSerial")]
    public class SensorSerialDTO_V1 : IPropertyDTO, ISensorSerialDTO
    {
        #region Ver.1
        /// <summary>
        /// Both enum properties use StringEnumConverterWithDefault; Json.NET passes the extra
        /// attribute argument, PropertyCode.Null here and PropertyScope.Component for Scope, to
        /// that converter's constructor.
        /// </summary>
        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID
        {
            get => _id;
            set => _id = value;
        }
        private PropertyCode _id;


        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }
        private PropertyScope _scope;


        [JsonProperty("Value")]
        public string Value
        {
            get => _value;
            set => _value = value;
        }
        private string _value;
        #endregion

        #region Ver.共通
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 基本Ver.1.xx

        /// </summary>
        public SensorSerialDTO_V1(PropertyCode iD, PropertyScope scope, string value)
        {
            //-----------------------
            // 単体プロパティを引数に格納
            //-----------------------
            ID = iD;
            // The parameter names iD, scope and value match the JSON keys ID, Scope and Value
            // ignoring case, so Json.NET can build the object through this constructor.
            Scope = scope;
            Value = value;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 1;
        }

        #endregion
    }

}
