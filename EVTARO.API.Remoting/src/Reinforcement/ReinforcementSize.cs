/*
 * Copies one reinforcement size from its wire data.
 */
using RPC = EVTARO.Rpc.Reinforcement;

namespace EVTARO.API.Remoting.Reinforcement
{
    internal sealed class ReinforcementSize : IReinforcementSize
    {
        internal ReinforcementSize(RPC.ReinforcementSizeData size)
        {
            // The nested grade data is wrapped in its own ReinforcementGrade here, so the grade is
            // read once, together with the size.
            Grade = new ReinforcementGrade(size.Grade);
            UserDefined = size.UserDefined;
            Size = size.Size;
            Description = size.Description;
        }

        public IReinforcementGrade Grade { get; }
        public bool UserDefined { get; }
        public string Size { get; }
        public string Description { get; }
    }
}
