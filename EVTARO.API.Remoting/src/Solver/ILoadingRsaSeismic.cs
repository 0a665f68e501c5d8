using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a loading (rsa seismic)
    /// </summary>
    public interface ILoadingRsaSeismic
    {
        /// <summary>
        /// Rsa seismic modes
        /// </summary>
        IReadOnlyList<IRsaMode> Modes { get; }
        /// <summary>
        /// Get nodal displacements
        /// </summary>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(IEnumerable<int> indices);

        /// <summary>
        /// Get nodal forces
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
        /// <summary>
        /// Gets scaling factor for forces
        /// </summary>
        double ForcesScaleFactor { get; }
        /// <summary>
        /// Gets scaling factor for displacements
        /// </summary>
        double DisplacementsScaleFactor { get; }
    }
}
