/*
 * Tests reading and writing SyringePropertyList as JSON, where each object key names a registered
 * property type and its value is read into that type. Keys follow the serializer's naming policy,
 * and unknown names or malformed input are expected to raise JsonException. The static constructor
 * registers HealOverTime in the shared static registry before the first test in this class runs.
 */
using ExtraSyringeCustomization.Properties;
using ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;
using System.Text.Json;
using Xunit;

// The property registry is static: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExtraSyringeCustomization.Tests;

public class SyringePropertyListConverterTests
{
    public class HealOverTime : SyringePropertyBase
    {
        public float Amount { get; set; }
        public int Seconds { get; set; }
    }

    /// <summary>
    /// Snake case turns HealOverTime into heal_over_time and Amount into amount, as the expected
    /// JSON below shows.
    /// </summary>
    private static readonly JsonSerializerOptions SnakeCase = new() { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };

    static SyringePropertyListConverterTests() =>
        Registry.Properties.Register(new SyringePropertyInfo("HealOverTime", typeof(HealOverTime)));

    private static SyringePropertyList Read(string json, JsonSerializerOptions? options = null) =>
        JsonSerializer.Deserialize<SyringePropertyList>(json, options)!;

    [Fact]
    public void ReadsRegisteredTypeWithItsFields()
    {
        // The key must match the registered name, and the object's fields fill the matching
        // properties; Enabled keeps its default true because the JSON leaves it out.
        var entry = Assert.Single(Read("""{"HealOverTime": {"Amount": 20, "Seconds": 5}}""").GetEntries());
        Assert.Equal("HealOverTime", entry.Key);
        var heal = Assert.IsType<HealOverTime>(entry.Value);
        Assert.Equal((20f, 5, true), (heal.Amount, heal.Seconds, heal.Enabled));
    }

    [Fact]
    public void WritesUnderNamingPolicyAndReadsBack()
    {
        var list = new SyringePropertyList();
        list.AddProperty(new HealOverTime { Amount = 20, Seconds = 5 });
        var json = JsonSerializer.Serialize(list, SnakeCase);
        // The test expects the type name key to go through the naming policy as well, and Enabled
        // to be written after the subclass's own properties.
        Assert.Equal("""{"heal_over_time":{"amount":20,"seconds":5,"enabled":true}}""", json);
        var heal = Assert.IsType<HealOverTime>(Assert.Single(Read(json, SnakeCase).GetEntries()).Value);
        Assert.Equal((20f, 5), (heal.Amount, heal.Seconds));
    }

    [Fact]
    public void NullGivesEmptyListAndNullValueGivesDisabledProperty()
    {
        // JSON null is expected to read as an empty list rather than null, while a null list still
        // serializes as null.
        Assert.Empty(Read("null").GetEntries());
        Assert.Equal("null", JsonSerializer.Serialize<SyringePropertyList?>(null));
        // A property given as null is expected to come back as a HealOverTime with Enabled set to
        // false.
        var entry = Assert.Single(Read("""{"HealOverTime": null}""").GetEntries());
        Assert.False(Assert.IsType<HealOverTime>(entry.Value).Enabled);
    }

    /// <summary>
    /// Each input is expected to throw JsonException: a name with no registered type, an array
    /// instead of an object, and an outer object whose closing brace is missing.
    /// </summary>
    [Theory]
    [InlineData("""{"Unknown": {}}""")]
    [InlineData("[]")]
    [InlineData("""{"HealOverTime": {}""")]
    public void UnknownNameNonObjectAndEarlyEndThrow(string json) =>
        Assert.Throws<JsonException>(() => Read(json));
}
