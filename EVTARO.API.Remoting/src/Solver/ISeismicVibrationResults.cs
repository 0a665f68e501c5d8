namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the seismic vibration results
    /// </summary>
    public interface ISeismicVibrationResults
    {
        /// <summary>
        /// Get fundamental period for the building
        /// </summary>
        /// <param name="direction">Building direction</param>
        /// <returns>double</returns>
        double GetFundamentalPeriod(BuildingDirection direction);

        /// <summary>
        /// Get fundamental period for the building independent of method thus (all different methods of calculations vary by small degrees).
        /// This period is used for stability checking purposes.
        /// </summary>
        /// <param name="direction">Building direction</param>
        double GetUnconstrainedFundamentalPeriod(BuildingDirection direction);
    }
}
