/*
 * Maps the API MaterialType to the wire enum member of the same name, one case per value, for
 * catalog requests such as MaterialFactory's.
 */
using System;
using RPC = EVTARO.Rpc.Materials;

namespace EVTARO.API.Remoting.Materials
{
    internal static partial class EnumExtensions
    {
        internal static RPC.MaterialType ToRpc(this MaterialType materialType)
        {
            switch (materialType)
            {
                case MaterialType.Unknown:
                    return RPC.MaterialType.Unknown;
                case MaterialType.Steel:
                    return RPC.MaterialType.Steel;
                case MaterialType.Concrete:
                    return RPC.MaterialType.Concrete;
                case MaterialType.Timber:
                    return RPC.MaterialType.Timber;
                case MaterialType.General:
                    return RPC.MaterialType.General;
                case MaterialType.ColdFormed:
                    return RPC.MaterialType.ColdFormed;
                case MaterialType.ColdRolled:
                    return RPC.MaterialType.ColdRolled;
                default:
                    // A value with no case, such as an integer cast to MaterialType, throws
                    // InvalidOperationException rather than being sent.
                    throw new InvalidOperationException();
            }
        }
    }
}
