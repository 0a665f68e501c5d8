/*
 * Wraps one combination read from the server. GetAsync sends one request for the model and builds
 * a Combination per returned message, handing each the client and model id. The constructor copies
 * every scalar setting and converts enums and ids; the loadcase indices and factors are copied
 * into lists whose positions match. GetLoadcaseAsync later uses the stored client and model id to
 * fetch a single loadcase by its stored index.
 */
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
  /// Read-only view of one combination. Position i pairs the model loadcase index held at i with
  /// the factors held at i; the loadcase itself is read from the server on request.
  /// </summary>
  internal sealed class Combination : IdentifiableAndIndexed, ICombination
  {
    /// <summary>
    /// A weak reference, so holding a Combination does not keep the client from being collected.
    /// </summary>
    private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
    private readonly Guid _modelId;
    /// <summary>
    /// Loadcase indices into the model, by position within the combination; Count is the length of
    /// this list.
    /// </summary>
    private readonly List<int> _loadcaseIndices;
    /// <summary>
    /// Factors by the same position as _loadcaseIndices, so GetFactors(i) belongs to the loadcase
    /// that GetLoadcaseAsync(i) returns.
    /// </summary>
    private readonly List<LoadcaseFactors> _factors;

    internal Combination(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, Rpc.Loading.Combination combination) : base(combination.Index, combination.Id.ToApi())
    {
      _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
      _modelId = modelId;
      _loadcaseIndices = combination.LoadcaseIndices.ToList();
      _factors = combination.Factors.Select(factors => new LoadcaseFactors(factors)).ToList();
      Name = combination.Name;
      UserName = combination.UserName;
      ReferenceIndex = combination.ReferenceIndex;
      CombinationClass = combination.CombinationClass.ToApi();
      Active = combination.Active;
      Strength = combination.Strength;
      LiveLoadReductions = combination.LiveLoadReductions;
      Service = combination.Service;
      FactoringType = combination.FactoringType.ToApi();
      Kamplifier = combination.Kamplifier;
      KamplifierTarget = combination.KamplifierTarget.ToApi();
      AutoKamplifier = combination.AutoKamplifier;
      KamplifierSource = combination.KamplifierSource.ToApi();
      NhlX = combination.NhlX.ToApi();
      NhlY = combination.NhlY.ToApi();
      NhlStrengthFactorX = combination.NhlStrengthFactorX;
      NhlStrengthFactorY = combination.NhlStrengthFactorY;
      NhlServiceFactorX = combination.NhlServiceFactorX;
      NhlServiceFactorY = combination.NhlServiceFactorY;
      SLSId = combination.SlsId.ToApi();
    }

    /// <summary>
    /// Reads the combinations of a structure model: all of them when indices is null or empty.
    /// </summary>
    internal static async Task<IEnumerable<ICombination>> GetAsync(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, IEnumerable<int>? indices, CancellationToken cancellationToken)
    {
      var request = Structure.Model.CreateRequest(modelId, indices);
      var response = await client.GetCombinationsAsync(request, cancellationToken: cancellationToken);
      // ToList runs the projection now, so each message is converted once rather than on every
      // enumeration.
      return response.Combinations.Select(combination => new Combination(client, modelId, combination)).ToList<ICombination>();
    }

    public EntityType EntityType => EntityType.Combination;

    public string Name { get; }

    public string UserName { get; }

    public int ReferenceIndex { get; }

    public int Count => _loadcaseIndices.Count;

    /// <summary>
    /// Returns null when the client has been collected or the server has no loadcase at the
    /// stored index.
    /// </summary>
    public async Task<ILoadcase> GetLoadcaseAsync(int index)
    {
      if (!_client.TryGetTarget(out var client))
      {
        return null;
      }

      // Looks up the model loadcase index stored at this position and asks for just that one; an
      // index outside the list throws from the List indexer, and the call cannot be cancelled
      // because it passes CancellationToken.None.
      var loadcases = await Loadcase.GetAsync(client, _modelId, new[] { _loadcaseIndices[index] }, CancellationToken.None);
      // FirstOrDefault turns an empty reply into null.
      return loadcases.FirstOrDefault();
    }

    /// <summary>
    /// An index outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    public ILoadcaseFactors GetFactors(int index) => _factors[index];

    public CombinationClass CombinationClass { get; }

    public bool Active { get; }

    public bool Strength { get; }

    public bool LiveLoadReductions { get; }

    public bool Service { get; }

    public FactoringType FactoringType { get; }

    public double Kamplifier { get; }

    public KamplifierTarget KamplifierTarget { get; }

    public bool AutoKamplifier { get; }

    public KamplifierSource KamplifierSource { get; }

    public Tristate NhlX { get; }

    public Tristate NhlY { get; }

    public double NhlStrengthFactorX { get; }

    public double NhlStrengthFactorY { get; }

    public double NhlServiceFactorX { get; }

    public double NhlServiceFactorY { get; }

    public Guid SLSId { get; }
  }
}
