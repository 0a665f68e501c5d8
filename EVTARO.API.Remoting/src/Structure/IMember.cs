using System.Threading.Tasks;
using System.Threading;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Solver;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Interface of the member entity
    /// </summary>
    public interface IMember : IEntity, IIndexed, IIdentifiable
    {
        /// <summary>
        /// Member name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Member type
        /// </summary>
        MemberType Type { get; }

        /// <summary>
        /// Material type
        /// </summary>
        MaterialType MaterialType { get; }

        /// <summary>
        /// Count of spans in the member
        /// </summary>
        int SpanCount { get; }

        /// <summary>
        /// Retrieve span by index
        /// </summary>
        /// <param name="index">Zero-based index of the span</param>
        Task<IMemberSpan> GetSpanAsync(int index);

        /// <summary>
        /// Angle between x-axis of construction plane and major-axis of a member.
        /// </summary>
        double RotationAngle { get; }

        /// <summary>
        /// Construction method
        /// </summary>
        MemberConstruction Construction { get; }

        /// <summary>
        /// Bending fabrication
        /// </summary>
        MemberFabrication Fabrication { get; }

        /// <summary>
        /// Include gravity load only in model
        /// </summary>
        bool GravityOnly { get; }

        /// <summary>
        /// Member included into structure sizing
        /// </summary>
        bool AutoDesign { get; }

        /// <summary>
        /// Get results of the loading
        /// </summary>
        /// <param name="loadingId">Loading identifier</param>
        /// <param name="analysisType">Analysis Type</param>
        /// <param name="loadingResultType">Result type selector</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns></returns>
        Task<IMemberLoading> GetLoadingAsync(System.Guid loadingId, AnalysisType analysisType, LoadingResultType loadingResultType, CancellationToken cancellationToken = default);
    }
}
