namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Spring stiffness
    /// </summary>
    public enum SpringStiffness
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Release
        /// </summary>
        Release,

        /// <summary>
        /// Spring linear
        /// </summary>
        SpringLinear,

        /// <summary>
        /// Spring non-linear
        /// </summary>
        SpringNonLinear,

        /// <summary>
        /// Fixed
        /// </summary>
        Fixed,

        /// <summary>
        /// Nominally pinned
        /// </summary>
        NominallyPinned,

        /// <summary>
        /// Nominally fixed
        /// </summary>
        NominallyFixed,

        /// <summary>
        /// Partially fixed
        /// </summary>
        PartiallyFixed
    }
}
