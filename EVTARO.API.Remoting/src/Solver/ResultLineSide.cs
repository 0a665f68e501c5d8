namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Type of side for result line calculations
    /// </summary>
    public enum ResultLineSide
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Left of result line
        /// </summary>
        Left,
        /// <summary>
        /// Right of result line
        /// </summary>
        Right
    }
}
