/*
 * Checks that the plugin class can be found by the GUID on its attribute and that its Load runs
 * without throwing.
 */
using BepInEx;
using BepInEx.Unity.IL2CPP;
using ExtraSyringeCustomization.Properties;
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ExtraSyringeCustomization.Tests;

public class PluginTests
{
    [Fact]
    public void LoaderFindsPluginByGuidAndLoadsIt()
    {
        // Single throws unless exactly one type in the assembly carries that GUID.
        var pluginType = typeof(SyringePropertyList).Assembly.GetTypes()
            .Single(type => type.GetCustomAttribute<BepInPlugin>()?.GUID == "dev.fendavex.gtfo.ExtraSyringeCustomization");
        ((BasePlugin)Activator.CreateInstance(pluginType)!).Load();
    }
}
