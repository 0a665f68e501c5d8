/*
 * Two kinds of chord extremum: compression and tension.
 */
namespace EvtaroImporter.Writer;

public enum ChordExtremumKind { Compression, Tension }
