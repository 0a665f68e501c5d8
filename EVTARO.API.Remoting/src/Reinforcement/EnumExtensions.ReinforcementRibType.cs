/*
 * Maps the RPC reinforcement rib type onto the API member of the same name for its five members:
 * Unknown, Plain, Type1, Type2 and Deformed.
 */
using System.ComponentModel;

using RRT = EVTARO.Rpc.Enums.ReinforcementRibType;

namespace EVTARO.API.Remoting.Reinforcement
{
    internal static partial class EnumExtensions
    {
        internal static ReinforcementRibType ToApi(this RRT reinforcementRibType)
        {
            switch (reinforcementRibType)
            {
                case RRT.Unknown:
                    return ReinforcementRibType.Unknown;
                case RRT.Plain:
                    return ReinforcementRibType.Plain;
                case RRT.Type1:
                    return ReinforcementRibType.Type1;
                case RRT.Type2:
                    return ReinforcementRibType.Type2;
                case RRT.Deformed:
                    return ReinforcementRibType.Deformed;
                // Unmapped values throw InvalidEnumArgumentException, so a rib type added on the
                // RPC side fails here until a case is written for it.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
