namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Selects which collection GetEntityCollectionAsync returns. The numbers are explicit, so
    /// existing values must keep their numbers. Unknown is 0, the default of an unset value.
    /// </summary>
    public enum ModelEntityType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Node
        /// </summary>
        Node = 1,

        /// <summary>
        /// Element1d
        /// </summary>
        Element1d = 2,

        /// <summary>
        /// Element2d
        /// </summary>
        Element2d = 3,

        /// <summary>
        /// Panel
        /// </summary>
        Panel = 4,

        /// <summary>
        /// Diaphragm
        /// </summary>
        Diaphragm = 5,

        /// <summary>
        /// Result line
        /// </summary>
        ResultLine = 6,

        /// <summary>
        /// Wall line
        /// </summary>
        WallLine = 7
    }
}
