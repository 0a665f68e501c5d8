/*
 * Immutable record pairing a loadcase's applied and reaction force components with its balanced
 * and self-weight flags.
 */
namespace EvtaroImporter.Verification;

public sealed record EquilibriumRow(
    string LoadcaseName,
    double AppliedFx,
    double AppliedFy,
    double AppliedFz,
    double ReactionFx,
    double ReactionFy,
    double ReactionFz,
    bool Balanced,
    bool FlaggedAsSelfWeightLoadcase);
