using System;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Drift check of one entity, from IAnalysis3DResults.GetDriftCheckAsync. Every value is asked
    /// for per building direction. GetCriticalCombination names the governing combination, and the
    /// other getters give that combination's critical value, 1st and 2nd order drift and span text.
    /// CheckStatus covers the whole check.
    /// </summary>
    public interface IDriftCheck
    {
        /// <summary>
        /// Get critical combination Guid for the given <see cref="BuildingDirection"/>
        /// </summary>
        /// <param name="direction">Building direction</param>
        /// <returns>Guid of critical combination</returns>
        Guid GetCriticalCombination(BuildingDirection direction);
        /// <summary>
        /// Get value (including critical span info, 1st order and 2nd order values) of critical combination for the given <see cref="BuildingDirection"/>
        /// </summary>
        /// <param name="direction">Building direction</param>
        /// <returns>double</returns>
        double GetCriticalValue(BuildingDirection direction);
        /// <summary>
        /// Get 1st order drift for the given <see cref="BuildingDirection"/>
        /// </summary>
        /// <param name="direction">Building direction</param>
        /// <returns>double</returns>
        double GetFirstOrderDrift(BuildingDirection direction);
        /// <summary>
        /// Get 2nd order drift for the given <see cref="BuildingDirection"/>
        /// </summary>
        /// <param name="direction">Building direction</param>
        /// <returns>double</returns>
        double GetSecondOrderDrift(BuildingDirection direction);
        /// <summary>
        /// Get critical span info for the given <see cref="BuildingDirection"/>
        /// </summary>
        /// <param name="direction">Building direction</param>
        /// <returns>Span info</returns>
        string GetCriticalSpanInfo(BuildingDirection direction);
        /// <summary>
        /// Get check status
        /// </summary>
        CheckStatus CheckStatus { get; }
    }
}
