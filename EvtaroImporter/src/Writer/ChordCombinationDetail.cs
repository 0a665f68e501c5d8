/*
 * Immutable record of one combination's top and bottom chord compression and tension values.
 */
namespace EvtaroImporter.Writer;

public sealed record ChordCombinationDetail(
    string CombinationName,
    double TopCompressionN,
    double TopTensionN,
    double BottomCompressionN,
    double BottomTensionN);
