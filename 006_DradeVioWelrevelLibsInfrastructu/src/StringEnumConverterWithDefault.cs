/*
 * Reads enum values by name through Newtonsoft's StringEnumConverter and returns a fixed fallback
 * when reading fails. Writing behaves exactly as in the base class.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 列挙値を名前で読み書きし、知らない名前は既定値として読むコンバータ
    /// </summary>
    public class StringEnumConverterWithDefault : StringEnumConverter
    {
        /// <summary>
        /// This value is returned as given, with no check that it belongs to objectType.
        /// </summary>
        private readonly object _defaultValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defaultValue">読めない値の代わりに返す列挙値</param>
        public StringEnumConverterWithDefault(object defaultValue)
        {
            _defaultValue = defaultValue;
        }

        /// <summary>
        /// Jsonデシリアライザ
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (JsonSerializationException)
            {
                return _defaultValue;
            }
        }
    }
}
