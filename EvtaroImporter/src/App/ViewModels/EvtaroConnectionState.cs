/*
 * Immutable record pairing a connection flag with an optional description.
 */
namespace EvtaroImporter.App.ViewModels;

using System.ComponentModel;
using System.Runtime.CompilerServices;

public sealed record EvtaroConnectionState(bool IsConnected, string? Description)
{
    /// <summary>
    /// One shared disconnected instance, with no description.
    /// </summary>
    public static EvtaroConnectionState Disconnected { get; } = new(false, null);
}
