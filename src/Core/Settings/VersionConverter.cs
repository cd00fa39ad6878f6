/*
 * Serializes System.Version as its dotted string and parses it back only from exactly four
 * components.
 */
using System;
using Newtonsoft.Json;
using Alderex.Core.Extensions;

namespace Alderex.Core.Settings
{
    public class VersionConverter : JsonConverter
    {
        private static readonly Type SupportedType = typeof(Version);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var version = (Version)value;
            writer.WriteValue(version.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null)
            {
                return null;
            }

            var parts = ((string)reader.Value).Split('.');
            if (parts.Length != 4)
            {
                return new Version();
            }

            return new Version(
                parts[0].ParseAs<int>(),
                parts[1].ParseAs<int>(),
                parts[2].ParseAs<int>(),
                parts[3].ParseAs<int>());
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == SupportedType;
        }
    }
}
