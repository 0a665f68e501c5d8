using System;
using System.Threading.Tasks;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the node
    /// </summary>
    public interface INode : IIndexed
    {
        /// <summary>
        /// Degree of freedom
        /// </summary>
        DegreeOfFreedom DOF { get; }

        /// <summary>
        /// Cartesian coordinate of the node in global axis system
        /// </summary>
        IPoint3D Coordinates { get; }

        /// <summary>
        /// P-Delta
        /// </summary>
        bool IsPDelta { get; }

        /// <summary>
        /// Index of the diaphragm panel
        /// </summary>
        int DiaphragmId { get; }

        /// <summary>
        /// Exclude node from diaphragm panel calculations
        /// </summary>
        bool ExcludedFromDiaphragm { get; }

        /// <summary>
        /// Count of attached 1d-elements
        /// </summary>
        int CountOfElement1D { get; }

        /// <summary>
        /// Retrieve 1d element by index
        /// </summary>
        /// <param name="index">Zero-based index of the 1d-element</param>
        /// <returns></returns>
        int GetElement1D(int index);

        /// <summary>
        /// Count of attached 2d-elements
        /// </summary>
        int CountOfElement2D { get; }

        /// <summary>
        /// Retrieve 2d element by case index
        /// </summary>
        /// <param name="index">Zero-based index of the 2d-element</param>
        /// <returns></returns>
        int GetElement2D(int index);

        /// <summary>
        /// Determines whether specified support exists on the node
        /// </summary>
        /// <param name="supportType">Support type</param>
        bool HasSupport(SupportType supportType);

        /// <summary>
        /// Retrieve specified support of the node
        /// </summary>
        /// <param name="supportType">Support type</param>
        ISupport GetSupport(SupportType supportType);

        /// <summary>
        /// Whether the node acts as a support. This is distinct from HasSupport, which asks about
        /// one SupportType.
        /// </summary>
        bool IsSupporting { get; }

        /// <summary>
        /// Ground support
        /// </summary>
        ISupportData GetSupportData();

        /// <summary>
        /// Constraint state
        /// </summary>
        bool IsConstrained { get; }

        /// <summary>
        /// Constraint in specified direction of specified node
        /// </summary>
        /// <param name="dof">Degree of Freedom</param>
        int GetDirectionConstraint(DegreeOfFreedom dof);

        /// <summary>
        /// Master state
        /// </summary>
        bool IsMaster { get; }

        /// <summary>
        /// Count of constrained nodes
        /// </summary>
        int CountOfConstrainedNodes { get; }

        /// <summary>
        /// Retrieve constrained nodes by index
        /// </summary>
        /// <param name="index">Zero-based index of the constrained nodes</param>
        /// <returns></returns>
        int GetConstrainedNode(int index);

        /// <summary>
        /// Get the summed support reactions from underlying span ends and nodal supports
        /// </summary>
        /// <param name="analysisType">Analysis type</param>
        /// <param name="loadingId">Loading guid</param>
        /// <param name="reduceAxialLoad">Reduced torsion effect for the axial loading </param>
        Task<IForce3DGlobal> GetSupportReactionAsync(AnalysisType analysisType, Guid loadingId, bool reduceAxialLoad);
    }
}
