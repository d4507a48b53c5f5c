using BepInEx;
using BepInEx.Unity.IL2CPP;

namespace ExtraSyringeCustomization;

/// <summary>
/// The class that the loader loads, known to it by the GUID on its attribute.
/// </summary>
[BepInPlugin(PLUGIN_CONSTANTS.PLUGIN_GUID, PLUGIN_CONSTANTS.PLUGIN_NAME, PLUGIN_CONSTANTS.PLUGIN_VERSION)]
public class Plugin : BasePlugin
{
    public override void Load()
    {
        Log.LogInfo($"{PLUGIN_CONSTANTS.PLUGIN_NAME} {PLUGIN_CONSTANTS.PLUGIN_VERSION} loaded");
    }
}
