using EvtaroImporter.Model;

namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>
/// A RISA shape name is its AISC name ("W14X22", "L4X4X1/2", "2L4X3X1/2LLBB"), taken unchanged as the
/// catalog long name; its letters, after a leading "2" for a compound, give the group.
/// </summary>
internal static class SectionNameTranslator
{
    public static (string Name, SectionGroup Group)? Translate(string risaSectionName)
    {
        bool compound = risaSectionName.StartsWith('2');
        string shape = compound ? risaSectionName[1..] : risaSectionName;
        int letters = 0;
        while (letters < shape.Length && char.IsAsciiLetterUpper(shape[letters]))
            letters++;
        // The letters must be followed by the dimensions.
        if (letters == 0 || letters == shape.Length || !char.IsAsciiDigit(shape[letters]))
            return null;

        SectionGroup? group = (compound, shape[..letters]) switch
        {
            (false, "W" or "M") => SectionGroup.WAndM,
            (false, "HP") => SectionGroup.HpShape,
            (false, "S") => SectionGroup.SShape,
            (false, "WT" or "MT" or "ST") => SectionGroup.Tee,
            (false, "C") => SectionGroup.Channel,
            (false, "MC") => SectionGroup.MiscChannel,
            (false, "L") => SectionGroup.Angle,
            // HSS6.625X.280 is round, HSS6X6X1/4 square, HSS6X4X1/4 rectangular.
            (false, "HSS") => shape.Split('X') switch
            {
                [_, _] => SectionGroup.RoundHss,
                [var d1, var d2, _] => d1 == "HSS" + d2 ? SectionGroup.SquareHss : SectionGroup.RectangularHss,
                _ => null,
            },
            (false, "PIPE") => SectionGroup.Pipe,
            (false, "BAR") => SectionGroup.Bar,
            (false, "FLAT") => SectionGroup.Flat,
            (false, "ROD") => SectionGroup.Rod,
            (true, "L") when shape.EndsWith("LLBB", StringComparison.Ordinal) => SectionGroup.DoubleAngleLongLegBackToBack,
            (true, "L") when shape.EndsWith("SLBB", StringComparison.Ordinal) => SectionGroup.DoubleAngleShortLegBackToBack,
            (true, "L") => SectionGroup.DoubleAngleEqualLegs,
            (true, "C") => SectionGroup.CompoundChannelBackToBack,
            _ => null,
        };
        return group is { } found ? (risaSectionName, found) : null;
    }
}
