// Stand-in for the mod loader (BepInEx 6 for IL2CPP), which no package feed here serves: only the
// types that the plugin and the example use.
using System;
using System.Reflection;

namespace BepInEx
{
    /// <summary>
    /// Marks the class that the loader loads, with the plugin's identity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }

        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }
    }
}

namespace BepInEx.Logging
{
    /// <summary>
    /// A named log that writes to the console.
    /// </summary>
    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName) => this.sourceName = sourceName;

        public void LogInfo(object data) => Console.WriteLine($"[Info: {sourceName}] {data}");
    }
}

namespace BepInEx.Unity.IL2CPP
{
    /// <summary>
    /// Base class of an IL2CPP plugin; the loader creates it and calls Load.
    /// </summary>
    public abstract class BasePlugin
    {
        protected BasePlugin() =>
            Log = new Logging.ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>()?.Name ?? GetType().Name);

        public Logging.ManualLogSource Log { get; }

        public abstract void Load();
    }
}
