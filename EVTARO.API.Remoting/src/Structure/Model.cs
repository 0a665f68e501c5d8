/*
 * Gives access to one structure model on the service, named by the Guid it was created with. Most
 * methods follow the same steps: recover the client from the weak reference, build a request
 * carrying the model Id, await one service call, and wrap each returned message in its API class.
 * List reads go through CreateRequest, so an index filter is optional. Loadcases, combinations,
 * envelopes and solver models are handed to static GetAsync helpers. A collected client ends each
 * method before any request is built, giving an empty sequence, null, false or no effect,
 * depending on the return type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Solver;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Structure model of a document. Every read is one call to the service; the client is held
    /// weakly, and once it is gone the reads return an empty sequence or null.
    /// </summary>
    internal sealed class Model : IModel
    {
        /// <summary>
        /// Weak, so the model does not keep the client object alive by itself; each method checks
        /// TryGetTarget first and then works on the strong local it gets.
        /// </summary>
        private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;

        internal Model(EvtaroRpcService.EvtaroRpcServiceClient client, Guid id)
        {
            _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            Id = id;
            // The factories receive the client directly rather than the weak reference kept here.
            SectionFactory = new Sections.SectionFactory(client);
            MaterialFactory = new Materials.MaterialFactory(client);
        }

        public Guid Id { get; }

        public Sections.ISectionFactory SectionFactory { get; }

        public Materials.IMaterialFactory MaterialFactory { get; }

        /// <summary>
        /// Null indices leave the request's indices empty, which asks for every entity.
        /// </summary>
        internal static Rpc.Structure.GetEntitiesRequest CreateRequest(Guid modelId, IEnumerable<int>? indices)
        {
            // Worked case: null and an empty array both leave Indices empty, so both produce the
            // same request that asks for every entity. new[] { 3, 7 } sends 3 and 7 in that order,
            // and duplicates are sent as given because AddRange does not remove them.
            var request = new Rpc.Structure.GetEntitiesRequest { ModelId = modelId.ToRpc() };
            if (indices != null)
            {
                request.Indices.AddRange(indices);
            }
            return request;
        }

        /// <summary>
        /// Returns null, not an empty collection, when the client is gone, so this result needs a
        /// null check even though the list reads in this class give an empty sequence in that case.
        /// </summary>
        public async Task<IEntityCollection> GetEntityCollectionAsync(EntityType entityType)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new Rpc.Structure.GetEntityCollectionRequest
            {
                ModelId = Id.ToRpc(),
                EntityType = entityType.ToRpc()
            };
            var response = await client.GetEntityCollectionAsync(request);
            // The requested entityType is kept alongside the count and valid indices from the
            // response; no type is read back from the reply.
            return new EntityCollection(entityType, response);
        }

        /// <summary>
        /// The pattern shared by the list reads below: indices and the cancellation token go into
        /// one call, and each wrapper takes its index from the message's Index field, not from its
        /// position in the reply.
        /// </summary>
        public async Task<IEnumerable<IConstructionPoint>> GetConstructionPointsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IConstructionPoint>();
            }

            var response = await client.GetConstructionPointsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            // ToList runs the Select now, so each ConstructionPoint is built once and enumerating
            // the returned sequence again does not call the constructors again.
            return response.ConstructionPoints.Select(point => (IConstructionPoint)new ConstructionPoint(point.Index, point)).ToList();
        }

        public async Task<IEnumerable<IConstructionPointGroup>> GetConstructionPointGroupsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IConstructionPointGroup>();
            }

            var response = await client.GetConstructionPointGroupsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.ConstructionPointGroups.Select(group => (IConstructionPointGroup)new ConstructionPointGroup(group.Index, group)).ToList();
        }

        /// <summary>
        /// Levels are returned as horizontal construction planes; GetFramesAsync and GetSlopesAsync
        /// below return the vertical and sloped planes in the same way.
        /// </summary>
        public async Task<IEnumerable<IHorizontalConstructionPlane>> GetLevelsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IHorizontalConstructionPlane>();
            }

            var response = await client.GetLevelsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Levels.Select(level => (IHorizontalConstructionPlane)new HorizontalConstructionPlane(level.Index, level)).ToList();
        }

        public async Task<IEnumerable<IVerticalConstructionPlane>> GetFramesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IVerticalConstructionPlane>();
            }

            var response = await client.GetFramesAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Frames.Select(frame => (IVerticalConstructionPlane)new VerticalConstructionPlane(frame.Index, frame)).ToList();
        }

        public async Task<IEnumerable<ISlopedConstructionPlane>> GetSlopesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlopedConstructionPlane>();
            }

            var response = await client.GetSlopesAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Slopes.Select(slope => (ISlopedConstructionPlane)new SlopedConstructionPlane(slope.Index, slope)).ToList();
        }

        /// <summary>
        /// Not async: when the client is alive, the task from Loadcase.GetAsync is returned as it
        /// is, with the model Id, indices and token passed along. When the client is gone, a
        /// completed task holding an empty sequence is returned.
        /// </summary>
        public Task<IEnumerable<ILoadcase>> GetLoadcaseAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult(Enumerable.Empty<ILoadcase>());
            }

            return Loadcase.GetAsync(client, Id, indices, cancellationToken);
        }

        /// <summary>
        /// Same shape as GetLoadcaseAsync, with Combination.GetAsync.
        /// </summary>
        public Task<IEnumerable<ICombination>> GetCombinationAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult(Enumerable.Empty<ICombination>());
            }

            return Combination.GetAsync(client, Id, indices, cancellationToken);
        }

        public Task<IEnumerable<IEnvelope>> GetEnvelopeAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult(Enumerable.Empty<IEnvelope>());
            }

            return Envelope.GetAsync(client, Id, indices, cancellationToken);
        }

        /// <summary>
        /// Unlike the wrappers above, each Member receives the strong client and the model Id, so
        /// it can later fetch its own spans and loadings.
        /// </summary>
        public async Task<IEnumerable<IMember>> GetMemberAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IMember>();
            }

            var response = await client.GetMembersAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Members.Select(member => (IMember)new Member(client, Id, member.Index, member)).ToList();
        }

        public async Task<IEnumerable<ISlab>> GetSlabsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlab>();
            }

            var response = await client.GetSlabsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Slabs.Select(slab => (ISlab)new Slab(slab.Index, slab)).ToList();
        }

        public async Task<IEnumerable<ISlabItem>> GetSlabItemsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlabItem>();
            }

            var response = await client.GetSlabItemsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.SlabItems.Select(slabItem => (ISlabItem)new SlabItem(slabItem.Index, slabItem)).ToList();
        }

        public async Task<IEnumerable<ISlabOpening>> GetSlabOpeningsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlabOpening>();
            }

            var response = await client.GetSlabOpeningsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.SlabOpenings.Select(opening => (ISlabOpening)new SlabOpening(opening.Index, opening)).ToList();
        }

        public async Task<IEnumerable<IRoof>> GetRoofsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IRoof>();
            }

            var response = await client.GetRoofsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Roofs.Select(roof => (IRoof)new Roof(roof.Index, roof)).ToList();
        }

        public async Task<IEnumerable<IStructuralWall>> GetStructuralWallsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IStructuralWall>();
            }

            var response = await client.GetStructuralWallsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.StructuralWalls.Select(wall => (IStructuralWall)new StructuralWall(wall.Index, wall)).ToList();
        }

        public async Task<IEnumerable<ISlabPatch>> GetSlabPatchesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlabPatch>();
            }

            var response = await client.GetSlabPatchesAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.SlabPatches.Select(patch => (ISlabPatch)new SlabPatch(patch.Index, patch)).ToList();
        }

        public async Task<IEnumerable<IWindWall>> GetWindWallsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IWindWall>();
            }

            var response = await client.GetWindWallsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.WindWalls.Select(windWall => (IWindWall)new WindWall(windWall.Index, windWall)).ToList();
        }

        public async Task<IEnumerable<ISupport>> GetSupportsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISupport>();
            }

            var response = await client.GetSupportsAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            // Supports are built from the message alone, with no index argument, unlike the other
            // entity types read here.
            return response.Supports.Select(support => (ISupport)new Support(support)).ToList();
        }

        public async Task<IEnumerable<IPile>> GetPilesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IPile>();
            }

            var response = await client.GetPilesAsync(CreateRequest(Id, indices), cancellationToken: cancellationToken);
            return response.Piles.Select(pile => (IPile)new Pile(pile.Index, pile)).ToList();
        }

        /// <summary>
        /// The request is built and sent by Solver.Model.GetAsync, which receives the client, this
        /// model's Id and the analysis types.
        /// </summary>
        public Task<IEnumerable<Solver.IModel>> GetSolverModelsAsync(IEnumerable<AnalysisType> analysis)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult(Enumerable.Empty<Solver.IModel>());
            }

            return Solver.Model.GetAsync(client, Id, analysis);
        }

        public async Task<IConstructionPoint> CreateConstructionPointAsync(double x, double y, double z, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // The coordinates are sent as given; for example (0, 0, 3.5) sends X 0, Y 0, Z 3.5.
            // The index of the returned point comes from the reply's message, not from anything
            // sent.
            var request = new Rpc.Structure.CreateConstructionPointRequest
            {
                ModelId = Id.ToRpc(),
                Coordinates = new Rpc.Geometry.Point3d { X = x, Y = y, Z = z }
            };
            var response = await client.CreateConstructionPointAsync(request, cancellationToken: cancellationToken);
            // Built the same way as in GetConstructionPointsAsync, from the reply's message and
            // its own Index.
            return new ConstructionPoint(response.ConstructionPoint.Index, response.ConstructionPoint);
        }

        /// <summary>
        /// The section and material go by name; the service takes them from its catalog.
        /// </summary>
        public async Task<IMember> CreateMemberAsync(MemberType type, IConstructionPoint start, IConstructionPoint end, Sections.ISection? section, Materials.IMaterial? material, double rotationAngle, DegreeOfFreedom startReleases, DegreeOfFreedom endReleases, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // Endpoints go by their Id only, and no coordinates are sent. A null section sends an
            // empty SectionName. A null material sends an empty MaterialName and
            // MaterialType.Unknown, converted by Materials.EnumExtensions.ToRpc. Releases travel
            // as the int of the DegreeOfFreedom flags, so combined flags arrive as one bitwise OR
            // value, matching the cast MemberSpan applies when reading.
            var request = new Rpc.Structure.CreateMemberRequest
            {
                ModelId = Id.ToRpc(),
                Type = type.ToRpc(),
                StartPointId = start.Id.ToRpc(),
                EndPointId = end.Id.ToRpc(),
                SectionName = section?.LongName ?? "",
                MaterialName = material?.Name ?? "",
                MaterialType = Materials.EnumExtensions.ToRpc(material?.Type ?? Materials.MaterialType.Unknown),
                RotationAngle = rotationAngle,
                StartReleases = (int)startReleases,
                EndReleases = (int)endReleases
            };
            var response = await client.CreateMemberAsync(request, cancellationToken: cancellationToken);
            // Like the members from GetMemberAsync, the new Member gets the strong client and
            // model Id, so it can request its spans and loadings.
            return new Member(client, Id, response.Member.Index, response.Member);
        }

        public async Task<ISupport> CreateSupportAsync(IConstructionPoint point, DegreeOfFreedom restrained, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // restrained travels as the int of its DegreeOfFreedom flags, like the member
            // releases.
            var request = new Rpc.Structure.CreateSupportRequest
            {
                ModelId = Id.ToRpc(),
                PointId = point.Id.ToRpc(),
                Restrained = (int)restrained
            };
            var response = await client.CreateSupportAsync(request, cancellationToken: cancellationToken);
            return new Support(response.Support);
        }

        public async Task<ILoadcase> CreateLoadcaseAsync(string name, LoadcaseType type, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new Rpc.Loading.CreateLoadcaseRequest
            {
                ModelId = Id.ToRpc(),
                Name = name,
                Type = type.ToRpc()
            };
            var response = await client.CreateLoadcaseAsync(request, cancellationToken: cancellationToken);
            // The loadcase is built from the reply alone; no client is passed to it.
            return new Loadcase(response.Loadcase);
        }

        public async Task<ICombination> CreateCombinationAsync(string name, IEnumerable<KeyValuePair<ILoadcase, double>> terms, bool strength, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new Rpc.Loading.CreateCombinationRequest
            {
                ModelId = Id.ToRpc(),
                Name = name,
                Strength = strength
            };
            // The terms are split into two parallel lists filled in the same loop step, so the
            // factor at position i belongs to the loadcase id at position i. For terms (A, 1.2)
            // and (B, 1.6), the request carries [A.Id, B.Id] and [1.2, 1.6]. An empty terms
            // sequence sends both lists empty, and a loadcase listed twice is sent twice.
            foreach (var term in terms)
            {
                request.LoadcaseIds.Add(term.Key.Id.ToRpc());
                request.Factors.Add(term.Value);
            }
            var response = await client.CreateCombinationAsync(request, cancellationToken: cancellationToken);
            // Unlike Loadcase, Combination receives the client and model Id as well as the reply's
            // message.
            return new Combination(client, Id, response.Combination);
        }

        public async Task CreateMemberLoadAsync(IMemberSpan span, ILoadcase loadcase, Loading.Create.MemberLoadParams load, CancellationToken cancellationToken = default)
        {
            // Returns without sending anything when the client is gone; the task then completes
            // normally, the same as after a successful call.
            if (!_client.TryGetTarget(out var client))
            {
                return;
            }

            // Here the span is named by its own Id, not by member id and span index as
            // MemberSpan's queries do. Every field of MemberLoadParams is copied across, and the
            // three enums are converted by ToRpc.
            var request = new Rpc.Loading.CreateMemberLoadRequest
            {
                ModelId = Id.ToRpc(),
                SpanId = span.Id.ToRpc(),
                LoadcaseId = loadcase.Id.ToRpc(),
                Type = load.Type.ToRpc(),
                Direction = load.Direction.ToRpc(),
                Measuring = load.Measuring.ToRpc(),
                StartPosition = load.StartPosition,
                EndPosition = load.EndPosition,
                StartValue = load.StartValue,
                EndValue = load.EndValue
            };
            await client.CreateMemberLoadAsync(request, cancellationToken: cancellationToken);
        }

        public async Task CreatePointLoadAsync(IConstructionPoint point, ILoadcase loadcase, double fx, double fy, double fz, double mx, double my, double mz, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return;
            }

            // The six values go into a single Force3d in the order given: fx, fy, fz into Fx, Fy,
            // Fz, and mx, my, mz into Mx, My, Mz.
            var request = new Rpc.Loading.CreatePointLoadRequest
            {
                ModelId = Id.ToRpc(),
                PointId = point.Id.ToRpc(),
                LoadcaseId = loadcase.Id.ToRpc(),
                Force = new Rpc.Solver.Force3d { Fx = fx, Fy = fy, Fz = fz, Mx = mx, My = my, Mz = mz }
            };
            // The reply is not read; the method completes once the service has answered.
            await client.CreatePointLoadAsync(request, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// False when the client is gone.
        /// </summary>
        public async Task<bool> RunAnalysisAsync(AnalysisType analysisType, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return false;
            }

            var request = new Rpc.Solver.RunAnalysisRequest
            {
                ModelId = Id.ToRpc(),
                AnalysisType = analysisType.ToRpc()
            };
            var response = await client.RunAnalysisAsync(request, cancellationToken: cancellationToken);
            // Solved comes straight from the reply. Because a collected client also gives false, a
            // false result alone does not say which of the two happened.
            return response.Solved;
        }
    }
}
