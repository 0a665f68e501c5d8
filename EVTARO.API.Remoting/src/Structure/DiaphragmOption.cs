namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Diaphragm option
    /// </summary>
    public enum DiaphragmOption
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Semi-rigid
        /// </summary>
        SemiRigid,

        /// <summary>
        /// Rigid
        /// </summary>
        Rigid
    }
}
