using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Reads and writes a property typed as <see cref="IPropertyDTO"/> through the serializer's
    /// own type-name handling and binder, so the concrete property DTO comes back.
    /// </summary>
    public class PropertiesJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IPropertyDTO).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            return serializer.Deserialize(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
