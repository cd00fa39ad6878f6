/*
 * Stores DoubleClickAction values in JSON as their integer value and reads them back the same way.
 */
using Newtonsoft.Json;

namespace Alderex.Core.Settings
{
    public class DoubleClickActionConverter : JsonConverter
    {
        private static readonly System.Type SupportedType = typeof(DoubleClickAction);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var action = (DoubleClickAction)value;
            writer.WriteValue((int)action);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null)
            {
                return null;
            }

            // Json.NET reports integer tokens as boxed Int64, so the value is unboxed as long
            // before the enum cast. A JSON null reads as null.
            return (DoubleClickAction)(long)reader.Value;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == SupportedType;
        }
    }
}
