/*
 * Newtonsoft.Json converters map MAUI Color, TextType and TextAlignment values to and from plain
 * strings in JSON downloaded from Firebase. The serializer picks each converter through CanConvert
 * by comparing exact types. On reading, text that is not recognised falls back to a default value
 * instead of failing. On writing, each converter emits the same strings its reader accepts, so
 * known values survive a round trip.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;

namespace GartaTra.QuasaNex.Converters
{
    public class FirebaseRemoteConfigConverts
    {
        // Esta clase se usa para convertir el json a object descarga de firebase
        public class ColorConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // This is an exact type comparison, so only Color itself is handled.
                return objectType == typeof(Microsoft.Maui.Graphics.Color);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
            {
                // reader.Value = "#FFFFFF"
                if (reader.Value != null)
                {
                    // The cast needs a string token; a numeric token would throw
                    // InvalidCastException. A six-digit value such as "#FFFFFF" is parsed as RGB.
                    return Microsoft.Maui.Graphics.Color.FromArgb((string)reader.Value);
                }
                // A missing value gives opaque black instead of null.
                return Color.FromArgb("#000000");
            }

            public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    // A null Color is written as a JSON null.
                    serializer.Serialize(writer, null);
                    return;
                }

                // ToHex produces a hex string that FromArgb can parse back on read.
                writer.WriteValue(((Color)value).ToHex());
            }
        }

        // Esta clase se usa para convertir el json a object descarga de firebase
        public class TextTypeConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // Both TextType and TextType? are accepted, so nullable properties can receive the
                // null returned below.
                return objectType == typeof(Microsoft.Maui.TextType) || objectType == typeof(TextType?);
            }

            public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;

                // This consumes the current token as a string.
                var tipoTexto = serializer.Deserialize<string>(reader);

               // Matching is case-sensitive: "html" does not match "Html" and gives Text, as does
               // any unknown string.
               return tipoTexto switch
                {
                    "Html" => TextType.Html,
                    "Text" => TextType.Text,
                    _ => TextType.Text
                };
            }

            public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    serializer.Serialize(writer, null);
                    return;
                }

                var tipoTexto = (TextType)value;

                switch(tipoTexto)
                {
                    case TextType.Html:
                        serializer.Serialize(writer, "Html");
                        break;
                    case TextType.Text:
                        serializer.Serialize(writer, "Text");
                        break;
                    // Any value outside the two named members, such as a cast integer, is written
                    // as "Text", which also reads back as Text.
                    default:
                        serializer.Serialize(writer, "Text");
                        break;
                }
            }
        }

        // Esta clase se usa para convertir el json a object descarga de firebase
        public class TextAlignmentConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // Both TextAlignment and TextAlignment? are accepted, so nullable properties can
                // receive the null returned below.
                return objectType == typeof(Microsoft.Maui.TextAlignment) || objectType == typeof(TextAlignment?);
            }

            public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;

                var tipoTexto = serializer.Deserialize<string>(reader);

                // Matching is case-sensitive: "center" does not match "Center" and gives Start,
                // the same fallback used for any unknown string.
                return tipoTexto switch
                {
                    "Center" => TextAlignment.Center,
                    "Start" => TextAlignment.Start,
                    "End" => TextAlignment.End,
                    _ => TextAlignment.Start
                };
            }

            public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    serializer.Serialize(writer, null);
                    return;
                }

                switch ((TextAlignment)value)
                {
                    case TextAlignment.Center:
                        serializer.Serialize(writer, "Center");
                        break;
                    case TextAlignment.End:
                        serializer.Serialize(writer, "End");
                        break;
                    case TextAlignment.Start:
                        serializer.Serialize(writer, "Start");
                        break;
                    // Any other member is written as "Start", which is the reader's fallback
                    // value.
                    default:
                        serializer.Serialize(writer, "Start");
                        break;
                }
            }
        }
    }
}
