namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// One mode of a buckling result, read from ILoadingBuckling.Modes.
    /// </summary>
    public interface IBucklingMode
    {
        /// <summary>
        /// Load factor of the mode
        /// </summary>
        double LoadFactor { get; }
        /// <summary>
        /// Error on the load factor
        /// </summary>
        double Error { get; }
    }
}
