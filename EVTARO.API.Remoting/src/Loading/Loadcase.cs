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
  /// Read-only view of one loadcase; every value is copied from the message in the constructor.
  /// </summary>
  internal sealed class Loadcase : IdentifiableAndIndexed, ILoadcase
  {
    internal Loadcase(Rpc.Loading.Loadcase loadcase) : base(loadcase.Index, loadcase.Id.ToApi())
    {
      Name = loadcase.Name;
      UserName = loadcase.UserName;
      ReferenceIndex = loadcase.ReferenceIndex;
      Type = loadcase.Type.ToApi();
      ExtendedType = loadcase.ExtendedType.ToApi();
      Speciality = loadcase.Speciality.ToApi();
      LiveLoadReductions = loadcase.LiveLoadReductions;
      LongTerm = loadcase.LongTerm;
    }

    /// <summary>
    /// Reads the loadcases of a structure model: all of them when indices is null or empty.
    /// </summary>
    internal static async Task<IEnumerable<ILoadcase>> GetAsync(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, IEnumerable<int>? indices, CancellationToken cancellationToken)
    {
      var request = Structure.Model.CreateRequest(modelId, indices);
      var response = await client.GetLoadcasesAsync(request, cancellationToken: cancellationToken);
      return response.Loadcases.Select(loadcase => new Loadcase(loadcase)).ToList<ILoadcase>();
    }

    public EntityType EntityType => EntityType.Loadcase;

    public string Name { get; }

    public string UserName { get; }

    public int ReferenceIndex { get; }

    public LoadcaseType Type { get; }

    public ExtendedLoadcaseType ExtendedType { get; }

    public LoadcaseSpeciality Speciality { get; }

    public bool LiveLoadReductions { get; }

    public double LongTerm { get; }
  }
}
