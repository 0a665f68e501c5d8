/*
 * Immutable record pairing a severity with the text of one status message.
 */
namespace EvtaroImporter.App.ViewModels;

using System.Runtime.CompilerServices;

public sealed record StatusLine(StatusSeverity Severity, string Text);
