namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Indicates deck type
    /// </summary>
    public enum DeckType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Precast concrete planks (BHP Ducon, Budget Storey, Clarkson Bros, Coates Concrete, Coates Hire, Dunbar Ward, Fairview, Iplex, Prestress Services, Pronto, South Coast Precast Pty Ltd)
        /// </summary>
        PrecastConcretePlanks,

        /// <summary>
        /// Precast concrete planks combined (BHP CDHP)
        /// </summary>
        PrecastConcretePlanksCombined,

        /// <summary>
        /// Omniar 130 Plus+ (Concast)
        /// </summary>
        Omniar,

        /// <summary>
        /// Steel plate
        /// </summary>
        SteelPlate,

        /// <summary>
        /// Timber
        /// </summary>
        Timber,

        /// <summary>
        /// Profiled metal decking
        /// </summary>
        ProfiledMetalDecking,

        /// <summary>
        /// Reinforced concrete (Australia)
        /// </summary>
        ReinforcedConcrete,

        /// <summary>
        /// Post tension (Australia)
        /// </summary>
        PostTension,

        /// <summary>
        /// General
        /// </summary>
        General
    }
}
