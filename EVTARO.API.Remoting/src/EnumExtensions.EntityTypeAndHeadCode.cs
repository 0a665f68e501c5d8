/*
 * Translates between the wire enums in EVTARO.Rpc.Enums and the library's own EntityType and
 * HeadCode. EntityType converts in both directions here. HeadCode converts only from the wire
 * here; its reverse is in the other part of this partial class. The HeadCode names differ between
 * the two sides only in the casing of their acronyms, which is why each value has its own case.
 */
namespace EVTARO.API.Remoting
{
    using System.ComponentModel;

    /// <summary>
    /// Converters for the enums of this namespace. Each maps by member name, not by number; a
    /// value with no case falls to the default and throws.
    /// </summary>
    internal static partial class EnumExtensions
    {
        /// <summary>
        /// Lists nineteen wire values. Any other number cast into the wire enum has no case and
        /// reaches the throw, rather than becoming Unknown.
        /// </summary>
        internal static EntityType ToApi(this EVTARO.Rpc.Enums.EntityType entityType)
        {
            switch (entityType)
            {
                // Unknown is a listed case and passes through unchanged; only values with no case
                // throw.
                case EVTARO.Rpc.Enums.EntityType.Unknown:
                    return EntityType.Unknown;
                case EVTARO.Rpc.Enums.EntityType.ConstructionPoint:
                    return EntityType.ConstructionPoint;
                case EVTARO.Rpc.Enums.EntityType.ConstructionPointGroup:
                    return EntityType.ConstructionPointGroup;
                // The three construction-plane kinds stay distinct on both sides and are never
                // merged into one value.
                case EVTARO.Rpc.Enums.EntityType.HorizontalConstructionPlane:
                    return EntityType.HorizontalConstructionPlane;
                case EVTARO.Rpc.Enums.EntityType.VerticalConstructionPlane:
                    return EntityType.VerticalConstructionPlane;
                case EVTARO.Rpc.Enums.EntityType.SlopedConstructionPlane:
                    return EntityType.SlopedConstructionPlane;
                case EVTARO.Rpc.Enums.EntityType.Member:
                    return EntityType.Member;
                case EVTARO.Rpc.Enums.EntityType.SlabItem:
                    return EntityType.SlabItem;
                case EVTARO.Rpc.Enums.EntityType.Slab:
                    return EntityType.Slab;
                case EVTARO.Rpc.Enums.EntityType.StructuralWall:
                    return EntityType.StructuralWall;
                case EVTARO.Rpc.Enums.EntityType.Roof:
                    return EntityType.Roof;
                case EVTARO.Rpc.Enums.EntityType.WindWall:
                    return EntityType.WindWall;
                case EVTARO.Rpc.Enums.EntityType.Pile:
                    return EntityType.Pile;
                case EVTARO.Rpc.Enums.EntityType.SlabOpening:
                    return EntityType.SlabOpening;
                case EVTARO.Rpc.Enums.EntityType.SlabPatch:
                    return EntityType.SlabPatch;
                case EVTARO.Rpc.Enums.EntityType.Loadcase:
                    return EntityType.Loadcase;
                case EVTARO.Rpc.Enums.EntityType.Combination:
                    return EntityType.Combination;
                case EVTARO.Rpc.Enums.EntityType.Envelope:
                    return EntityType.Envelope;
                case EVTARO.Rpc.Enums.EntityType.Support:
                    return EntityType.Support;
                // The exception carries no message or argument name, so a caller sees only that
                // some value had no case.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// The inverse of ToApi over the same nineteen members, so ToApi(ToRpc(x)) returns x for
        /// each of them. A member added to EntityType needs a case in both switches, or the
        /// direction without it throws.
        /// </summary>
        internal static EVTARO.Rpc.Enums.EntityType ToRpc(this EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.Unknown:
                    return EVTARO.Rpc.Enums.EntityType.Unknown;
                case EntityType.ConstructionPoint:
                    return EVTARO.Rpc.Enums.EntityType.ConstructionPoint;
                case EntityType.ConstructionPointGroup:
                    return EVTARO.Rpc.Enums.EntityType.ConstructionPointGroup;
                case EntityType.HorizontalConstructionPlane:
                    return EVTARO.Rpc.Enums.EntityType.HorizontalConstructionPlane;
                case EntityType.VerticalConstructionPlane:
                    return EVTARO.Rpc.Enums.EntityType.VerticalConstructionPlane;
                case EntityType.SlopedConstructionPlane:
                    return EVTARO.Rpc.Enums.EntityType.SlopedConstructionPlane;
                case EntityType.Member:
                    return EVTARO.Rpc.Enums.EntityType.Member;
                case EntityType.SlabItem:
                    return EVTARO.Rpc.Enums.EntityType.SlabItem;
                case EntityType.Slab:
                    return EVTARO.Rpc.Enums.EntityType.Slab;
                case EntityType.StructuralWall:
                    return EVTARO.Rpc.Enums.EntityType.StructuralWall;
                case EntityType.Roof:
                    return EVTARO.Rpc.Enums.EntityType.Roof;
                case EntityType.WindWall:
                    return EVTARO.Rpc.Enums.EntityType.WindWall;
                case EntityType.Pile:
                    return EVTARO.Rpc.Enums.EntityType.Pile;
                case EntityType.SlabOpening:
                    return EVTARO.Rpc.Enums.EntityType.SlabOpening;
                case EntityType.SlabPatch:
                    return EVTARO.Rpc.Enums.EntityType.SlabPatch;
                case EntityType.Loadcase:
                    return EVTARO.Rpc.Enums.EntityType.Loadcase;
                case EntityType.Combination:
                    return EVTARO.Rpc.Enums.EntityType.Combination;
                case EntityType.Envelope:
                    return EVTARO.Rpc.Enums.EntityType.Envelope;
                case EntityType.Support:
                    return EVTARO.Rpc.Enums.EntityType.Support;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Twenty-two cases. The wire names use Pascal casing for acronyms while the API uses
        /// capitals, so matching names without regard to case would be needed to replace this
        /// switch.
        /// </summary>
        internal static HeadCode ToApi(this EVTARO.Rpc.Enums.HeadCode headCode)
        {
            switch (headCode)
            {
                case EVTARO.Rpc.Enums.HeadCode.Unknown:
                    return HeadCode.Unknown;
                // For example, the wire Bs becomes the API's BS.
                case EVTARO.Rpc.Enums.HeadCode.Bs:
                    return HeadCode.BS;
                case EVTARO.Rpc.Enums.HeadCode.Aisc:
                    return HeadCode.AISC;
                case EVTARO.Rpc.Enums.HeadCode.Ec:
                    return HeadCode.EC;
                // Region-qualified codes such as UnitedStatesAisc are separate members from the
                // plain Aisc, and each maps only to its own counterpart.
                case EVTARO.Rpc.Enums.HeadCode.UnitedStatesAisc:
                    return HeadCode.UnitedStatesAISC;
                case EVTARO.Rpc.Enums.HeadCode.EuropeEc:
                    return HeadCode.EuropeEC;
                case EVTARO.Rpc.Enums.HeadCode.UnitedKingdomEc:
                    return HeadCode.UnitedKingdomEC;
                case EVTARO.Rpc.Enums.HeadCode.IrelandEc:
                    return HeadCode.IrelandEC;
                case EVTARO.Rpc.Enums.HeadCode.SingaporeEc:
                    return HeadCode.SingaporeEC;
                case EVTARO.Rpc.Enums.HeadCode.MalaysiaEc:
                    return HeadCode.MalaysiaEC;
                // India and Australia carry no code suffix on either side.
                case EVTARO.Rpc.Enums.HeadCode.India:
                    return HeadCode.India;
                case EVTARO.Rpc.Enums.HeadCode.UnitedKingdomBs:
                    return HeadCode.UnitedKingdomBS;
                case EVTARO.Rpc.Enums.HeadCode.SouthAfricaBs:
                    return HeadCode.SouthAfricaBS;
                case EVTARO.Rpc.Enums.HeadCode.SingaporeBs:
                    return HeadCode.SingaporeBS;
                case EVTARO.Rpc.Enums.HeadCode.MalaysiaBs:
                    return HeadCode.MalaysiaBS;
                case EVTARO.Rpc.Enums.HeadCode.Australia:
                    return HeadCode.Australia;
                case EVTARO.Rpc.Enums.HeadCode.IrelandBs:
                    return HeadCode.IrelandBS;
                case EVTARO.Rpc.Enums.HeadCode.CzechRepublicEc:
                    return HeadCode.CzechRepublicEC;
                case EVTARO.Rpc.Enums.HeadCode.EstoniaEc:
                    return HeadCode.EstoniaEC;
                case EVTARO.Rpc.Enums.HeadCode.FinlandEc:
                    return HeadCode.FinlandEC;
                case EVTARO.Rpc.Enums.HeadCode.NorwayEc:
                    return HeadCode.NorwayEC;
                case EVTARO.Rpc.Enums.HeadCode.SwedenEc:
                    return HeadCode.SwedenEC;
                // A HeadCode number with no case here throws instead of falling back to Unknown.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
