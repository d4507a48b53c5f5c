/*
 * Converts a SyringePropertyList to and from a JSON object with one key per property ID, whose
 * value is that property serialized under its own type. Read looks up each key in Registry and
 * deserializes the value as the registered PropertyType. Write emits each entry under the options'
 * naming policy, so Read can map the key back. Both treat a JSON null as a null value.
 */
using ExtraSyringeCustomization.Properties;
using ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ExtraSyringeCustomization.Converters;

public class SyringePropertyListConverter : JsonConverter<SyringePropertyList>
{
    // Without this the serializer never hands a JSON null to Read (nor to Write).
    public override bool HandleNull => true;

    public override SyringePropertyList Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        SyringePropertyList list = new();
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            // A JSON null yields an empty list rather than null.
            if (JsonTokenType.Null == reader.TokenType) return list;
            throw new JsonException($"Unexpected token '{reader.TokenType}' (expected {JsonTokenType.StartObject})");
        }

        // The loop exits only at the closing EndObject, so input that ends first falls through to
        // the throw below.
        while (reader.Read())
        {
            if (reader.TokenType == JsonTokenType.EndObject) return list;
            if (reader.TokenType != JsonTokenType.PropertyName)
            {
                throw new JsonException($"Unexpected token '{reader.TokenType}' (expected {JsonTokenType.PropertyName})");
            }

            var propertyName = reader.GetString();
            // A key written under the options' naming policy is matched back to its registered name.
            propertyName = Registry.Properties.FirstOrDefault(e => options.PropertyNamingPolicy?.ConvertName(e.GetID()) is string name && name == propertyName)?.GetID() ?? propertyName;
            // A key that matches no converted ID is looked up as written, and an unknown key
            // aborts the whole read.
            if(propertyName == null || !Registry.TryGetEntry(propertyName, out SyringePropertyInfo info))
            {
                throw new JsonException($"Failed to resolve custom syringe property with name '{propertyName}'");
            }
            // Deserialize consumes the whole value, so the next Read lands on the following key or
            // EndObject.
            var property = (SyringePropertyBase?)JsonSerializer.Deserialize(ref reader, info.PropertyType, options);
            // A value such as "key": null becomes a fresh, disabled instance of the registered
            // type, so the key is still kept.
            if (property == null)
            {
                property = (SyringePropertyBase)Activator.CreateInstance(info.PropertyType);
                property.Enabled = false;
            }
            list.AddProperty(property);
        }
        throw new JsonException("Unexpected end of input.");
    }

    public override void Write(Utf8JsonWriter writer, SyringePropertyList value, JsonSerializerOptions options)
    {
        // HandleNull hands a null list to Write too; it stays a JSON null.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        foreach (var entry in value.GetEntries())
        {
            // With no naming policy the stored key is written unchanged.
            var key = options.PropertyNamingPolicy?.ConvertName(entry.Key) ?? entry.Key;
            writer.WritePropertyName(key);
            // Serializing by runtime type writes the members of the concrete property class, not
            // only those of SyringePropertyBase.
            JsonSerializer.Serialize(writer, entry.Value, entry.Value.GetType(), options);
        }
        writer.WriteEndObject();
    }
}
