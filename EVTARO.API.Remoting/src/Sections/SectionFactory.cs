/*
 * Fetches a catalog's non-parametric sections for one head code and group in a single request and
 * wraps each returned section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Sections
{
    /// <summary>
    /// Reads the section catalogs through the service; the client is held weakly, and once it is
    /// gone the reads return an empty sequence.
    /// </summary>
    internal sealed class SectionFactory : ISectionFactory
    {
        private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;

        internal SectionFactory(EvtaroRpcService.EvtaroRpcServiceClient client)
        {
            _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
        }

        public async Task<IEnumerable<ISection>> GetNonParametricSectionsAsync(HeadCode headCode, SectionGroup group, CancellationToken ct = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISection>();
            }

            // Both enums are converted to their wire forms, and together they make up the whole
            // request.
            var request = new Rpc.Catalog.GetNonParametricSectionsRequest
            {
                HeadCode = headCode.ToRpc(),
                Group = group.ToRpc()
            };
            // The token is passed to the call itself, so cancelling aborts the request in flight.
            var response = await client.GetNonParametricSectionsAsync(request, cancellationToken: ct);
            // ToList converts the reply now, so the result does not rebuild sections on every
            // enumeration.
            return response.Sections.Select(section => (ISection)new Section(section)).ToList();
        }
    }
}
