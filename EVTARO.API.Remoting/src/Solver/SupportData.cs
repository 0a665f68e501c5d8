/*
 * Converts a support data message into an object whose stiffnesses are looked up by Direction. The
 * constructor fills two EnumIndexedRefArray tables, one from the Stiffness fields and one from the
 * RotationalStiffness fields, each with a StiffnessData per direction. The two getters read those
 * tables by key, and the support type is converted once with ToApi.
 */
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal class SupportData : ISupportData
    {
        private readonly EnumIndexedRefArray<Direction, StiffnessData> _stiffness;
        private readonly EnumIndexedRefArray<Direction, StiffnessData> _rotationalStiffness;

        internal SupportData(global::EVTARO.Rpc.Solver.SupportData supportData)
        {
            Type = supportData.SupportType.ToApi();
            // The factory maps Major, Minor and Axial to their own stiffness messages and returns
            // null for any other Direction value.
            _stiffness = new EnumIndexedRefArray<Direction, StiffnessData>(direction =>
            {
                switch (direction)
                {
                    case Direction.Major:
                        return new StiffnessData(supportData.StiffnessMajor);
                    case Direction.Minor:
                        return new StiffnessData(supportData.StiffnessMinor);
                    case Direction.Axial:
                        return new StiffnessData(supportData.StiffnessAxial);
                    default:
                        return null;
                }
            });
            // Same mapping as above, but fed from the rotational stiffness fields.
            _rotationalStiffness = new EnumIndexedRefArray<Direction, StiffnessData>(direction =>
            {
                switch (direction)
                {
                    case Direction.Major:
                        return new StiffnessData(supportData.RotationalStiffnessMajor);
                    case Direction.Minor:
                        return new StiffnessData(supportData.RotationalStiffnessMinor);
                    case Direction.Axial:
                        return new StiffnessData(supportData.RotationalStiffnessAxial);
                    default:
                        return null;
                }
            });
        }

        public SupportType Type { get; }

        public IStiffnessData GetRotationalStiffness(Direction direction)
        {
            return _rotationalStiffness[direction];
        }

        public IStiffnessData GetStiffness(Direction direction)
        {
            return _stiffness[direction];
        }
    }
}
