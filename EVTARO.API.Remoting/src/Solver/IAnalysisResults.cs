using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Entry point to every analysis result set of a model. Each getter returns the results of one
    /// analysis kind; which ones hold solved loadings is found through their own
    /// GetSolvedLoadingAsync.
    /// </summary>
    public interface IAnalysisResults
    {
        /// <summary>
        /// Get results of a Linear analysis
        /// </summary>
        Task<IAnalysis3DResults> GetAnalysis3DAsync();
        /// <summary>
        /// Get results of a Vibration analysis
        /// </summary>
        Task<IVibrationResults> GetVibrationAsync();
        /// <summary>
        /// Get results of a Seismic vibration analysis
        /// </summary>
        Task<ISeismicVibrationResults> GetSeismicVibrationAsync();
        /// <summary>
        /// Get results of a Buckling analysis
        /// </summary>
        Task<IBucklingResults> GetBucklingAsync();
        /// <summary>
        /// Get results of a Rsa torque analysis
        /// </summary>
        Task<IRsaTorqueResults> GetRsaTorqueAsync();
        /// <summary>
        /// Get results of a Rsa seismic analysis
        /// </summary>
        Task<IRsaSeismicResults> GetRsaSeismicAsync();
    }
}
