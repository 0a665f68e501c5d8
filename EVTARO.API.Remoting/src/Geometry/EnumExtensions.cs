/*
 * Converts geometry enums between the RPC layer (EVTARO.Rpc.Geometry) and the remoting API layer
 * by naming each member explicitly rather than casting, so the result does not depend on the two
 * enums sharing numeric values. Location and SegmentType convert only from RPC to API, while
 * Orientation converts both ways. Any value without a matching case throws
 * InvalidEnumArgumentException instead of passing through.
 */
using System.ComponentModel;
using SegmentTypeApi = EVTARO.API.Remoting.Geometry.SegmentType;

namespace EVTARO.API.Remoting.Geometry
{
    internal static class EnumExtensions
    {
        internal static Location ToApi(this EVTARO.Rpc.Geometry.Location location)
        {
            switch (location)
            {
                case EVTARO.Rpc.Geometry.Location.Unknown:
                    return EVTARO.API.Remoting.Geometry.Location.Unknown;
                case EVTARO.Rpc.Geometry.Location.Start:
                    return EVTARO.API.Remoting.Geometry.Location.Start;
                case EVTARO.Rpc.Geometry.Location.End:
                    return EVTARO.API.Remoting.Geometry.Location.End;
                case EVTARO.Rpc.Geometry.Location.Centre:
                    return EVTARO.API.Remoting.Geometry.Location.Centre;
                default:
                    // Reached by any numeric value cast into the RPC Location that is not one of
                    // the four members listed above.
                    throw new InvalidEnumArgumentException();
            }
        }

        internal static Orientation ToApi(this EVTARO.Rpc.Geometry.Orientation orientation)
        {
            switch (orientation)
            {
                case EVTARO.Rpc.Geometry.Orientation.Unknown:
                    return EVTARO.API.Remoting.Geometry.Orientation.Unknown;
                case EVTARO.Rpc.Geometry.Orientation.Clockwise:
                    return EVTARO.API.Remoting.Geometry.Orientation.Clockwise;
                case EVTARO.Rpc.Geometry.Orientation.Counterclockwise:
                    return EVTARO.API.Remoting.Geometry.Orientation.Counterclockwise;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Inverse of the Orientation ToApi above, so converting Clockwise to the API and back
        /// yields Clockwise again, and likewise for Unknown and Counterclockwise.
        /// </summary>
        internal static EVTARO.Rpc.Geometry.Orientation ToRpc(this EVTARO.API.Remoting.Geometry.Orientation orientation)
        {
            switch (orientation)
            {
                case EVTARO.API.Remoting.Geometry.Orientation.Unknown:
                    return EVTARO.Rpc.Geometry.Orientation.Unknown;
                case EVTARO.API.Remoting.Geometry.Orientation.Clockwise:
                    return EVTARO.Rpc.Geometry.Orientation.Clockwise;
                case EVTARO.API.Remoting.Geometry.Orientation.Counterclockwise:
                    return EVTARO.Rpc.Geometry.Orientation.Counterclockwise;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        internal static SegmentTypeApi ToApi(this EVTARO.Rpc.Geometry.SegmentType segmentType)
        {
            switch (segmentType)
            {
                case EVTARO.Rpc.Geometry.SegmentType.Unknown:
                    return SegmentTypeApi.Unknown;
                case EVTARO.Rpc.Geometry.SegmentType.Line:
                    return SegmentTypeApi.Line;
                case EVTARO.Rpc.Geometry.SegmentType.Arc:
                    return SegmentTypeApi.Arc;
                default:
                    // Only Unknown, Line and Arc are mapped, so any other RPC segment value fails
                    // here.
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
