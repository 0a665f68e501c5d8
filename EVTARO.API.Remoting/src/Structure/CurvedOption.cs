namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Span curved option
    /// </summary>
    public enum CurvedOption
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Straight
        /// </summary>
        Straight,

        /// <summary>
        /// Major
        /// </summary>
        Major,

        /// <summary>
        /// Minor
        /// </summary>
        Minor
    }
}
