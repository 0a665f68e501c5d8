/*
 * Translates enum values received from the remote Rpc layer into the public API enums of the same
 * names, and translates MemberType back the other way. Each method is a name-for-name switch, so
 * the result never depends on the two enums sharing numeric values, and Unknown passes through as
 * Unknown rather than failing. Any value without a case, such as a newly added remote member or an
 * integer cast into the enum, falls to a default that throws InvalidEnumArgumentException, which
 * is why System.ComponentModel is imported. HorizontalConstructionPlane calls one of these while
 * copying remote data in its constructor, so a throw here stops that object from being built.
 */
using System.ComponentModel;

namespace EVTARO.API.Remoting.Structure
{
    internal static class EnumExtensions
    {
        /// <summary>
        /// Maps the curved option by name; a remote value outside the four listed, for example
        /// (Rpc.Structure.CurvedOption)7, reaches default and throws rather than being coerced to
        /// Unknown.
        /// </summary>
        internal static CurvedOption ToApi(this Rpc.Structure.CurvedOption curvedOption)
        {
            switch (curvedOption)
            {
                case Rpc.Structure.CurvedOption.Unknown:
                    return CurvedOption.Unknown;
                case Rpc.Structure.CurvedOption.Straight:
                    return CurvedOption.Straight;
                case Rpc.Structure.CurvedOption.Major:
                    return CurvedOption.Major;
                case Rpc.Structure.CurvedOption.Minor:
                    return CurvedOption.Minor;
                default:
                    // Throwing instead of returning Unknown keeps an unmapped remote value from
                    // being silently treated as unknown by callers.
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Covers ten deck types, Unknown included; the two precast plank variants are separate
        /// cases, so PrecastConcretePlanksCombined maps to its own API value and never collapses
        /// into PrecastConcretePlanks.
        /// </summary>
        internal static DeckType ToApi(this Rpc.Enums.DeckType deckType)
        {
            switch (deckType)
            {
                case Rpc.Enums.DeckType.Unknown:
                    return DeckType.Unknown;
                case Rpc.Enums.DeckType.PrecastConcretePlanks:
                    return DeckType.PrecastConcretePlanks;
                case Rpc.Enums.DeckType.PrecastConcretePlanksCombined:
                    return DeckType.PrecastConcretePlanksCombined;
                case Rpc.Enums.DeckType.Omniar:
                    return DeckType.Omniar;
                case Rpc.Enums.DeckType.SteelPlate:
                    return DeckType.SteelPlate;
                case Rpc.Enums.DeckType.Timber:
                    return DeckType.Timber;
                case Rpc.Enums.DeckType.General:
                    return DeckType.General;
                case Rpc.Enums.DeckType.ProfiledMetalDecking:
                    return DeckType.ProfiledMetalDecking;
                case Rpc.Enums.DeckType.ReinforcedConcrete:
                    return DeckType.ReinforcedConcrete;
                case Rpc.Enums.DeckType.PostTension:
                    return DeckType.PostTension;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Three-way mapping where Unknown is returned as a valid result, so callers must treat
        /// Unknown as a possible value rather than expect an error for it.
        /// </summary>
        internal static DecompositionType ToApi(this Rpc.Enums.DecompositionType decompositionType)
        {
            switch (decompositionType)
            {
                case Rpc.Enums.DecompositionType.Unknown:
                    return DecompositionType.Unknown;
                case Rpc.Enums.DecompositionType.OneWay:
                    return DecompositionType.OneWay;
                case Rpc.Enums.DecompositionType.TwoWay:
                    return DecompositionType.TwoWay;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// None and Unknown are separate values on both sides: a remote None stays None, and only a
        /// remote Unknown becomes Unknown.
        /// </summary>
        internal static DiaphragmOption ToApi(this Rpc.Enums.DiaphragmOption diaphragmOption)
        {
            switch (diaphragmOption)
            {
                case Rpc.Enums.DiaphragmOption.Unknown:
                    return DiaphragmOption.Unknown;
                case Rpc.Enums.DiaphragmOption.None:
                    return DiaphragmOption.None;
                case Rpc.Enums.DiaphragmOption.SemiRigid:
                    return DiaphragmOption.SemiRigid;
                case Rpc.Enums.DiaphragmOption.Rigid:
                    return DiaphragmOption.Rigid;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// JoistType comes from Rpc.Structure rather than Rpc.Enums, like CurvedOption and
        /// MemberType, so the right remote namespace matters when adding overloads; since every
        /// method is named ToApi, the source type alone decides which overload the compiler binds.
        /// </summary>
        internal static JoistType ToApi(this Rpc.Structure.JoistType joistType)
        {
            switch (joistType)
            {
                case Rpc.Structure.JoistType.Unknown:
                    return JoistType.Unknown;
                case Rpc.Structure.JoistType.Standard:
                    return JoistType.Standard;
                case Rpc.Structure.JoistType.Special:
                    return JoistType.Special;
                case Rpc.Structure.JoistType.Girder:
                    return JoistType.Girder;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Largest mapping, twenty-one members including Unknown; it must stay in step with ToRpc
        /// below, since a member added here but not there converts inward yet throws on the way
        /// back out.
        /// </summary>
        internal static MemberType ToApi(this Rpc.Structure.MemberType memberType)
        {
            switch (memberType)
            {
                case Rpc.Structure.MemberType.Unknown:
                    return MemberType.Unknown;
                case Rpc.Structure.MemberType.Beam:
                    return MemberType.Beam;
                case Rpc.Structure.MemberType.Column:
                    return MemberType.Column;
                case Rpc.Structure.MemberType.Brace:
                    return MemberType.Brace;
                case Rpc.Structure.MemberType.SteelJoist:
                    return MemberType.SteelJoist;
                case Rpc.Structure.MemberType.GablePost:
                    return MemberType.GablePost;
                case Rpc.Structure.MemberType.ParapetPost:
                    return MemberType.ParapetPost;
                case Rpc.Structure.MemberType.Tie:
                    return MemberType.Tie;
                case Rpc.Structure.MemberType.EavesBeam:
                    return MemberType.EavesBeam;
                case Rpc.Structure.MemberType.Purlin:
                    return MemberType.Purlin;
                case Rpc.Structure.MemberType.Rail:
                    return MemberType.Rail;
                case Rpc.Structure.MemberType.TrussMemberTop:
                    return MemberType.TrussMemberTop;
                case Rpc.Structure.MemberType.TrussMemberBottom:
                    return MemberType.TrussMemberBottom;
                case Rpc.Structure.MemberType.TrussMemberSide:
                    return MemberType.TrussMemberSide;
                case Rpc.Structure.MemberType.TrussInternal:
                    return MemberType.TrussInternal;
                case Rpc.Structure.MemberType.AnalysisElement:
                    return MemberType.AnalysisElement;
                case Rpc.Structure.MemberType.WallBeamElement:
                    return MemberType.WallBeamElement;
                case Rpc.Structure.MemberType.WallColumnElement:
                    return MemberType.WallColumnElement;
                case Rpc.Structure.MemberType.WallMeshBeamElement:
                    return MemberType.WallMeshBeamElement;
                case Rpc.Structure.MemberType.BearingWallBeam:
                    return MemberType.BearingWallBeam;
                case Rpc.Structure.MemberType.BearingWallColumn:
                    return MemberType.BearingWallColumn;
                default:
                    // Wall and bearing-wall element kinds are listed explicitly; a remote member
                    // type not among these cases throws here rather than being mapped to Beam or
                    // Column.
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Converts a public member type to the remote one, the inverse of ToApi above.
        /// </summary>
        internal static Rpc.Structure.MemberType ToRpc(this MemberType memberType)
        {
            // The case list matches ToApi one for one, so for every listed value x,
            // x.ToRpc().ToApi() returns x; for example MemberType.Purlin goes to the remote Purlin
            // and back to Purlin. This is the only reverse conversion in the class, so the other
            // enums have no path back to their remote form here.
            switch (memberType)
            {
                case MemberType.Unknown:
                    return Rpc.Structure.MemberType.Unknown;
                case MemberType.Beam:
                    return Rpc.Structure.MemberType.Beam;
                case MemberType.Column:
                    return Rpc.Structure.MemberType.Column;
                case MemberType.Brace:
                    return Rpc.Structure.MemberType.Brace;
                case MemberType.SteelJoist:
                    return Rpc.Structure.MemberType.SteelJoist;
                case MemberType.GablePost:
                    return Rpc.Structure.MemberType.GablePost;
                case MemberType.ParapetPost:
                    return Rpc.Structure.MemberType.ParapetPost;
                case MemberType.Tie:
                    return Rpc.Structure.MemberType.Tie;
                case MemberType.EavesBeam:
                    return Rpc.Structure.MemberType.EavesBeam;
                case MemberType.Purlin:
                    return Rpc.Structure.MemberType.Purlin;
                case MemberType.Rail:
                    return Rpc.Structure.MemberType.Rail;
                case MemberType.TrussMemberTop:
                    return Rpc.Structure.MemberType.TrussMemberTop;
                case MemberType.TrussMemberBottom:
                    return Rpc.Structure.MemberType.TrussMemberBottom;
                case MemberType.TrussMemberSide:
                    return Rpc.Structure.MemberType.TrussMemberSide;
                case MemberType.TrussInternal:
                    return Rpc.Structure.MemberType.TrussInternal;
                case MemberType.AnalysisElement:
                    return Rpc.Structure.MemberType.AnalysisElement;
                case MemberType.WallBeamElement:
                    return Rpc.Structure.MemberType.WallBeamElement;
                case MemberType.WallColumnElement:
                    return Rpc.Structure.MemberType.WallColumnElement;
                case MemberType.WallMeshBeamElement:
                    return Rpc.Structure.MemberType.WallMeshBeamElement;
                case MemberType.BearingWallBeam:
                    return Rpc.Structure.MemberType.BearingWallBeam;
                case MemberType.BearingWallColumn:
                    return Rpc.Structure.MemberType.BearingWallColumn;
                default:
                    // An API value cast from an out-of-range integer lands here and throws instead
                    // of producing a remote value.
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Quad-dominant and quad-only meshes stay separate cases; no values are merged, so each
        /// remote mesh choice reaches the API with the same name.
        /// </summary>
        internal static MeshType ToApi(this Rpc.Enums.MeshType meshType)
        {
            switch (meshType)
            {
                case Rpc.Enums.MeshType.Unknown:
                    return MeshType.Unknown;
                case Rpc.Enums.MeshType.QuadDominant:
                    return MeshType.QuadDominant;
                case Rpc.Enums.MeshType.QuadOnly:
                    return MeshType.QuadOnly;
                case Rpc.Enums.MeshType.Triangular:
                    return MeshType.Triangular;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Only circular and square pile shapes are mapped besides Unknown; any other remote shape
        /// throws, so a shape added on the remote side needs a case here first.
        /// </summary>
        internal static PileTypeShape ToApi(this Rpc.Enums.PileTypeShape pileTypeShape)
        {
            switch (pileTypeShape)
            {
                case Rpc.Enums.PileTypeShape.Unknown:
                    return PileTypeShape.Unknown;
                case Rpc.Enums.PileTypeShape.Circular:
                    return PileTypeShape.Circular;
                case Rpc.Enums.PileTypeShape.Square:
                    return PileTypeShape.Square;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// HorizontalConstructionPlane uses this to set its Type, so an unmapped remote plane type
        /// throws while that plane is being constructed.
        /// </summary>
        internal static PlaneType ToApi(this Rpc.Enums.PlaneType planeType)
        {
            switch (planeType)
            {
                case Rpc.Enums.PlaneType.Unknown:
                    return PlaneType.Unknown;
                case Rpc.Enums.PlaneType.TopOfSteel:
                    return PlaneType.TopOfSteel;
                case Rpc.Enums.PlaneType.StructuralSlab:
                    return PlaneType.StructuralSlab;
                case Rpc.Enums.PlaneType.FinishedFoundation:
                    return PlaneType.FinishedFoundation;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Auto is a mapped value distinct from Unknown; a remote Auto stays Auto and is not
        /// resolved to a concrete roof shape by this method.
        /// </summary>
        internal static RoofType ToApi(this Rpc.Enums.RoofType roofType)
        {
            switch (roofType)
            {
                case Rpc.Enums.RoofType.Unknown:
                    return RoofType.Unknown;
                case Rpc.Enums.RoofType.Auto:
                    return RoofType.Auto;
                case Rpc.Enums.RoofType.Flat:
                    return RoofType.Flat;
                case Rpc.Enums.RoofType.MonoPitch:
                    return RoofType.MonoPitch;
                case Rpc.Enums.RoofType.DuoPitch:
                    return RoofType.DuoPitch;
                case Rpc.Enums.RoofType.HipGable:
                    return RoofType.HipGable;
                case Rpc.Enums.RoofType.HipMain:
                    return RoofType.HipMain;
                case Rpc.Enums.RoofType.Mansard:
                    return RoofType.Mansard;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Opening shapes map one to one; as in every method here, the switch compares by member,
        /// so reordering either enum does not change results.
        /// </summary>
        internal static SlabOpeningType ToApi(this Rpc.Enums.SlabOpeningType slabOpeningType)
        {
            switch (slabOpeningType)
            {
                case Rpc.Enums.SlabOpeningType.Unknown:
                    return SlabOpeningType.Unknown;
                case Rpc.Enums.SlabOpeningType.Circular:
                    return SlabOpeningType.Circular;
                case Rpc.Enums.SlabOpeningType.Rectangular:
                    return SlabOpeningType.Rectangular;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Bottom maps to Bottom and Top to Top; anything other than these two and Unknown throws.
        /// </summary>
        internal static SlabSurface ToApi(this Rpc.Enums.SlabSurface slabSurface)
        {
            switch (slabSurface)
            {
                case Rpc.Enums.SlabSurface.Unknown:
                    return SlabSurface.Unknown;
                case Rpc.Enums.SlabSurface.Bottom:
                    return SlabSurface.Bottom;
                case Rpc.Enums.SlabSurface.Top:
                    return SlabSurface.Top;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Nine slab types including Unknown; Flat and General map to distinct API values, and
        /// FoundationMat is handled as an ordinary slab type.
        /// </summary>
        internal static SlabType ToApi(this Rpc.Enums.SlabType slabType)
        {
            switch (slabType)
            {
                case Rpc.Enums.SlabType.Unknown:
                    return SlabType.Unknown;
                case Rpc.Enums.SlabType.Precast:
                    return SlabType.Precast;
                case Rpc.Enums.SlabType.General:
                    return SlabType.General;
                case Rpc.Enums.SlabType.Composite:
                    return SlabType.Composite;
                case Rpc.Enums.SlabType.Flat:
                    return SlabType.Flat;
                case Rpc.Enums.SlabType.OnBeams:
                    return SlabType.OnBeams;
                case Rpc.Enums.SlabType.Rib:
                    return SlabType.Rib;
                case Rpc.Enums.SlabType.Waffle:
                    return SlabType.Waffle;
                case Rpc.Enums.SlabType.FoundationMat:
                    return SlabType.FoundationMat;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Four wall kinds plus Unknown; meshed and mid-pier shear walls keep separate values, so
        /// that distinction survives the conversion.
        /// </summary>
        internal static StructuralWallType ToApi(this Rpc.Enums.StructuralWallType structuralWallType)
        {
            switch (structuralWallType)
            {
                case Rpc.Enums.StructuralWallType.Unknown:
                    return StructuralWallType.Unknown;
                case Rpc.Enums.StructuralWallType.MeshedShearWall:
                    return StructuralWallType.MeshedShearWall;
                case Rpc.Enums.StructuralWallType.MidPierShearWall:
                    return StructuralWallType.MidPierShearWall;
                case Rpc.Enums.StructuralWallType.BearingWall:
                    return StructuralWallType.BearingWall;
                case Rpc.Enums.StructuralWallType.ShearOnlyWall:
                    return StructuralWallType.ShearOnlyWall;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// As with DiaphragmOption, None and Unknown stay separate, so a remote None is never
        /// reported as Unknown.
        /// </summary>
        internal static ToppingOption ToApi(this Rpc.Enums.ToppingOption toppingOption)
        {
            switch (toppingOption)
            {
                case Rpc.Enums.ToppingOption.Unknown:
                    return ToppingOption.Unknown;
                case Rpc.Enums.ToppingOption.None:
                    return ToppingOption.None;
                case Rpc.Enums.ToppingOption.NonStructural:
                    return ToppingOption.NonStructural;
                case Rpc.Enums.ToppingOption.Structural:
                    return ToppingOption.Structural;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// User is mapped like any other alignment; this method returns only the enum value, and no
        /// position data passes through it.
        /// </summary>
        internal static WallPanelAlignment ToApi(this Rpc.Enums.WallPanelAlignment wallPanelAlignment)
        {
            switch (wallPanelAlignment)
            {
                case Rpc.Enums.WallPanelAlignment.Unknown:
                    return WallPanelAlignment.Unknown;
                case Rpc.Enums.WallPanelAlignment.Front:
                    return WallPanelAlignment.Front;
                case Rpc.Enums.WallPanelAlignment.Back:
                    return WallPanelAlignment.Back;
                case Rpc.Enums.WallPanelAlignment.Middle:
                    return WallPanelAlignment.Middle;
                case Rpc.Enums.WallPanelAlignment.User:
                    return WallPanelAlignment.User;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Fixed, Pinned and Continuous map by name; the parameter is named wallReleaseType, which
        /// differs from the type name but has no effect on behaviour.
        /// </summary>
        internal static WallPanelReleaseType ToApi(this Rpc.Enums.WallPanelReleaseType wallReleaseType)
        {
            switch (wallReleaseType)
            {
                case Rpc.Enums.WallPanelReleaseType.Unknown:
                    return WallPanelReleaseType.Unknown;
                case Rpc.Enums.WallPanelReleaseType.Fixed:
                    return WallPanelReleaseType.Fixed;
                case Rpc.Enums.WallPanelReleaseType.Pinned:
                    return WallPanelReleaseType.Pinned;
                case Rpc.Enums.WallPanelReleaseType.Continuous:
                    return WallPanelReleaseType.Continuous;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Last mapping in the class; Nodes, Members and Diaphragms map by name, and as everywhere
        /// else an unlisted target throws InvalidEnumArgumentException.
        /// </summary>
        internal static WindDecompositionTarget ToApi(this Rpc.Enums.WindDecompositionTarget windDecompositionTarget)
        {
            switch (windDecompositionTarget)
            {
                case Rpc.Enums.WindDecompositionTarget.Unknown:
                    return WindDecompositionTarget.Unknown;
                case Rpc.Enums.WindDecompositionTarget.Nodes:
                    return WindDecompositionTarget.Nodes;
                case Rpc.Enums.WindDecompositionTarget.Members:
                    return WindDecompositionTarget.Members;
                case Rpc.Enums.WindDecompositionTarget.Diaphragms:
                    return WindDecompositionTarget.Diaphragms;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
