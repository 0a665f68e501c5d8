/*
 * Maps the RPC reinforcement geometry (Unknown, Bar, Mesh) onto the API member of the same name.
 * Any other underlying value, such as an integer cast to the enum, throws
 * InvalidEnumArgumentException rather than producing a default.
 */
using System.ComponentModel;

using RGM = EVTARO.Rpc.Enums.ReinforcementGeometry;

namespace EVTARO.API.Remoting.Reinforcement
{
    internal static partial class EnumExtensions
    {
        internal static ReinforcementGeometry ToApi(this RGM reinforcementGeometry)
        {
            switch (reinforcementGeometry)
            {
                case RGM.Unknown:
                    return ReinforcementGeometry.Unknown;
                case RGM.Bar:
                    return ReinforcementGeometry.Bar;
                case RGM.Mesh:
                    return ReinforcementGeometry.Mesh;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
