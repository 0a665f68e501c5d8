using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a linear analysis
    /// </summary>
    public interface IAnalysis3DResults
    {
        /// <summary>
        /// Get loading ids for which the results are available
        /// </summary>
        Task<IEnumerable<Guid>> GetSolvedLoadingAsync();

        /// <summary>
        /// Get the nodal displacements of the node entities
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the nodal forces of the support entities
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalForce>> GetNodalReactionAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the nodal forces of the slab
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalForce>> GetNodalSlabForceAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the nodal forces of the wall
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalForce>> GetNodalWallForceAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the end forces of 1D elements
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the 1D elements</param>
        Task<IEnumerable<IElementEndForces>> GetEndForcesAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the offset forces of 1D elements
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the 1D elements</param>
        Task<IEnumerable<IElementEndForces>> GetOffsetForcesAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the offset displacements of 1D elements
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the 1D elements</param>
        Task<IEnumerable<IElementOffsetDisplacements>> GetOffsetDisplacementsAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the nodal mesh forces of the slab
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="indices">Indices of the nodes</param>
        Task<IEnumerable<INodalMeshForces>> GetNodalMeshForcesAsync(Guid id, IEnumerable<int> indices);

        /// <summary>
        /// Get the forces of the result lines
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the result lines</param>
        Task<IEnumerable<IResultLineForces>> GetResultLineForcesAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the forces of the wall lines
        /// </summary>
        /// <param name="id">Loading identifier</param>
        /// <param name="lrt">Load result type</param>
        /// <param name="indices">Indices of the wall lines</param>
        Task<IEnumerable<IWallLineForces>> GetWallLineForcesAsync(Guid id, LoadingResultType lrt, IEnumerable<int> indices);

        /// <summary>
        /// Get the maximum mesh forces over all nodes
        /// </summary>
        /// <param name="id">Loading identifier</param>
        Task<IMeshForces> GetMaxMeshForcesAsync(Guid id);

        /// <summary>
        /// Get the minimum mesh forces over all nodes
        /// </summary>
        /// <param name="id">Loading identifier</param>
        Task<IMeshForces> GetMinMeshForcesAsync(Guid id);

        /// <summary>
        /// Get drift check
        /// </summary>
        /// <param name="entityType">Entity type</param>
        /// <param name="entityIndex">Entity index</param>
        /// <returns></returns>
        Task<IDriftCheck> GetDriftCheckAsync(EntityType entityType, int entityIndex);
    }
}
