using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;
using EVTARO.API.Remoting.Structure;

namespace EvtaroImporter.Writer.Mappings;

/// <summary>
/// Maps our vendor-neutral enums to EVTARO's concrete API enums. Consolidated in one file so adding
/// a new variant anywhere is a single, easy-to-see edit.
/// </summary>

internal static class SectionGroupMap
{
    /// <summary>
    /// Any SectionGroup value without a case here throws rather than falling back, so a new model
    /// variant needs a matching line.
    /// </summary>
    public static SectionGroup ToEvtaro(Model.SectionGroup g) => g switch
    {
        Model.SectionGroup.WAndM => SectionGroup.SG_W,
        Model.SectionGroup.HpShape => SectionGroup.SG_HP,
        Model.SectionGroup.SShape => SectionGroup.SG_S,
        Model.SectionGroup.Tee => SectionGroup.SG_WT,
        Model.SectionGroup.Channel => SectionGroup.SG_C,
        Model.SectionGroup.MiscChannel => SectionGroup.SG_MC,
        Model.SectionGroup.Angle => SectionGroup.SG_L,
        Model.SectionGroup.DoubleAngleEqualLegs => SectionGroup.SG_2L,
        Model.SectionGroup.DoubleAngleLongLegBackToBack => SectionGroup.SG_2LLBB,
        Model.SectionGroup.DoubleAngleShortLegBackToBack => SectionGroup.SG_2LSBB,
        Model.SectionGroup.CompoundChannelBackToBack => SectionGroup.SG_2CBB,
        Model.SectionGroup.SquareHss => SectionGroup.SG_HSSS,
        Model.SectionGroup.RectangularHss => SectionGroup.SG_HSSR,
        Model.SectionGroup.RoundHss => SectionGroup.SG_HSSC,
        Model.SectionGroup.Pipe => SectionGroup.SG_PIPE,
        Model.SectionGroup.Bar => SectionGroup.SG_BAR,
        Model.SectionGroup.Flat => SectionGroup.SG_FLT,
        Model.SectionGroup.Rod => SectionGroup.SG_ROD,
        _ => throw new ArgumentOutOfRangeException(nameof(g), g, "Unknown SectionGroup"),
    };
}

internal static class MaterialKindMap
{
    /// <summary>
    /// A new MaterialKind value throws until it gets its own case here.
    /// </summary>
    public static MaterialType ToEvtaro(Model.MaterialKind k) => k switch
    {
        Model.MaterialKind.Steel => MaterialType.Steel,
        Model.MaterialKind.Concrete => MaterialType.Concrete,
        Model.MaterialKind.Timber => MaterialType.Timber,
        Model.MaterialKind.Other => MaterialType.General,
        _ => throw new ArgumentOutOfRangeException(nameof(k), k, "Unknown MaterialKind"),
    };
}

internal static class LoadcaseTypeMap
{
    /// <summary>
    /// Seismic goes to SeismicElf, Live and RoofLive both go to Imposed, and Other goes to Dead, so
    /// two neutral types can end up as the same EVTARO type.
    /// </summary>
    public static LoadcaseType ToEvtaro(EvtaroImporter.Model.LoadcaseType t) => t switch
    {
        EvtaroImporter.Model.LoadcaseType.Dead => LoadcaseType.Dead,
        EvtaroImporter.Model.LoadcaseType.Live => LoadcaseType.Imposed,
        EvtaroImporter.Model.LoadcaseType.RoofLive => LoadcaseType.Imposed,
        EvtaroImporter.Model.LoadcaseType.Snow => LoadcaseType.Snow,
        EvtaroImporter.Model.LoadcaseType.Wind => LoadcaseType.Wind,
        EvtaroImporter.Model.LoadcaseType.Seismic => LoadcaseType.SeismicElf,
        // No EVTARO equivalent for Other - Dead is the closest neutral slot.
        EvtaroImporter.Model.LoadcaseType.Other => LoadcaseType.Dead,
        _ => throw new ArgumentOutOfRangeException(nameof(t), t, "Unknown LoadcaseType"),
    };
}

internal static class MemberTypeMap
{
    /// <summary>
    /// Only Beam, Column and Brace are mapped; any other member type throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static MemberType ToEvtaro(EvtaroImporter.Model.MemberType t) => t switch
    {
        EvtaroImporter.Model.MemberType.Beam => MemberType.Beam,
        EvtaroImporter.Model.MemberType.Column => MemberType.Column,
        EvtaroImporter.Model.MemberType.Brace => MemberType.Brace,
        _ => throw new ArgumentOutOfRangeException(nameof(t), t, "Unknown MemberType"),
    };
}

/// <summary>
/// This throws NotSupportedException instead of ArgumentOutOfRangeException, because an unmapped
/// direction is a real but unsupported value, not an invalid one.
/// </summary>
internal static class LoadDirectionMap
{
    // EVTARO splits direction into LoadDirectionGlobal vs LoadDirectionLocal; we map our neutral
    // global directions to the Global namespace. Local-axis loads and moments are not mapped.
    public static EVTARO.API.Remoting.Loading.Create.MemberLoadParams.LoadDirectionGlobal ToEvtaroGlobal(Model.LoadDirection d) => d switch
    {
        Model.LoadDirection.GlobalX => EVTARO.API.Remoting.Loading.Create.MemberLoadParams.LoadDirectionGlobal.X,
        Model.LoadDirection.GlobalY => EVTARO.API.Remoting.Loading.Create.MemberLoadParams.LoadDirectionGlobal.Y,
        Model.LoadDirection.GlobalZ => EVTARO.API.Remoting.Loading.Create.MemberLoadParams.LoadDirectionGlobal.Z,
        _ => throw new NotSupportedException(
            $"LoadDirection '{d}' is not yet mapped — only Global X/Y/Z are handled. " +
            $"Local-axis and moment variants need empirical confirmation against EVTARO's API."),
    };
}

internal static class LoadMeasuringMap
{
    /// <summary>
    /// Only AlongElement and Projected are handled; any other LoadMeasuring value throws.
    /// </summary>
    public static EVTARO.API.Remoting.Loading.Create.MemberLoadParams.ApplicableMeasuring ToEvtaro(Model.LoadMeasuring m) => m switch
    {
        Model.LoadMeasuring.AlongElement => EVTARO.API.Remoting.Loading.Create.MemberLoadParams.ApplicableMeasuring.AlongElement,
        // Our "Projected" maps to EVTARO's "InProjection".
        Model.LoadMeasuring.Projected => EVTARO.API.Remoting.Loading.Create.MemberLoadParams.ApplicableMeasuring.InProjection,
        _ => throw new ArgumentOutOfRangeException(nameof(m), m, "Unknown LoadMeasuring"),
    };
}
