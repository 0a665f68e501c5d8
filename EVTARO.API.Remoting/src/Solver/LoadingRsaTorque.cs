/*
 * Converts one loading's torque reply. Node loads become Force3DGlobal values keyed by node index,
 * and level amplifications become RsaAmplification objects keyed by their reference id, converted
 * to a Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class LoadingRsaTorque : ILoadingRsaTorque
    {
        internal LoadingRsaTorque(Rpc.Solver.LoadingRsaTorque loadingRsaTorque)
        {
            NodeLoad = loadingRsaTorque.NodeLoad.ToDictionary(item => item.Key, item => (Loading.IForce3DGlobal)new Loading.Force3DGlobal(item.Value));
            // Two amplifications with the same reference id make ToDictionary throw
            // ArgumentException.
            LevelAmplification = loadingRsaTorque.LevelAmplifications.ToDictionary(item => item.ReferenceId.ToApi(), item => (IRsaAmplification)new RsaAmplification(item.Amplification));
        }

        public IReadOnlyDictionary<int, Loading.IForce3DGlobal> NodeLoad { get; }

        public IReadOnlyDictionary<Guid, IRsaAmplification> LevelAmplification { get; }
    }
}
