/*
 * Payload struct carrying a single unsigned 64-bit player identifier.
 */
namespace ExtraSyringeCustomization.Packets;
public struct SelfDestruct
{
    public ulong playerID;
}
