/*
 * Maps the RPC cracked option (Unknown, Yes, No, Auto) onto the API member of the same name.
 * Unlike the density and concrete type mappings, an unmapped value throws
 * InvalidOperationException, so a caller that catches only InvalidEnumArgumentException will not
 * see it.
 */
using System;

using CO = EVTARO.Rpc.Materials.CrackedOption;

namespace EVTARO.API.Remoting.Materials
{
    internal static partial class EnumExtensions
    {
        internal static CrackedOption ToApi(this CO crackedOption)
        {
            switch (crackedOption)
            {
                case CO.Unknown:
                    return CrackedOption.Unknown;
                case CO.Yes:
                    return CrackedOption.Yes;
                case CO.No:
                    return CrackedOption.No;
                case CO.Auto:
                    return CrackedOption.Auto;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
