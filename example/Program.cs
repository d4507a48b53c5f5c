using BepInEx;
using BepInEx.Unity.IL2CPP;
using ExtraSyringeCustomization.Properties;
using ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;
using System.Reflection;
using System.Text.Json;

// The loader's part: create the class that carries BepInPlugin and load it.
var pluginType = typeof(SyringePropertyList).Assembly.GetTypes().Single(type => type.GetCustomAttribute<BepInPlugin>() != null);
((BasePlugin)Activator.CreateInstance(pluginType)!).Load();

// Another mod's part: register a property type, read the list and write it back.
Registry.Properties.Register(new SyringePropertyInfo("HealOverTime", typeof(HealOverTime)));
try
{
    var list = JsonSerializer.Deserialize<SyringePropertyList>(File.ReadAllText(args[0]));
    Console.WriteLine(JsonSerializer.Serialize(list, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase }));
    return 0;
}
catch (JsonException e)
{
    Console.WriteLine(e.Message);
    return 1;
}

/// <summary>
/// The example mod's own syringe property: health restored over some seconds.
/// </summary>
public class HealOverTime : SyringePropertyBase
{
    public float Amount { get; set; }
    public int Seconds { get; set; }
}
