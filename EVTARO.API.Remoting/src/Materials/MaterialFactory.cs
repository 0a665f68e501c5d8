using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Materials
{
    /// <summary>
    /// Reads the material catalogs through the service; the client is held weakly, and once it is
    /// gone the reads return an empty sequence.
    /// </summary>
    internal sealed class MaterialFactory : IMaterialFactory
    {
        private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;

        internal MaterialFactory(EvtaroRpcService.EvtaroRpcServiceClient client)
        {
            _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
        }

        public async Task<IEnumerable<IMaterial>> GetMaterialsAsync(HeadCode headCode, MaterialType type, CancellationToken ct = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IMaterial>();
            }

            var request = new Rpc.Catalog.GetMaterialsRequest
            {
                HeadCode = headCode.ToRpc(),
                Type = type.ToRpc()
            };
            var response = await client.GetMaterialsAsync(request, cancellationToken: ct);
            return response.Materials.Select(material => (IMaterial)new Material(material)).ToList();
        }
    }
}
