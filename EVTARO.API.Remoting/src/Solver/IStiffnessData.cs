using System;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of stiffness data
    /// </summary>
    public interface IStiffnessData
    {
        /// <summary>
        /// Spring type
        /// </summary>
        SpringStiffness Type { get; }
        /// <summary>
        /// Spring stiffness
        /// </summary>
        double Stiffness { get; }
        /// <summary>
        /// Spring stiffness for tensile load case
        /// </summary>
        double StiffnessTension { get; }
        /// <summary>
        /// Maximum tensile force
        /// </summary>
        double MaxForceTension { get; }
        /// <summary>
        /// Spring stiffness for compression load case
        /// </summary>
        double StiffnessCompression { get; }
        /// <summary>
        /// Maximum compression force
        /// </summary>
        double MaxForceCompression { get; }
        /// <summary>
        /// Nominally pinned percentage
        /// </summary>
        double NominallyPinnedPercentage { get; }
        /// <summary>
        /// Nominally fixed percentage
        /// </summary>
        double NominallyFixedPercentage { get; }
    }
}
