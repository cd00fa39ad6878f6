/*
 * Writes a Theme to JSON as its integer value through the NamedValue conversion to int, and reads
 * it back through Theme's conversion from long.
 */
using System;
using Newtonsoft.Json;

namespace Alderex.Core.Settings
{
    public class ThemeConverter : JsonConverter
    {
        private static readonly Type SupportedType = typeof(Theme);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var theme = (Theme)value;
            writer.WriteValue((int)theme);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null)
            {
                return null;
            }

            // Integer tokens arrive as Int64, and a number matching no theme, such as 5, makes the
            // lookup throw.
            return (Theme)(long)reader.Value;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == SupportedType;
        }
    }
}
