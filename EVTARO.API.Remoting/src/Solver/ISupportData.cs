using System;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of support data
    /// </summary>
    public interface ISupportData
    {
        /// <summary>
        /// Support type
        /// </summary>
        SupportType Type { get; }
        /// <summary>
        /// Stiffness data
        /// </summary>
        IStiffnessData GetStiffness(Direction direction);
        /// <summary>
        /// Rotational stiffness data
        /// </summary>
        IStiffnessData GetRotationalStiffness(Direction direction);
    }
}
