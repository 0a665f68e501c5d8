/*
 * Maps the RPC used-reinforcement choice (Unknown, Mesh, BarsXy, BarsX, BarsY) onto the API member
 * of the same name, one case per member. Any other value throws InvalidEnumArgumentException, so
 * the API enum never receives a value the switch did not name.
 */
using System.ComponentModel;

using URM = EVTARO.Rpc.Enums.UsedReinforcement;

namespace EVTARO.API.Remoting.Reinforcement
{
    internal static partial class EnumExtensions
    {
        internal static UsedReinforcement ToApi(this URM usedReinforcement)
        {
            switch (usedReinforcement)
            {
                case URM.Unknown:
                    return UsedReinforcement.Unknown;
                case URM.Mesh:
                    return UsedReinforcement.Mesh;
                case URM.BarsXy:
                    return UsedReinforcement.BarsXy;
                case URM.BarsX:
                    return UsedReinforcement.BarsX;
                case URM.BarsY:
                    return UsedReinforcement.BarsY;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
