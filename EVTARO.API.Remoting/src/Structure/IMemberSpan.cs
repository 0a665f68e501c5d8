using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;
using EVTARO.API.Remoting.Solver;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Interface of the member span
    /// </summary>
    public interface IMemberSpan : IIdentifiable, IHaveMaterial
    {
        /// <summary>
        /// Designed slab width in case for flat slabs
        /// </summary>
        ISegment3D DesignSegment { get; }

        /// <summary>
        /// Curved state
        /// </summary>
        CurvedOption Curved { get; }

        /// <summary>
        /// Curve eccentric
        /// </summary>
        double CurvedEccentricity { get; }

        /// <summary>
        /// Start point coordinates
        /// </summary>
        IPoint3D StartPoint { get; }

        /// <summary>
        /// End point coordinates
        /// </summary>
        IPoint3D EndPoint { get; }

        /// <summary>
        /// Length
        /// </summary>
        double Length { get; }

        /// <summary>
        /// Constant extended section
        /// </summary>
        IExtendedSection ExtendedSection { get; }

        /// <summary>
        /// Angle between x-axis of construction plane and major-axis of a member span
        /// </summary>
        double RotationAngle { get; }

        /// <summary>
        /// Start node offset, major
        /// </summary>
        double StartMajorOffset { get; }

        /// <summary>
        /// Start node offset, minor
        /// </summary>
        double StartMinorOffset { get; }

        /// <summary>
        /// End node offset, major
        /// </summary>
        double EndMajorOffset { get; }

        /// <summary>
        /// End node offset, minor
        /// </summary>
        double EndMinorOffset { get; }

        /// <summary>
        /// Concrete type
        /// </summary>
        ConcreteType ConcreteType { get; }

        /// <summary>
        /// Concrete density class
        /// </summary>
        ConcreteDensityClass ConcreteDensityClass { get; }

        /// <summary>
        /// Start point degree of freedom
        /// </summary>
        DegreeOfFreedom StartPointDegreesOfFreedom { get; }

        /// <summary>
        /// End point degree of freedom
        /// </summary>
        DegreeOfFreedom EndPointDegreesOfFreedom { get; }

        /// <summary>
        /// Building direction
        /// </summary>
        BuildingDirection Direction { get; }

        /// <summary>
        /// Get mesh for the analysis of this span
        /// </summary>
        /// <param name="analysisType">Type of analysis</param>
        Task<IEnumerable<IElement1D>> GetSolverElementsAsync(AnalysisType analysisType);

        /// <summary>
        /// Get reaction at end of the span on support
        /// </summary>
        /// <param name="endIndex">Zero-based index of the end of the span</param>
        /// <param name="analysisType">Type of analysis</param>
        /// <param name="loadingId">Loading guid</param>
        /// <param name="reduceAxialLoad">Reduced torsion effect for the axial loading</param>
        Task<IEnumerable<IForce3DGlobal>> GetSupportReactionAsync(int endIndex, AnalysisType analysisType, Guid loadingId, bool reduceAxialLoad);

        /// <summary>
        /// Get end force of the span in local axis system
        /// </summary>
        /// <param name="endIndex">Zero-based index of the end of the span</param>
        /// <param name="analysisType">Type of analysis</param>
        /// <param name="loadingId">Loading guid</param>
        /// <param name="lrt">Result activities selector</param>
        Task<IForce3DLocal> GetEndForceAsync(int endIndex, AnalysisType analysisType, Guid loadingId, LoadingResultType lrt);
    }
}
