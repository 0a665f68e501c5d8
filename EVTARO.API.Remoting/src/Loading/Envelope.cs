using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using EVTARO.Rpc;

using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Loading
{
  /// <summary>
  /// Read-only view of one envelope: the identities of the combinations it groups.
  /// </summary>
  internal sealed class Envelope : IdentifiableAndIndexed, IEnvelope
  {
    private readonly List<Guid> _combinationIds;

    internal Envelope(Rpc.Loading.Envelope envelope) : base(envelope.Index, envelope.Id.ToApi())
    {
      Name = envelope.Name;
      UserName = envelope.UserName;
      ReferenceIndex = envelope.ReferenceIndex;
      _combinationIds = envelope.CombinationIds.Select(id => id.ToApi()).ToList();
    }

    /// <summary>
    /// Reads the envelopes of a structure model: all of them when indices is null or empty.
    /// </summary>
    internal static async Task<IEnumerable<IEnvelope>> GetAsync(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, IEnumerable<int>? indices, CancellationToken cancellationToken)
    {
      var request = Structure.Model.CreateRequest(modelId, indices);
      var response = await client.GetEnvelopesAsync(request, cancellationToken: cancellationToken);
      return response.Envelopes.Select(envelope => new Envelope(envelope)).ToList<IEnvelope>();
    }

    public EntityType EntityType => EntityType.Envelope;

    public string Name { get; }

    public string UserName { get; }

    public int ReferenceIndex { get; }

    public int Count => _combinationIds.Count;

    public Guid GetCombinationId(int index) => _combinationIds[index];
  }
}
