/*
 * Copies a spring stiffness message into a read-only object. The spring type is converted to the
 * API enum with ToApi, while the stiffness values, the tension and compression limits, and the
 * nominally pinned and fixed percentages are copied as plain doubles.
 */
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    internal class StiffnessData : IStiffnessData
    {
        internal StiffnessData(global::EVTARO.Rpc.Solver.StiffnessData stiffnessData)
        {
            Type = stiffnessData.SpringStiffness.ToApi();
            Stiffness = stiffnessData.Stiffness;
            StiffnessTension = stiffnessData.StiffnessTension;
            MaxForceTension = stiffnessData.MaxForceTension;
            StiffnessCompression = stiffnessData.StiffnessCompression;
            MaxForceCompression = stiffnessData.MaxForceCompression;
            // The two percentage values are copied as given, with no range check here.
            NominallyPinnedPercentage = stiffnessData.NominallyPinnedPercentage;
            NominallyFixedPercentage = stiffnessData.NominallyFixedPercentage;
        }

        public SpringStiffness Type { get; }

        public double Stiffness { get; }

        public double StiffnessTension { get; }

        public double MaxForceTension { get; }

        public double StiffnessCompression { get; }

        public double MaxForceCompression { get; }

        public double NominallyPinnedPercentage { get; }

        public double NominallyFixedPercentage { get; }
    }
}
