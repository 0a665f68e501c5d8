using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Mesh element of a panel. Its node count is variable, so nodes are read by zero-based index
    /// below CountOfNodes. Panel refers back to the source panel's index.
    /// </summary>
    public interface IElement2D : IIndexed
    {
        /// <summary>
        /// Count of nodes
        /// </summary>
        int CountOfNodes { get; }

        /// <summary>
        /// Retrieve node by index
        /// </summary>
        /// <param name="index">Zero-based index of the node</param>
        /// <returns></returns>
        int GetNode(int index);

        /// <summary>
        /// Source panel index
        /// </summary>
        int Panel { get; }

        /// <summary>
        /// Quality
        /// </summary>
        double Quality { get; }

    }
}
