namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Support Type
    /// </summary>
    public enum SupportType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Structure 3D support
        /// </summary>
        Structure3D = 1,

        /// <summary>
        /// Sub-model top support
        /// </summary>
        SubModelTop = 2,

        /// <summary>
        /// Sub-model bottom support
        /// </summary>
        SubModelBottom = 3
    }
}
