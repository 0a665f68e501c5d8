using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Interface of a metal deck
    /// </summary>
    public interface IMetalDeck
    {
        /// <summary>
        /// Country
        /// </summary>
        Country Country { get; }
        /// <summary>
        /// Manufacturer
        /// </summary>
        string Manufacturer { get; }
        /// <summary>
        /// Reference
        /// </summary>
        string Reference { get; }
        /// <summary>
        /// Gauge
        /// </summary>
        string Gauge { get; }
        /// <summary>
        /// Size
        /// </summary>
        double Size { get; }
        /// <summary>
        /// Overall depth of sheet
        /// </summary>
        double OverallDepthOfSheet { get; }
        /// <summary>
        /// Maximum width of rib b1
        /// </summary>
        double MaximumWidthOfRibB1 { get; }
        /// <summary>
        /// Maximum width of rib b2
        /// </summary>
        double MaximumWidthOfRibB2 { get; }
        /// <summary>
        /// Mean width of trough
        /// </summary>
        double MeanWidthOfTrough { get; }
        /// <summary>
        /// Spacing of support angles at center-center
        /// </summary>
        double RibCenters { get; }
        /// <summary>
        /// Design strength of decking a × f'c × comp. factor
        /// </summary>
        double DesignStrengthOfDecking { get; }
        /// <summary>
        /// Cover width
        /// </summary>
        double CoverWidth { get; }
    }
}
