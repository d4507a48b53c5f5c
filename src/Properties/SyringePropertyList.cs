using ExtraSyringeCustomization.Converters;
using ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace ExtraSyringeCustomization.Properties;

/// <summary>
/// The properties of a syringe, each under the name that its type is registered with.
/// </summary>
[JsonConverter(typeof(SyringePropertyListConverter))]
public class SyringePropertyList
{
    private readonly List<SyringePropertyBase> properties = new();

    public void AddProperty(SyringePropertyBase property) => properties.Add(property);

    public IEnumerable<KeyValuePair<string, SyringePropertyBase>> GetEntries() =>
        properties.Select(property => new KeyValuePair<string, SyringePropertyBase>(
            Registry.Properties.First(info => info.PropertyType == property.GetType()).GetID(), property));
}
