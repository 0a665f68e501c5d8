using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of Model
    /// </summary>
    public interface IModel
    {
        /// <summary>
        /// Unique identifier
        /// </summary>
        Guid Id { get; }
        /// <summary>
        /// Analysis type defined for the model
        /// </summary>
        AnalysisType AnalysisType { get; }
        /// <summary>
        /// Get entity collection for the specified entity type
        /// </summary>
        Task<IEntityCollection> GetEntityCollectionAsync(ModelEntityType entityType);
        /// <summary>
        /// Retrieve nodes by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of nodes</param>
        Task<IEnumerable<INode>> GetNodeAsync(IEnumerable<int> indices);

        /// <summary>
        /// Retrieve 1d-elements by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of 1d-elements</param>
        Task<IEnumerable<IElement1D>> GetElement1DAsync(IEnumerable<int> indices);

        /// <summary>
        /// Retrieve 2d-elements by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of 2d-elements</param>
        Task<IEnumerable<IElement2D>> GetElement2DAsync(IEnumerable<int> indices);

        /// <summary>
        /// Retrieve panels by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of panels</param>
        Task<IEnumerable<IPanel>> GetPanelAsync(IEnumerable<int> indices);

        /// <summary>
        /// Retrieve diaphragm by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of diaphragms</param>
        Task<IEnumerable<IDiaphragm>> GetDiaphragmAsync(IEnumerable<int> indices);

        /// <summary>
        /// Retrieve result lines by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of result lines</param>
        Task<IEnumerable<IResultLine>> GetResultLineAsync(IEnumerable<int> indices);

        /// <summary>
        /// Retrieve wall lines by specified indices
        /// </summary>
        /// <param name="indices">Zero-based indices of wall lines</param>
        Task<IEnumerable<IWallLine>> GetWallLineAsync(IEnumerable<int> indices);
        /// <summary>
        /// Get results of current model
        /// </summary>
        Task<IAnalysisResults> GetResultsAsync();
    }
}
