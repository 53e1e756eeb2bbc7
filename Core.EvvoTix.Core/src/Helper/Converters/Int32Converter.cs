using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Core.EvvoTix.Core.Helper.Converters
{
    /// <summary>
    /// Reads an int written either as a JSON number or as a string holding one; writes a number.
    /// </summary>
    public class Int32Converter : JsonConverter<int>
    {
        public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String
                && int.TryParse(reader.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
                return number;

            return reader.GetInt32();
        }

        public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options)
        {
            writer.WriteNumberValue(value);
        }
    }
}
