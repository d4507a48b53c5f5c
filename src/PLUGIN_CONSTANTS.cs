/*
 * Fixed identity strings for the plugin: display name, version and unique ID.
 */
namespace ExtraSyringeCustomization;

internal static class PLUGIN_CONSTANTS
{
    public const string PLUGIN_NAME = "ExtraSyringeCustomization";
    public const string PLUGIN_VERSION = "0.1.0";
    public const string PLUGIN_GUID = "dev.fendavex.gtfo.ExtraSyringeCustomization";
}
