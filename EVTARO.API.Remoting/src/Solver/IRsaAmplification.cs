namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Level amplification
    /// </summary>
    public interface IRsaAmplification
    {
        /// <summary>
        /// Seismic amplification factor
        /// </summary>
        int SeismicFactor { get; }

        /// <summary>
        /// Torsional amplification factor
        /// </summary>
        int TorsionFactor { get; }

        /// <summary>
        /// Delta minimum for amplification range
        /// </summary>
        double DeltaMinimum { get; }

        /// <summary>
        /// Delta maximum for amplification range
        /// </summary>
        double DeltaMaximum { get; }

        /// <summary>
        /// Delta average for amplification range
        /// </summary>
        double DeltaAverage { get; }

        /// <summary>
        /// Ax value calculated for amplification range
        /// </summary>
        double AxCalculated { get; }

        /// <summary>
        /// Ax value used for amplification range
        /// </summary>
        double AxUsed { get; }
    }
}
