/*
 * Copies one reinforcement grade from its wire data, converting the geometry and rib type enums
 * and keeping the rest as given; ReinforcementSize builds one for each size it wraps.
 */
using RPC = EVTARO.Rpc.Reinforcement;

namespace EVTARO.API.Remoting.Reinforcement
{
    internal sealed class ReinforcementGrade : IReinforcementGrade
    {
        internal ReinforcementGrade(RPC.ReinforcementGradeData grade)
        {
            Name = grade.Name;
            // Only Geometry and RibType are converted; the other fields are copied unchanged.
            Geometry = grade.Geometry.ToApi();
            Strength = grade.Strength;
            DetailingPrefix = grade.DetailingPrefix;
            UserDefined = grade.UserDefined;
            ElasticModulus = grade.ElasticModulus;
            PartialSafetyFactor = grade.PartialSafetyFactor;
            RibType = grade.RibType.ToApi();
        }

        public string Name { get; }
        public ReinforcementGeometry Geometry { get; }
        public double Strength { get; }
        public string DetailingPrefix { get; }
        public bool UserDefined { get; }
        public double ElasticModulus { get; }
        public double PartialSafetyFactor { get; }
        public ReinforcementRibType RibType { get; }
    }
}
