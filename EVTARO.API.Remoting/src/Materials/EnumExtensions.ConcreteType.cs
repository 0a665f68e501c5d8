/*
 * Maps the RPC concrete type (Unknown, Normal or Lightweight) onto the API member of the same
 * name. Any other underlying value throws InvalidEnumArgumentException, so a new RPC member must
 * get a case here before it can be converted.
 */
using System.ComponentModel;

using CT = EVTARO.Rpc.Materials.ConcreteType;

namespace EVTARO.API.Remoting.Materials
{
    internal static partial class EnumExtensions
    {
        internal static ConcreteType ToApi(this CT concreteType)
        {
            switch (concreteType)
            {
                case CT.Unknown:
                    return ConcreteType.Unknown;
                case CT.Normal:
                    return ConcreteType.Normal;
                case CT.Lightweight:
                    return ConcreteType.Lightweight;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
