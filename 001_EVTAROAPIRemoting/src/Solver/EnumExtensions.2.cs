using System.ComponentModel;

namespace EVTARO.API.Remoting.Solver
{
    internal static partial class EnumExtensions
    {
        /// <summary>
        /// Wire-to-public only. An unlisted value throws InvalidEnumArgumentException.
        /// </summary>
        internal static CheckStatus ToApi(this Rpc.Solver.CheckStatus checkStatus)
        {
            switch (checkStatus)
            {
                case Rpc.Solver.CheckStatus.Unknown:
                    return CheckStatus.Unknown;
                case Rpc.Solver.CheckStatus.NotRequired:
                    return CheckStatus.NotRequired;
                case Rpc.Solver.CheckStatus.NotApplicable:
                    return CheckStatus.NotApplicable;
                case Rpc.Solver.CheckStatus.Pass:
                    return CheckStatus.Pass;
                case Rpc.Solver.CheckStatus.Warning:
                    return CheckStatus.Warning;
                case Rpc.Solver.CheckStatus.Fail:
                    return CheckStatus.Fail;
                case Rpc.Solver.CheckStatus.Invalid:
                    return CheckStatus.Invalid;
                case Rpc.Solver.CheckStatus.Beyond:
                    return CheckStatus.Beyond;
                case Rpc.Solver.CheckStatus.Error:
                    return CheckStatus.Error;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
