using System.Diagnostics.CodeAnalysis;

namespace ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;

/// <summary>
/// Holds the syringe property types that other mods register, each under its name.
/// </summary>
public static class Registry
{
    public static Registry<SyringePropertyInfo> Properties { get; } = new();

    public static bool TryGetEntry(string id, [MaybeNullWhen(false)] out SyringePropertyInfo info) =>
        Properties.TryGetEntry(id, out info);
}
