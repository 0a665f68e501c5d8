using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of a rsa seismic mode
    /// </summary>
    public interface IRsaMode
    {
        /// <summary>
        /// Base shear
        /// </summary>
        double BaseShear { get; }
        /// <summary>
        /// Vibration mode serial number (starts at 1)
        /// </summary>
        int VibrationMode { get; }
        /// <summary>
        /// Frequency
        /// </summary>
        double Frequency { get; }
        /// <summary>
        /// Mass participated (for vibration modes)
        /// </summary>
        IVibrationMass ParticipationMass { get; }
        /// <summary>
        /// Get the nodal displacements
        /// </summary>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get the nodal forces
        /// </summary>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalForce>> GetNodalForcesAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get the end forces of 1D elements
        /// </summary>
        /// <param name="indices">Indices of the 1D elements</param>
        Task<IEnumerable<IElementEndForces>> GetEndForcesAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get the nodal mesh forces
        /// </summary>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalMeshForces>> GetNodalMeshForcesAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get the forces of the result lines
        /// </summary>
        /// <param name="indices">Indices of the result lines</param>
        Task<IEnumerable<IResultLineForces>> GetResultLineForcesAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get the forces of the wall lines
        /// </summary>
        /// <param name="indices">Indices of the wall lines</param>
        Task<IEnumerable<IWallLineForces>> GetWallLineForcesAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get the offset displacements of 1D elements
        /// </summary>
        /// <param name="indices">Indices of the 1D elements</param>
        Task<IEnumerable<IElementOffsetDisplacements>> GetOffsetDisplacementsAsync(IEnumerable<int> indices);
    }
}
