namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Panel type
    /// </summary>
    public enum PanelType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Bending and membrane
        /// </summary>
        Shell,

        /// <summary>
        /// Membrane
        /// </summary>
        Membrane,

        /// <summary>
        /// Bending
        /// </summary>
        Bending,

        /// <summary>
        /// Semi-rigid
        /// </summary>
        SemiRigid,

        /// <summary>
        /// Wall
        /// </summary>
        Wall
    }
}
