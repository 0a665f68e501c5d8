/*
 * Maps the wire member construction and fabrication enums to the API enums case by case, matching
 * by name.
 */
using System.ComponentModel;

using MC = EVTARO.Rpc.Materials.MemberConstruction;
using MF = EVTARO.Rpc.Materials.MemberFabrication;

namespace EVTARO.API.Remoting.Materials
{
    internal static partial class EnumExtensions
    {
        /// <summary>
        /// Composite exists here but has no fabrication counterpart; each construction value maps
        /// to the API value of the same name.
        /// </summary>
        internal static MemberConstruction ToApi(this MC memberConstruction)
        {
            switch (memberConstruction)
            {
                case MC.Unknown:
                    return MemberConstruction.Unknown;
                case MC.Steel:
                    return MemberConstruction.Steel;
                case MC.Concrete:
                    return MemberConstruction.Concrete;
                case MC.Timber:
                    return MemberConstruction.Timber;
                case MC.Composite:
                    return MemberConstruction.Composite;
                default:
                    // Any wire value not listed above throws InvalidEnumArgumentException instead
                    // of mapping to Unknown.
                    throw new InvalidEnumArgumentException();
            }
        }

        internal static MemberFabrication ToApi(this MF memberFabrication)
        {
            switch (memberFabrication)
            {
                case MF.Unknown:
                    return MemberFabrication.Unknown;
                case MF.RolledSection:
                    return MemberFabrication.RolledSection;
                case MF.Welded:
                    return MemberFabrication.Welded;
                case MF.ColdFormed:
                    return MemberFabrication.ColdFormed;
                default:
                    // Same rule: an unlisted wire value throws rather than becoming Unknown.
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
