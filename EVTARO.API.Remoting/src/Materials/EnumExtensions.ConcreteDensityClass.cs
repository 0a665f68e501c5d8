/*
 * Maps the RPC concrete density class onto the API member of the same name, with one case each for
 * Unknown and for Class20 down to Class10 in steps of two.
 */
using System.ComponentModel;

using CDC = EVTARO.Rpc.Materials.ConcreteDensityClass;

namespace EVTARO.API.Remoting.Materials
{
    internal static partial class EnumExtensions
    {
        internal static ConcreteDensityClass ToApi(this CDC concreteDensityClass)
        {
            switch (concreteDensityClass)
            {
                case CDC.Unknown:
                    return ConcreteDensityClass.Unknown;
                case CDC.Class20:
                    return ConcreteDensityClass.Class20;
                case CDC.Class18:
                    return ConcreteDensityClass.Class18;
                case CDC.Class16:
                    return ConcreteDensityClass.Class16;
                case CDC.Class14:
                    return ConcreteDensityClass.Class14;
                case CDC.Class12:
                    return ConcreteDensityClass.Class12;
                case CDC.Class10:
                    return ConcreteDensityClass.Class10;
                // Any value outside these seven cases, such as an integer cast to the RPC enum,
                // throws InvalidEnumArgumentException instead of being passed through.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
