using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of diaphragm
    /// </summary>
    public interface IDiaphragm : IIndexed
    {
        /// <summary>
        /// Count of nodes that are part of diaphragm
        /// </summary>
        int CountOfNodes { get; }

        /// <summary>
        /// Retrieve specific node by index
        /// </summary>
        /// <param name="index">Zero-based index of the node</param>
        /// <returns></returns>
        int GetNode(int index);

        /// <summary>
        /// Master node of diaphragm
        /// </summary>
        int MasterNode { get; }
    }
}
