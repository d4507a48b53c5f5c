/*
 * Keeps entries in a dictionary keyed by each entry's GetID, with IDs compared ignoring case.
 * Register adds an entry and then notifies it if it listens; UnRegister removes an entry and then
 * notifies it. The ICollection members forward to these methods, so Add, Remove and Clear through
 * the collection interface also check duplicates and notify. Enumerating or copying yields the
 * dictionary's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ExtraSyringeCustomization.Registries;

/// <summary>
/// Keeps entries by GetID, with IDs compared ignoring case; listening entries are told when they
/// are registered and each time they are removed.
/// </summary>
public class Registry<T> : IRegistry<T> where T : IRegisterable
{
    /// <summary>
    /// With OrdinalIgnoreCase, "Adrenaline" and "adrenaline" are one key, for both lookups and
    /// duplicate checks.
    /// </summary>
    private readonly Dictionary<string, T> entries = new(StringComparer.OrdinalIgnoreCase);

    public int Count => entries.Count;

    bool ICollection<T>.IsReadOnly => false;

    bool ICollection.IsSynchronized => false;

    object ICollection.SyncRoot => this;

    public bool ContainsEntry(string id) => entries.ContainsKey(id);

    public bool ContainsEntry(IRegisterable entry) => ContainsEntry(entry.GetID());

    public bool ContainsEntry(T entry) => ContainsEntry(entry.GetID());

    public IEnumerable<T> GetEntries() => entries.Values;

    IEnumerable<IRegisterable> IRegistry.GetEntries() => GetEntries().Cast<IRegisterable>();

    public void Register(T entry)
    {
        // Dictionary.Add throws ArgumentException on an ID already present, before the listener
        // line runs, so a rejected entry never gets OnRegister.
        entries.Add(entry.GetID(), entry);
        (entry as IRegisterListener)?.OnRegister();
    }

    void IRegistry.Register(IRegisterable entry) => Register((T)entry);

    public bool TryGetEntry(string id, [MaybeNullWhen(false)] out T entry) => entries.TryGetValue(id, out entry);

    public bool UnRegister(string id)
    {
        // Removing first means OnUnregister is called only for an entry that was actually present;
        // a missing ID returns false with no call.
        if (!entries.Remove(id, out var entry)) return false;
        (entry as IUnregisterListener)?.OnUnregister();
        return true;
    }

    /// <summary>
    /// Removal goes by ID, so whichever stored entry has an equal ID, ignoring case, is removed and
    /// notified, even if it is a different object.
    /// </summary>
    public bool UnRegister(IRegisterable entry) => UnRegister(entry.GetID());

    public bool UnRegister(T entry) => UnRegister(entry.GetID());

    public void UnRegisterAll()
    {
        // ToList takes a snapshot of the keys because each UnRegister changes the dictionary, and
        // changing it while enumerating Keys would throw.
        foreach (var id in entries.Keys.ToList()) UnRegister(id);
    }

    /// <summary>
    /// Add on the collection interface is full registration, so it throws on a duplicate and calls
    /// OnRegister.
    /// </summary>
    void ICollection<T>.Add(T item) => Register(item);

    void ICollection<T>.Clear() => UnRegisterAll();

    bool ICollection<T>.Contains(T item) => ContainsEntry(item);

    bool ICollection<T>.Remove(T item) => UnRegister(item);

    void ICollection<T>.CopyTo(T[] array, int arrayIndex) => entries.Values.CopyTo(array, arrayIndex);

    void ICollection.CopyTo(Array array, int index) => ((ICollection)entries.Values).CopyTo(array, index);

    public IEnumerator<T> GetEnumerator() => entries.Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
