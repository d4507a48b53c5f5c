/*
 * Tests registration, lookup ignoring case, duplicate rejection and removal, using an entry that
 * counts its own listener calls.
 */
using ExtraSyringeCustomization.Properties;
using ExtraSyringeCustomization.Registries;
using ExtraSyringeCustomization.Registries.SyringeRegistryHandler.Properties;
using System;
using System.Collections.Generic;
using Xunit;

namespace ExtraSyringeCustomization.Tests;

public class RegistryTests
{
    private class ListeningInfo : SyringePropertyInfo, IRegisterListener, IUnregisterListener
    {
        /// <summary>
        /// Counts of OnRegister and OnUnregister calls, compared at the end of each test.
        /// </summary>
        public int Registered, Unregistered;

        public ListeningInfo(string name) : base(name, typeof(SyringePropertyBase)) { }

        public void OnRegister() => Registered++;

        public void OnUnregister() => Unregistered++;
    }

    [Fact]
    public void PropertyTypesAreRegisteredLookedUpAndRemoved()
    {
        var info = new ListeningInfo("Adrenaline");
        Registry.Properties.Register(info);
        // The lowercase ID still finds the entry because IDs compare ignoring case.
        Assert.True(Registry.TryGetEntry("adrenaline", out var found));
        Assert.Same(info, found);
        Assert.True(Registry.Properties.UnRegister("Adrenaline"));
        Assert.False(Registry.TryGetEntry("Adrenaline", out _));
        Assert.Equal((1, 1), (info.Registered, info.Unregistered));
    }

    [Fact]
    public void DuplicateIdThrowsAndEveryRemovalTellsTheEntry()
    {
        var registry = new Registry<ListeningInfo>();
        ICollection<ListeningInfo> collection = registry;
        var entry = new ListeningInfo("A");
        collection.Add(entry);
        // "a" equals "A" ignoring case, so Register throws and the new entry is never notified.
        Assert.Throws<ArgumentException>(() => registry.Register(new ListeningInfo("a")));
        Assert.True(registry.UnRegister(entry));
        // The entry is already gone, so this removal returns false and calls no listener.
        Assert.False(registry.UnRegister("A"));
        registry.Register(entry);
        registry.Register(new ListeningInfo("B"));
        collection.Clear();
        Assert.Empty(registry);
        // The entry was registered twice (Add, Register) and removed twice (UnRegister, Clear),
        // giving 2 and 2; the calls on B are not checked.
        Assert.Equal((2, 2), (entry.Registered, entry.Unregistered));
    }
}
