using System;

namespace ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;

/// <summary>
/// Pairs the name a syringe property is known by in JSON with the type that it is read into.
/// </summary>
public class SyringePropertyInfo : IRegisterable
{
    private readonly string name;

    public SyringePropertyInfo(string name, Type propertyType)
    {
        this.name = name;
        PropertyType = propertyType;
    }

    public Type PropertyType { get; }

    public string GetID() => name;
}
