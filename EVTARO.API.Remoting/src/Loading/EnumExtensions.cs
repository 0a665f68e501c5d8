/*
 * Translates enum values between the RPC wire types in the Rpc.Loading and Rpc.Enums namespaces
 * and the API's own enums. There is one extension method per type and direction: ToApi for values
 * read from the wire, ToRpc for values sent to it. Each method is a single switch with no shared
 * state, so the methods can be called in any order and from any thread. Most cases copy the member
 * of the same name; a few rename a member, fold several wire members into Unknown, or turn one
 * wire member into a bitwise OR of two API members. A value with no case, including an integer
 * cast to the enum outside its listed members, throws InvalidEnumArgumentException with no
 * message, so a member added on either side also needs a case here.
 */
using System.ComponentModel;

namespace EVTARO.API.Remoting.Loading
{
  internal static class EnumExtensions
  {
    #region CombinationClass
    /// <summary>
    /// Maps a wire combination class to the API one. Unknown, Gravity, Lateral and SeismicRsa keep
    /// their names, but Seismic and SeismicMass are renamed. Code that compares the result must use
    /// the API names, not the wire ones.
    /// </summary>
    internal static CombinationClass ToApi(this Rpc.Loading.CombinationClass combinationClass)
    {
      switch (combinationClass)
      {
        case Rpc.Loading.CombinationClass.Unknown:
          {
            return CombinationClass.Unknown;
          }
        case Rpc.Loading.CombinationClass.Gravity:
          {
            return CombinationClass.Gravity;
          }
        case Rpc.Loading.CombinationClass.Lateral:
          {
            return CombinationClass.Lateral;
          }
        case Rpc.Loading.CombinationClass.Seismic:
          {
            // The wire's plain Seismic member is reported as SeismicElf. This matches how the
            // Seismic load case type is converted further down, so a seismic combination and a
            // seismic load case use the same suffix on the API side.
            return CombinationClass.SeismicElf;
          }
        case Rpc.Loading.CombinationClass.SeismicMass:
          {
            // Renamed across the boundary: a wire SeismicMass combination reaches callers as
            // VibrationMass, not under any seismic name. Anything searching API values for seismic
            // classes by name will miss it.
            return CombinationClass.VibrationMass;
          }
        case Rpc.Loading.CombinationClass.SeismicRsa:
          {
            return CombinationClass.SeismicRsa;
          }
        // Reached by any wire value this switch does not list, including an out-of-range integer.
        // It throws instead of returning Unknown, so an unlisted member fails loudly where it is
        // converted and never passes through silently.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region DistanceMeasuring
    /// <summary>
    /// Copies the three measuring modes by name. The ApplicableMeasuring conversion at the end of
    /// the file goes the other way, but its switch lists only AlongElement and InProjection, so
    /// Unknown is never sent from that path.
    /// </summary>
    internal static DistanceMeasuring ToApi(this Rpc.Loading.DistanceMeasuring distanceMeasuring)
    {
      switch (distanceMeasuring)
      {
        case Rpc.Loading.DistanceMeasuring.Unknown:
          {
            return DistanceMeasuring.Unknown;
          }
        case Rpc.Loading.DistanceMeasuring.AlongElement:
          {
            return DistanceMeasuring.AlongElement;
          }
        case Rpc.Loading.DistanceMeasuring.InProjection:
          {
            return DistanceMeasuring.InProjection;
          }
        // Any other value, such as an integer cast outside the three listed members, throws
        // instead of mapping to Unknown.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region ExtendedLoadcaseType
    /// <summary>
    /// Converts the finer-grained load case kinds. Every member except two is copied by name.
    /// Unknown can therefore come from three wire values: Unknown itself, Rte or TebDummy.
    /// </summary>
    internal static ExtendedLoadcaseType ToApi(this Rpc.Loading.ExtendedLoadcaseType extendedLoadcaseType)
    {
      switch (extendedLoadcaseType)
      {
        case Rpc.Loading.ExtendedLoadcaseType.Unknown:
          {
            return ExtendedLoadcaseType.Unknown;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Dead:
          {
            return ExtendedLoadcaseType.Dead;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SelfWeight:
          {
            return ExtendedLoadcaseType.SelfWeight;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SlabDry:
          {
            return ExtendedLoadcaseType.SlabDry;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SlabWet:
          {
            return ExtendedLoadcaseType.SlabWet;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Imposed:
          {
            return ExtendedLoadcaseType.Imposed;
          }
        case Rpc.Loading.ExtendedLoadcaseType.RoofImposed:
          {
            return ExtendedLoadcaseType.RoofImposed;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Wind:
          {
            return ExtendedLoadcaseType.Wind;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Snow:
          {
            return ExtendedLoadcaseType.Snow;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SnowDrift:
          {
            return ExtendedLoadcaseType.SnowDrift;
          }
        // Unlike CombinationClass and LoadcaseType, this wire enum already names SeismicElf and
        // SeismicRsa, so no rename happens here and a seismic value keeps its name.
        case Rpc.Loading.ExtendedLoadcaseType.SeismicElf:
          {
            return ExtendedLoadcaseType.SeismicElf;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Temperature:
          {
            return ExtendedLoadcaseType.Temperature;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Settlement:
          {
            return ExtendedLoadcaseType.Settlement;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SeismicRsa:
          {
            return ExtendedLoadcaseType.SeismicRsa;
          }
        // Rte and TebDummy are both folded into Unknown, so this conversion loses information. A
        // caller who sees Unknown cannot tell which of the three wire values arrived, and no ToRpc
        // in this file can send Rte or TebDummy back.
        case Rpc.Loading.ExtendedLoadcaseType.Rte:
          {
            return ExtendedLoadcaseType.Unknown;
          }
        case Rpc.Loading.ExtendedLoadcaseType.TebDummy:
          {
            return ExtendedLoadcaseType.Unknown;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SnowVolume2:
          {
            return ExtendedLoadcaseType.SnowVolume2;
          }
        case Rpc.Loading.ExtendedLoadcaseType.SnowVolume3:
          {
            return ExtendedLoadcaseType.SnowVolume3;
          }
        case Rpc.Loading.ExtendedLoadcaseType.Ice:
          {
            return ExtendedLoadcaseType.Ice;
          }
        case Rpc.Loading.ExtendedLoadcaseType.ImposedOther:
          {
            return ExtendedLoadcaseType.ImposedOther;
          }
        case Rpc.Loading.ExtendedLoadcaseType.AncillaryDead:
          {
            return ExtendedLoadcaseType.AncillaryDead;
          }
        case Rpc.Loading.ExtendedLoadcaseType.AncillaryLive:
          {
            return ExtendedLoadcaseType.AncillaryLive;
          }
        case Rpc.Loading.ExtendedLoadcaseType.PipeworkEmpty:
          {
            return ExtendedLoadcaseType.PipeworkEmpty;
          }
        case Rpc.Loading.ExtendedLoadcaseType.PipeworkContent:
          {
            return ExtendedLoadcaseType.PipeworkContent;
          }
        case Rpc.Loading.ExtendedLoadcaseType.CableTrayEmpty:
          {
            return ExtendedLoadcaseType.CableTrayEmpty;
          }
        case Rpc.Loading.ExtendedLoadcaseType.CableTrayContent:
          {
            return ExtendedLoadcaseType.CableTrayContent;
          }
        case Rpc.Loading.ExtendedLoadcaseType.PipeworkTesting:
          {
            return ExtendedLoadcaseType.PipeworkTesting;
          }
        case Rpc.Loading.ExtendedLoadcaseType.PipeworkContentDead:
          {
            return ExtendedLoadcaseType.PipeworkContentDead;
          }
        case Rpc.Loading.ExtendedLoadcaseType.PipeworkTestingDead:
          {
            return ExtendedLoadcaseType.PipeworkTestingDead;
          }
        // Throws for any value not listed among the thirty cases above, rather than treating it
        // like Rte or TebDummy and returning Unknown.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region FactoringType
    /// <summary>
    /// Copies the eight factoring schemes by name, with nothing renamed or folded. Each API result
    /// has the same name as the wire value it came from.
    /// </summary>
    internal static FactoringType ToApi(this Rpc.Loading.FactoringType factoringType)
    {
      switch (factoringType)
      {
        case Rpc.Loading.FactoringType.Unknown:
          {
            return FactoringType.Unknown;
          }
        case Rpc.Loading.FactoringType.Ec:
          {
            return FactoringType.Ec;
          }
        case Rpc.Loading.FactoringType.Asd:
          {
            return FactoringType.Asd;
          }
        case Rpc.Loading.FactoringType.Lrfd:
          {
            return FactoringType.Lrfd;
          }
        case Rpc.Loading.FactoringType.Bs:
          {
            return FactoringType.Bs;
          }
        case Rpc.Loading.FactoringType.IndiaWs:
          {
            return FactoringType.IndiaWs;
          }
        case Rpc.Loading.FactoringType.Australia:
          {
            return FactoringType.Australia;
          }
        case Rpc.Loading.FactoringType.IndiaLs:
          {
            return FactoringType.IndiaLs;
          }
        // An unlisted wire value throws instead of falling back to Unknown.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region KamplifierSource
    /// <summary>
    /// Copies the five source options by name: Unknown, X, Y, AverageXy and MaximumXy. No value is
    /// merged, so the API result keeps the exact choice the wire sent.
    /// </summary>
    internal static KamplifierSource ToApi(this Rpc.Loading.KamplifierSource kamplifierSource)
    {
      switch (kamplifierSource)
      {
        case Rpc.Loading.KamplifierSource.Unknown:
          {
            return KamplifierSource.Unknown;
          }
        case Rpc.Loading.KamplifierSource.X:
          {
            return KamplifierSource.X;
          }
        case Rpc.Loading.KamplifierSource.Y:
          {
            return KamplifierSource.Y;
          }
        case Rpc.Loading.KamplifierSource.AverageXy:
          {
            return KamplifierSource.AverageXy;
          }
        case Rpc.Loading.KamplifierSource.MaximumXy:
          {
            return KamplifierSource.MaximumXy;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region KamplifierTarget
    /// <summary>
    /// Copies the three target options by name. Unknown stays Unknown and is not merged into either
    /// LateralLoads or AllLoads.
    /// </summary>
    internal static KamplifierTarget ToApi(this Rpc.Loading.KamplifierTarget kamplifierTarget)
    {
      switch (kamplifierTarget)
      {
        case Rpc.Loading.KamplifierTarget.Unknown:
          {
            return KamplifierTarget.Unknown;
          }
        case Rpc.Loading.KamplifierTarget.LateralLoads:
          {
            return KamplifierTarget.LateralLoads;
          }
        case Rpc.Loading.KamplifierTarget.AllLoads:
          {
            return KamplifierTarget.AllLoads;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadcaseSpeciality
    /// <summary>
    /// Works like the ExtendedLoadcaseType conversion: Rte and TebDummy become Unknown, and all
    /// other listed members copy by name. None passes through as None and stays separate from
    /// Unknown, so callers can tell the two apart.
    /// </summary>
    internal static LoadcaseSpeciality ToApi(this Rpc.Loading.LoadcaseSpeciality loadcaseSpeciality)
    {
      switch (loadcaseSpeciality)
      {
        case Rpc.Loading.LoadcaseSpeciality.Unknown:
          {
            return LoadcaseSpeciality.Unknown;
          }
        case Rpc.Loading.LoadcaseSpeciality.None:
          {
            return LoadcaseSpeciality.None;
          }
        case Rpc.Loading.LoadcaseSpeciality.SelfWeight:
          {
            return LoadcaseSpeciality.SelfWeight;
          }
        case Rpc.Loading.LoadcaseSpeciality.SlabDry:
          {
            return LoadcaseSpeciality.SlabDry;
          }
        case Rpc.Loading.LoadcaseSpeciality.SlabWet:
          {
            return LoadcaseSpeciality.SlabWet;
          }
        case Rpc.Loading.LoadcaseSpeciality.RoofLive:
          {
            return LoadcaseSpeciality.RoofLive;
          }
        case Rpc.Loading.LoadcaseSpeciality.SnowDrift:
          {
            return LoadcaseSpeciality.SnowDrift;
          }
        // Folded into Unknown, as in ExtendedLoadcaseType. After this conversion, Rte, TebDummy
        // and a real Unknown look the same.
        case Rpc.Loading.LoadcaseSpeciality.Rte:
          {
            return LoadcaseSpeciality.Unknown;
          }
        case Rpc.Loading.LoadcaseSpeciality.TebDummy:
          {
            return LoadcaseSpeciality.Unknown;
          }
        case Rpc.Loading.LoadcaseSpeciality.SnowVolume2:
          {
            return LoadcaseSpeciality.SnowVolume2;
          }
        case Rpc.Loading.LoadcaseSpeciality.SnowVolume3:
          {
            return LoadcaseSpeciality.SnowVolume3;
          }
        case Rpc.Loading.LoadcaseSpeciality.Ice:
          {
            return LoadcaseSpeciality.Ice;
          }
        case Rpc.Loading.LoadcaseSpeciality.ImposedOther:
          {
            return LoadcaseSpeciality.ImposedOther;
          }
        case Rpc.Loading.LoadcaseSpeciality.AncillaryDead:
          {
            return LoadcaseSpeciality.AncillaryDead;
          }
        case Rpc.Loading.LoadcaseSpeciality.AncillaryLive:
          {
            return LoadcaseSpeciality.AncillaryLive;
          }
        case Rpc.Loading.LoadcaseSpeciality.PipeworkEmpty:
          {
            return LoadcaseSpeciality.PipeworkEmpty;
          }
        case Rpc.Loading.LoadcaseSpeciality.PipeworkContent:
          {
            return LoadcaseSpeciality.PipeworkContent;
          }
        case Rpc.Loading.LoadcaseSpeciality.CableTrayEmpty:
          {
            return LoadcaseSpeciality.CableTrayEmpty;
          }
        case Rpc.Loading.LoadcaseSpeciality.CableTrayContent:
          {
            return LoadcaseSpeciality.CableTrayContent;
          }
        // Any value outside the nineteen cases above throws.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadcaseType
    /// <summary>
    /// Wire Seismic becomes SeismicElf; the other nine members copy by name. The ToRpc for
    /// LoadcaseType below maps SeismicElf back to Seismic and the rest by name. For example,
    /// Seismic goes to SeismicElf and back to Seismic, and Wind goes to Wind and back to Wind, so
    /// all ten members round-trip.
    /// </summary>
    internal static LoadcaseType ToApi(this Rpc.Loading.LoadcaseType loadcaseType)
    {
      switch (loadcaseType)
      {
        case Rpc.Loading.LoadcaseType.Unknown:
          {
            return LoadcaseType.Unknown;
          }
        case Rpc.Loading.LoadcaseType.Dead:
          {
            return LoadcaseType.Dead;
          }
        case Rpc.Loading.LoadcaseType.Imposed:
          {
            return LoadcaseType.Imposed;
          }
        case Rpc.Loading.LoadcaseType.Wind:
          {
            return LoadcaseType.Wind;
          }
        case Rpc.Loading.LoadcaseType.Snow:
          {
            return LoadcaseType.Snow;
          }
        // The only rename in this switch. The API enum lists SeismicElf, SeismicRsa and
        // SeismicRsaTorsion side by side, and the wire uses the bare name for the first of these.
        case Rpc.Loading.LoadcaseType.Seismic:
          {
            return LoadcaseType.SeismicElf;
          }
        case Rpc.Loading.LoadcaseType.Temperature:
          {
            return LoadcaseType.Temperature;
          }
        case Rpc.Loading.LoadcaseType.Settlement:
          {
            return LoadcaseType.Settlement;
          }
        case Rpc.Loading.LoadcaseType.SeismicRsa:
          {
            return LoadcaseType.SeismicRsa;
          }
        case Rpc.Loading.LoadcaseType.SeismicRsaTorsion:
          {
            return LoadcaseType.SeismicRsaTorsion;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadDirection
    /// <summary>
    /// Copies all nine directions by name: the plain X, Y and Z, the g-suffixed Xg, Yg and Zg, and
    /// U and V. The creation path at the end of the file sends only the g-suffixed members.
    /// </summary>
    internal static LoadDirection ToApi(this Rpc.Loading.LoadDirection loadDirection)
    {
      switch (loadDirection)
      {
        case Rpc.Loading.LoadDirection.Unknown:
          {
            return LoadDirection.Unknown;
          }
        case Rpc.Loading.LoadDirection.Z:
          {
            return LoadDirection.Z;
          }
        case Rpc.Loading.LoadDirection.X:
          {
            return LoadDirection.X;
          }
        case Rpc.Loading.LoadDirection.Y:
          {
            return LoadDirection.Y;
          }
        case Rpc.Loading.LoadDirection.Zg:
          {
            return LoadDirection.Zg;
          }
        case Rpc.Loading.LoadDirection.Yg:
          {
            return LoadDirection.Yg;
          }
        case Rpc.Loading.LoadDirection.Xg:
          {
            return LoadDirection.Xg;
          }
        case Rpc.Loading.LoadDirection.U:
          {
            return LoadDirection.U;
          }
        case Rpc.Loading.LoadDirection.V:
          {
            return LoadDirection.V;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadingCaseType
    /// <summary>
    /// Reads the wire enum from Rpc.Enums, not Rpc.Loading, and tells whether a loading case is a
    /// single load case, a combination or an envelope. The four members copy by name.
    /// </summary>
    internal static LoadingCaseType ToApi(this Rpc.Enums.LoadingCaseType loadingCaseType)
    {
      switch (loadingCaseType)
      {
        case Rpc.Enums.LoadingCaseType.Unknown:
          {
            return LoadingCaseType.Unknown;
          }
        case Rpc.Enums.LoadingCaseType.Loadcase:
          {
            return LoadingCaseType.Loadcase;
          }
        case Rpc.Enums.LoadingCaseType.Combination:
          {
            return LoadingCaseType.Combination;
          }
        case Rpc.Enums.LoadingCaseType.Envelope:
          {
            return LoadingCaseType.Envelope;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadingDirection
    /// <summary>
    /// Converts in the send direction only; this file has no ToApi for LoadingDirection. The six
    /// members, Unknown included, map by name, so Unknown is sent to the wire without an error.
    /// </summary>
    internal static Rpc.Enums.LoadingDirection ToRpc(this LoadingDirection loadingDirection)
    {
      switch (loadingDirection)
      {
        case LoadingDirection.Unknown:
          {
            return Rpc.Enums.LoadingDirection.Unknown;
          }
        case LoadingDirection.Axial:
          {
            return Rpc.Enums.LoadingDirection.Axial;
          }
        case LoadingDirection.Major:
          {
            return Rpc.Enums.LoadingDirection.Major;
          }
        case LoadingDirection.Minor:
          {
            return Rpc.Enums.LoadingDirection.Minor;
          }
        case LoadingDirection.MajorPrincipal:
          {
            return Rpc.Enums.LoadingDirection.MajorPrincipal;
          }
        case LoadingDirection.MinorPrincipal:
          {
            return Rpc.Enums.LoadingDirection.MinorPrincipal;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadingResultType
    /// <summary>
    /// Copies the result type read from the wire. The four notional-load members pair direction 1
    /// or 2 with a positive or negative sign, and each keeps its exact pairing.
    /// </summary>
    internal static LoadingResultType ToApi(this Rpc.Enums.LoadingResultType loadingResultType)
    {
      switch (loadingResultType)
      {
        case Rpc.Enums.LoadingResultType.Unknown:
          {
            return LoadingResultType.Unknown;
          }
        case Rpc.Enums.LoadingResultType.Base:
          {
            return LoadingResultType.Base;
          }
        case Rpc.Enums.LoadingResultType.NotionalLoadsDirection1Positive:
          {
            return LoadingResultType.NotionalLoadsDirection1Positive;
          }
        case Rpc.Enums.LoadingResultType.NotionalLoadsDirection2Positive:
          {
            return LoadingResultType.NotionalLoadsDirection2Positive;
          }
        case Rpc.Enums.LoadingResultType.NotionalLoadsDirection1Negative:
          {
            return LoadingResultType.NotionalLoadsDirection1Negative;
          }
        case Rpc.Enums.LoadingResultType.NotionalLoadsDirection2Negative:
          {
            return LoadingResultType.NotionalLoadsDirection2Negative;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadingResultType
    /// <summary>
    /// Mirrors the ToApi above case for case. Any of the six members read from the wire can be sent
    /// back unchanged, for example NotionalLoadsDirection2Negative goes to the API and returns as
    /// the same wire member.
    /// </summary>
    internal static Rpc.Enums.LoadingResultType ToRpc(this LoadingResultType loadingResultType)
    {
      switch (loadingResultType)
      {
        case LoadingResultType.Unknown:
          {
            return Rpc.Enums.LoadingResultType.Unknown;
          }
        case LoadingResultType.Base:
          {
            return Rpc.Enums.LoadingResultType.Base;
          }
        case LoadingResultType.NotionalLoadsDirection1Positive:
          {
            return Rpc.Enums.LoadingResultType.NotionalLoadsDirection1Positive;
          }
        case LoadingResultType.NotionalLoadsDirection2Positive:
          {
            return Rpc.Enums.LoadingResultType.NotionalLoadsDirection2Positive;
          }
        case LoadingResultType.NotionalLoadsDirection1Negative:
          {
            return Rpc.Enums.LoadingResultType.NotionalLoadsDirection1Negative;
          }
        case LoadingResultType.NotionalLoadsDirection2Negative:
          {
            return Rpc.Enums.LoadingResultType.NotionalLoadsDirection2Negative;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadingValueLocation
    /// <summary>
    /// The first six wire members copy by name. The last four are compound wire members that the
    /// API side writes as a bitwise OR of two of its own members.
    /// </summary>
    internal static LoadingValueLocation ToApi(this Rpc.Enums.LoadingValueLocation loadingValueLocation)
    {
      switch (loadingValueLocation)
      {
        case Rpc.Enums.LoadingValueLocation.Unknown:
          {
            return LoadingValueLocation.Unknown;
          }
        case Rpc.Enums.LoadingValueLocation.Exact:
          {
            return LoadingValueLocation.Exact;
          }
        case Rpc.Enums.LoadingValueLocation.Left:
          {
            return LoadingValueLocation.Left;
          }
        case Rpc.Enums.LoadingValueLocation.Right:
          {
            return LoadingValueLocation.Right;
          }
        case Rpc.Enums.LoadingValueLocation.Positive:
          {
            return LoadingValueLocation.Positive;
          }
        case Rpc.Enums.LoadingValueLocation.Negative:
          {
            return LoadingValueLocation.Negative;
          }
        // LeftPositive becomes Left | Positive. The result combines the bits of both members
        // instead of being a single named member, so callers should test for each part, not
        // compare the whole value with Left or with Positive.
        case Rpc.Enums.LoadingValueLocation.LeftPositive:
          {
            return LoadingValueLocation.Left | LoadingValueLocation.Positive;
          }
        // The same split as above: LeftNegative becomes Left | Negative.
        case Rpc.Enums.LoadingValueLocation.LeftNegative:
          {
            return LoadingValueLocation.Left | LoadingValueLocation.Negative;
          }
        // RightPositive becomes Right | Positive. The side and the sign are kept in one value.
        case Rpc.Enums.LoadingValueLocation.RightPositive:
          {
            return LoadingValueLocation.Right | LoadingValueLocation.Positive;
          }
        // RightNegative becomes Right | Negative. No ToRpc for this type appears in this file, so
        // these combinations are only ever read, never sent.
        case Rpc.Enums.LoadingValueLocation.RightNegative:
          {
            return LoadingValueLocation.Right | LoadingValueLocation.Negative;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadingValueType
    /// <summary>
    /// Sends the value type to the wire; the eight members map by name. A matching ToApi follows,
    /// so each member round-trips, for example Camber to Camber and back.
    /// </summary>
    internal static Rpc.Enums.LoadingValueType ToRpc(this LoadingValueType loadingValueType)
    {
      switch (loadingValueType)
      {
        case LoadingValueType.Unknown:
          {
            return Rpc.Enums.LoadingValueType.Unknown;
          }
        case LoadingValueType.Force:
          {
            return Rpc.Enums.LoadingValueType.Force;
          }
        case LoadingValueType.Moment:
          {
            return Rpc.Enums.LoadingValueType.Moment;
          }
        case LoadingValueType.Displacement:
          {
            return Rpc.Enums.LoadingValueType.Displacement;
          }
        case LoadingValueType.Deflection:
          {
            return Rpc.Enums.LoadingValueType.Deflection;
          }
        case LoadingValueType.Camber:
          {
            return Rpc.Enums.LoadingValueType.Camber;
          }
        case LoadingValueType.CamberedDeflection:
          {
            return Rpc.Enums.LoadingValueType.CamberedDeflection;
          }
        case LoadingValueType.EccentricityMoment:
          {
            return Rpc.Enums.LoadingValueType.EccentricityMoment;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion
    #region LoadingValueType
    /// <summary>
    /// Inverse of the ToRpc above, with the same eight members and no renames.
    /// </summary>
    internal static LoadingValueType ToApi(this Rpc.Enums.LoadingValueType loadingValueType)
    {
      switch (loadingValueType)
      {
        case Rpc.Enums.LoadingValueType.Unknown:
          {
            return LoadingValueType.Unknown;
          }
        case Rpc.Enums.LoadingValueType.Force:
          {
            return LoadingValueType.Force;
          }
        case Rpc.Enums.LoadingValueType.Moment:
          {
            return LoadingValueType.Moment;
          }
        case Rpc.Enums.LoadingValueType.Displacement:
          {
            return LoadingValueType.Displacement;
          }
        case Rpc.Enums.LoadingValueType.Deflection:
          {
            return LoadingValueType.Deflection;
          }
        case Rpc.Enums.LoadingValueType.Camber:
          {
            return LoadingValueType.Camber;
          }
        case Rpc.Enums.LoadingValueType.CamberedDeflection:
          {
            return LoadingValueType.CamberedDeflection;
          }
        case Rpc.Enums.LoadingValueType.EccentricityMoment:
          {
            return LoadingValueType.EccentricityMoment;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadSourceType
    /// <summary>
    /// Copies the source of a load. Two members are renamed: Analysis3DMeshForce changes case to
    /// Analysis3dMeshForce, and WindSimple becomes DecompositionSimpleWind.
    /// </summary>
    internal static LoadSourceType ToApi(this Rpc.Loading.LoadSourceType loadSourceType)
    {
      switch (loadSourceType)
      {
        case Rpc.Loading.LoadSourceType.Unknown:
          {
            return LoadSourceType.Unknown;
          }
        case Rpc.Loading.LoadSourceType.User:
          {
            return LoadSourceType.User;
          }
        case Rpc.Loading.LoadSourceType.Solver:
          {
            return LoadSourceType.Solver;
          }
        case Rpc.Loading.LoadSourceType.Decomposition1Way:
          {
            return LoadSourceType.Decomposition1Way;
          }
        case Rpc.Loading.LoadSourceType.Decomposition2Way:
          {
            return LoadSourceType.Decomposition2Way;
          }
        case Rpc.Loading.LoadSourceType.DecompositionWind:
          {
            return LoadSourceType.DecompositionWind;
          }
        // Only the capital D changes. Code that builds or parses the member name as a string must
        // use the API spelling.
        case Rpc.Loading.LoadSourceType.Analysis3DMeshForce:
          {
            return LoadSourceType.Analysis3dMeshForce;
          }
        case Rpc.Loading.LoadSourceType.IncomingElement:
          {
            return LoadSourceType.IncomingElement;
          }
        // Renamed so that it sits with the other Decomposition members on the API side, next to
        // DecompositionWind. The two stay distinct values.
        case Rpc.Loading.LoadSourceType.WindSimple:
          {
            return LoadSourceType.DecompositionSimpleWind;
          }
        case Rpc.Loading.LoadSourceType.DecompositionAncillary:
          {
            return LoadSourceType.DecompositionAncillary;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadType
    /// <summary>
    /// Copies the eighteen load types by name, with no renames or folds. This file converts
    /// LoadType only from the wire, not back to it.
    /// </summary>
    internal static LoadType ToApi(this Rpc.Loading.LoadType loadType)
    {
      switch (loadType)
      {
        case Rpc.Loading.LoadType.Unknown:
          {
            return LoadType.Unknown;
          }
        case Rpc.Loading.LoadType.Point:
          {
            return LoadType.Point;
          }
        case Rpc.Loading.LoadType.UniformLine:
          {
            return LoadType.UniformLine;
          }
        case Rpc.Loading.LoadType.UniformRectangular:
          {
            return LoadType.UniformRectangular;
          }
        case Rpc.Loading.LoadType.AreaElement:
          {
            return LoadType.AreaElement;
          }
        case Rpc.Loading.LoadType.VariableAreaElement:
          {
            return LoadType.VariableAreaElement;
          }
        case Rpc.Loading.LoadType.Member:
          {
            return LoadType.Member;
          }
        case Rpc.Loading.LoadType.Nodal:
          {
            return LoadType.Nodal;
          }
        case Rpc.Loading.LoadType.VariablePolygonal:
          {
            return LoadType.VariablePolygonal;
          }
        case Rpc.Loading.LoadType.ConstructionPlane:
          {
            return LoadType.ConstructionPlane;
          }
        case Rpc.Loading.LoadType.Slab:
          {
            return LoadType.Slab;
          }
        case Rpc.Loading.LoadType.Settlement:
          {
            return LoadType.Settlement;
          }
        case Rpc.Loading.LoadType.Temperature:
          {
            return LoadType.Temperature;
          }
        case Rpc.Loading.LoadType.UniformPolygonal:
          {
            return LoadType.UniformPolygonal;
          }
        case Rpc.Loading.LoadType.Perimeter:
          {
            return LoadType.Perimeter;
          }
        case Rpc.Loading.LoadType.Snow:
          {
            return LoadType.Snow;
          }
        case Rpc.Loading.LoadType.Diaphragm:
          {
            return LoadType.Diaphragm;
          }
        case Rpc.Loading.LoadType.LineAncillary:
          {
            return LoadType.LineAncillary;
          }
        // Throws for any wire load type not among the eighteen listed.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region MemberLoadType
    /// <summary>
    /// Copies the eleven member load kinds by name. The ToRpc for MemberLoadType below lists the
    /// same eleven, so each kind round-trips unchanged.
    /// </summary>
    internal static MemberLoadType ToApi(this Rpc.Loading.MemberLoadType memberLoadType)
    {
      switch (memberLoadType)
      {
        case Rpc.Loading.MemberLoadType.Unknown:
          {
            return MemberLoadType.Unknown;
          }
        case Rpc.Loading.MemberLoadType.Force:
          {
            return MemberLoadType.Force;
          }
        case Rpc.Loading.MemberLoadType.Moment:
          {
            return MemberLoadType.Moment;
          }
        case Rpc.Loading.MemberLoadType.Udl:
          {
            return MemberLoadType.Udl;
          }
        case Rpc.Loading.MemberLoadType.Vdl:
          {
            return MemberLoadType.Vdl;
          }
        case Rpc.Loading.MemberLoadType.Trapezoidal:
          {
            return MemberLoadType.Trapezoidal;
          }
        case Rpc.Loading.MemberLoadType.FullUdl:
          {
            return MemberLoadType.FullUdl;
          }
        case Rpc.Loading.MemberLoadType.EccMoment:
          {
            return MemberLoadType.EccMoment;
          }
        case Rpc.Loading.MemberLoadType.UdTorsionMoment:
          {
            return MemberLoadType.UdTorsionMoment;
          }
        case Rpc.Loading.MemberLoadType.VdTorsionMoment:
          {
            return MemberLoadType.VdTorsionMoment;
          }
        case Rpc.Loading.MemberLoadType.FullUdTorsionMoment:
          {
            return MemberLoadType.FullUdTorsionMoment;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region PointOfInterestType
    /// <summary>
    /// The enum type names differ across the boundary: the API's PointOfInterestType goes to the
    /// wire's LoadingPointOfInterest. The four members, Unknown, Zero, Minimum and Maximum, keep
    /// their names.
    /// </summary>
    internal static Rpc.Enums.LoadingPointOfInterest ToRpc(this PointOfInterestType poiType)
    {
      switch (poiType)
      {
        case PointOfInterestType.Unknown:
          {
            return Rpc.Enums.LoadingPointOfInterest.Unknown;
          }
        case PointOfInterestType.Zero:
          {
            return Rpc.Enums.LoadingPointOfInterest.Zero;
          }
        case PointOfInterestType.Minimum:
          {
            return Rpc.Enums.LoadingPointOfInterest.Minimum;
          }
        case PointOfInterestType.Maximum:
          {
            return Rpc.Enums.LoadingPointOfInterest.Maximum;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion
    #region PointOfInterestType
    /// <summary>
    /// Inverse of the ToRpc above. Maximum is listed before Minimum here, but a switch matches by
    /// value, so the order of the cases does not change any result.
    /// </summary>
    internal static PointOfInterestType ToApi(this Rpc.Enums.LoadingPointOfInterest poiType)
    {
      switch (poiType)
      {
        case Rpc.Enums.LoadingPointOfInterest.Unknown:
          {
            return PointOfInterestType.Unknown;
          }
        case Rpc.Enums.LoadingPointOfInterest.Zero:
          {
            return PointOfInterestType.Zero;
          }
        case Rpc.Enums.LoadingPointOfInterest.Maximum:
          {
            return PointOfInterestType.Maximum;
          }
        case Rpc.Enums.LoadingPointOfInterest.Minimum:
          {
            return PointOfInterestType.Minimum;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion
    #region SeismicCombinationValueType
    /// <summary>
    /// Sends the seismic combination value type, with six members mapped by name. This file has no
    /// ToApi for this type.
    /// </summary>
    internal static Rpc.Enums.SeismicCombinationValueType ToRpc(this SeismicCombinationValueType seismicCombinationValueType)
    {
      switch (seismicCombinationValueType)
      {
        case SeismicCombinationValueType.Unknown:
          {
            return Rpc.Enums.SeismicCombinationValueType.Unknown;
          }
        case SeismicCombinationValueType.Design:
          {
            return Rpc.Enums.SeismicCombinationValueType.Design;
          }
        case SeismicCombinationValueType.Static:
          {
            return Rpc.Enums.SeismicCombinationValueType.Static;
          }
        case SeismicCombinationValueType.Seismic:
          {
            return Rpc.Enums.SeismicCombinationValueType.Seismic;
          }
        case SeismicCombinationValueType.StaticPlusSeismic:
          {
            return Rpc.Enums.SeismicCombinationValueType.StaticPlusSeismic;
          }
        case SeismicCombinationValueType.StaticMinusSeismic:
          {
            return Rpc.Enums.SeismicCombinationValueType.StaticMinusSeismic;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadcaseType to Rpc
    /// <summary>
    /// Converts the API load case type to the wire type, the inverse of ToApi: SeismicElf goes as Seismic.
    /// </summary>
    internal static Rpc.Loading.LoadcaseType ToRpc(this LoadcaseType loadcaseType)
    {
      switch (loadcaseType)
      {
        case LoadcaseType.Unknown:
          {
            return Rpc.Loading.LoadcaseType.Unknown;
          }
        case LoadcaseType.Dead:
          {
            return Rpc.Loading.LoadcaseType.Dead;
          }
        case LoadcaseType.Imposed:
          {
            return Rpc.Loading.LoadcaseType.Imposed;
          }
        case LoadcaseType.Wind:
          {
            return Rpc.Loading.LoadcaseType.Wind;
          }
        case LoadcaseType.Snow:
          {
            return Rpc.Loading.LoadcaseType.Snow;
          }
        case LoadcaseType.SeismicElf:
          {
            return Rpc.Loading.LoadcaseType.Seismic;
          }
        case LoadcaseType.Temperature:
          {
            return Rpc.Loading.LoadcaseType.Temperature;
          }
        case LoadcaseType.Settlement:
          {
            return Rpc.Loading.LoadcaseType.Settlement;
          }
        case LoadcaseType.SeismicRsa:
          {
            return Rpc.Loading.LoadcaseType.SeismicRsa;
          }
        case LoadcaseType.SeismicRsaTorsion:
          {
            return Rpc.Loading.LoadcaseType.SeismicRsaTorsion;
          }
        // Any API value outside the ten listed members throws instead of being sent as Unknown.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region MemberLoadType to Rpc
    /// <summary>
    /// Converts the API member load type to the wire type by name.
    /// </summary>
    internal static Rpc.Loading.MemberLoadType ToRpc(this MemberLoadType memberLoadType)
    {
      // Lists the same eleven members as the ToApi for MemberLoadType, in the same order. Adding a
      // member means adding it to both switches, or one direction will throw for it.
      switch (memberLoadType)
      {
        case MemberLoadType.Unknown:
          {
            return Rpc.Loading.MemberLoadType.Unknown;
          }
        case MemberLoadType.Force:
          {
            return Rpc.Loading.MemberLoadType.Force;
          }
        case MemberLoadType.Moment:
          {
            return Rpc.Loading.MemberLoadType.Moment;
          }
        case MemberLoadType.Udl:
          {
            return Rpc.Loading.MemberLoadType.Udl;
          }
        case MemberLoadType.Vdl:
          {
            return Rpc.Loading.MemberLoadType.Vdl;
          }
        case MemberLoadType.Trapezoidal:
          {
            return Rpc.Loading.MemberLoadType.Trapezoidal;
          }
        case MemberLoadType.FullUdl:
          {
            return Rpc.Loading.MemberLoadType.FullUdl;
          }
        case MemberLoadType.EccMoment:
          {
            return Rpc.Loading.MemberLoadType.EccMoment;
          }
        case MemberLoadType.UdTorsionMoment:
          {
            return Rpc.Loading.MemberLoadType.UdTorsionMoment;
          }
        case MemberLoadType.VdTorsionMoment:
          {
            return Rpc.Loading.MemberLoadType.VdTorsionMoment;
          }
        case MemberLoadType.FullUdTorsionMoment:
          {
            return Rpc.Loading.MemberLoadType.FullUdTorsionMoment;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region LoadDirectionGlobal
    /// <summary>
    /// A created member load's global direction goes as the wire's global load direction.
    /// </summary>
    internal static Rpc.Loading.LoadDirection ToRpc(this Create.MemberLoadParams.LoadDirectionGlobal direction)
    {
      // Only X, Y and Z are listed, and each maps to the g-suffixed wire member, never to the
      // plain X, Y or Z. Loads created through this path are therefore always sent in global
      // directions, and U, V or the plain axes cannot be produced here.
      switch (direction)
      {
        case Create.MemberLoadParams.LoadDirectionGlobal.X:
          {
            return Rpc.Loading.LoadDirection.Xg;
          }
        case Create.MemberLoadParams.LoadDirectionGlobal.Y:
          {
            return Rpc.Loading.LoadDirection.Yg;
          }
        case Create.MemberLoadParams.LoadDirectionGlobal.Z:
          {
            return Rpc.Loading.LoadDirection.Zg;
          }
        // Any other value throws. There is no Unknown case to fall back on, so this path never
        // sends LoadDirection.Unknown.
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion

    #region ApplicableMeasuring
    /// <summary>
    /// Converts how a created member load is measured.
    /// </summary>
    internal static Rpc.Loading.DistanceMeasuring ToRpc(this Create.MemberLoadParams.ApplicableMeasuring measuring)
    {
      // Only the two real measuring modes are handled. The wire's Unknown cannot be reached from
      // this enum, because any value other than AlongElement or InProjection throws instead.
      switch (measuring)
      {
        case Create.MemberLoadParams.ApplicableMeasuring.AlongElement:
          {
            return Rpc.Loading.DistanceMeasuring.AlongElement;
          }
        case Create.MemberLoadParams.ApplicableMeasuring.InProjection:
          {
            return Rpc.Loading.DistanceMeasuring.InProjection;
          }
        default:
          throw new InvalidEnumArgumentException();
      }
    }
    #endregion
  }
}
