namespace ExtraSyringeCustomization.Properties;

/// <summary>
/// Base of every syringe property; a property stays in effect unless switched off.
/// </summary>
public abstract class SyringePropertyBase
{
    public bool Enabled { get; set; } = true;
}
