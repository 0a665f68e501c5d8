namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Decomposition type
    /// </summary>
    public enum DecompositionType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// One way
        /// </summary>
        OneWay,
        
        /// <summary>
        /// Two ways
        /// </summary>
        TwoWay
    }
}
