/*
 * Maps the RPC material type onto the API MaterialType member of the same name for Unknown, Steel,
 * Concrete, Timber, General, ColdFormed and ColdRolled. Material's constructor uses it for its
 * Type property.
 */
using System;
using RPC = EVTARO.Rpc.Materials;

namespace EVTARO.API.Remoting.Materials
{
    internal static partial class EnumExtensions
    {
        internal static MaterialType ToApi(this RPC.MaterialType materialType)
        {
            switch (materialType)
            {
                case RPC.MaterialType.Unknown:
                    return MaterialType.Unknown;
                case RPC.MaterialType.Steel:
                    return MaterialType.Steel;
                case RPC.MaterialType.Concrete:
                    return MaterialType.Concrete;
                case RPC.MaterialType.Timber:
                    return MaterialType.Timber;
                case RPC.MaterialType.General:
                    return MaterialType.General;
                case RPC.MaterialType.ColdFormed:
                    return MaterialType.ColdFormed;
                case RPC.MaterialType.ColdRolled:
                    return MaterialType.ColdRolled;
                // A value outside the seven cases throws InvalidOperationException. The exception
                // propagates out of the Material constructor, so no Material is built.
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
