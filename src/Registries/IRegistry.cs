using System.Collections;
using System.Collections.Generic;

namespace ExtraSyringeCustomization.Registries;

/// <summary>
/// Untyped view of a registry where entries are identified by the string from GetID, so lookup and
/// removal work by ID alone.
/// </summary>
public interface IRegistry : ICollection
{
    /// <summary>
    /// Tests if there exists a registered item with the provided identifier
    /// </summary>
    /// <param name="id">The ID of the item to look for</param>
    /// <returns>true if the registry contains an item corresponding to the provided ID</returns>
    bool ContainsEntry(string id);

    /// <summary>
    /// Tests if there exists a registered item matching the ID provided by <see cref="IRegisterable.GetID"/>
    /// </summary>
    /// <param name="entry">The item to test for</param>
    /// <returns>true if the registry contains a matching item according to GetID</returns>
    bool ContainsEntry(IRegisterable entry);

    /// <summary>
    /// Gets an enumerator that describes the items stored within this registry.
    /// </summary>
    /// <returns>An enumerator for the underlying registry</returns>
    IEnumerable<IRegisterable> GetEntries();

    /// <summary>
    /// Registers an item for consumption by external systems (e.g. Serializers).
    /// </summary>
    /// <param name="entry">The item to register</param>
    void Register(IRegisterable entry);

    /// <summary>
    /// Removes an item from the registry based on its ID provided by <see cref="IRegisterable.GetID"/>
    /// </summary>
    /// <param name="entry">The item to unregister</param>
    /// <returns>true if the item was unregistered successfully</returns>
    bool UnRegister(IRegisterable entry);

    /// <summary>
    /// Removes an item from the registry
    /// </summary>
    /// <param name="id">The ID of the item to unregister</param>
    /// <returns>true if a matching id was found and an item with this id was successfully removed from the registry</returns>
    bool UnRegister(string id);

    /// <summary>
    /// Removes all items from the registry
    /// </summary>
    void UnRegisterAll();
}

/// <summary>
/// Typed registry; the overloads taking T shadow the untyped ones so callers holding a T avoid the
/// IRegisterable path.
/// </summary>
public interface IRegistry<T> : IRegistry, ICollection<T> where T : IRegisterable 
{
    /// <summary>
    /// Targeted overload of <see cref="IRegistry.ContainsEntry(IRegisterable)"/>. This may be faster for registries that
    /// do contain the ID as a string somewhere else and dynamically create an entry matching this id, e.g. for
    /// this purpose.
    /// </summary>
    /// <param name="entry">The item to test for</param>
    /// <returns>true if the registry contains a matching item according to GetID</returns>
    bool ContainsEntry(T entry);

    /// <summary>
    /// Targeted overload of <see cref="IRegistry.UnRegister(IRegisterable)"/>. This may be faster for registries that
    /// do contain the ID as a string somewhere else and dynamically create an entry matching this id, e.g. for
    /// this purpose.
    /// </summary>
    /// <param name="entry">The item to unregister</param>
    /// <returns>true if the item was unregistered successfully</returns>
    bool UnRegister(T entry);

    /// <inheritdoc cref="IRegistry.GetEntries"/>
    new IEnumerable<T> GetEntries();

    /// <inheritdoc cref="IRegistry.Register(IRegisterable)"/>
    new void Register(T entry);
}

/// <summary>
/// Anything stored in a registry; its ID is the key used for lookups and duplicates.
/// </summary>
public interface IRegisterable
{
    /// <summary>
    /// Gets the identifier of this object.
    /// </summary>
    /// <returns>the object's identifier</returns>
    string GetID();
}
/// <summary>
/// Implemented by entries that need a callback when they are registered.
/// </summary>
public interface IRegisterListener
{
    void OnRegister();
}
/// <summary>
/// Implemented by entries that need a callback when they are removed from a registry.
/// </summary>
public interface IUnregisterListener
{
    void OnUnregister();
}
