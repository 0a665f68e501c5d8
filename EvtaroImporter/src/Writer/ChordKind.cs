/*
 * Two chord positions: top or bottom.
 */
namespace EvtaroImporter.Writer;

public enum ChordKind { Top, Bottom }
