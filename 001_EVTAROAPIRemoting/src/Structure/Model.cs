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
        private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;

        internal Model(EvtaroRpcService.EvtaroRpcServiceClient client, Guid id)
        {
            _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            Id = id;
        }

        public Guid Id { get; }

        /// <summary>
        /// Null indices leave the request's indices empty, which asks for every entity.
        /// </summary>
        private Rpc.Structure.GetEntitiesRequest CreateRequest(IEnumerable<int> indices)
        {
            var request = new Rpc.Structure.GetEntitiesRequest { ModelId = Id.ToRpc() };
            if (indices != null)
            {
                request.Indices.AddRange(indices);
            }
            return request;
        }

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
            return new EntityCollection(entityType, response);
        }

        public async Task<IEnumerable<IConstructionPoint>> GetConstructionPointsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IConstructionPoint>();
            }

            var response = await client.GetConstructionPointsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.ConstructionPoints.Select(point => (IConstructionPoint)new ConstructionPoint(point.Index, point)).ToList();
        }

        public async Task<IEnumerable<IConstructionPointGroup>> GetConstructionPointGroupsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IConstructionPointGroup>();
            }

            var response = await client.GetConstructionPointGroupsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.ConstructionPointGroups.Select(group => (IConstructionPointGroup)new ConstructionPointGroup(group.Index, group)).ToList();
        }

        public async Task<IEnumerable<IHorizontalConstructionPlane>> GetLevelsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IHorizontalConstructionPlane>();
            }

            var response = await client.GetLevelsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Levels.Select(level => (IHorizontalConstructionPlane)new HorizontalConstructionPlane(level.Index, level)).ToList();
        }

        public async Task<IEnumerable<IVerticalConstructionPlane>> GetFramesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IVerticalConstructionPlane>();
            }

            var response = await client.GetFramesAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Frames.Select(frame => (IVerticalConstructionPlane)new VerticalConstructionPlane(frame.Index, frame)).ToList();
        }

        public async Task<IEnumerable<ISlopedConstructionPlane>> GetSlopesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlopedConstructionPlane>();
            }

            var response = await client.GetSlopesAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Slopes.Select(slope => (ISlopedConstructionPlane)new SlopedConstructionPlane(slope.Index, slope)).ToList();
        }

        public Task<IEnumerable<ILoadcase>> GetLoadcaseAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult(Enumerable.Empty<ILoadcase>());
            }

            return Loadcase.GetAsync(client, Id, indices, cancellationToken);
        }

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

        public async Task<IEnumerable<IMember>> GetMemberAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IMember>();
            }

            var response = await client.GetMembersAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Members.Select(member => (IMember)new Member(client, Id, member.Index, member)).ToList();
        }

        public async Task<IEnumerable<ISlab>> GetSlabsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlab>();
            }

            var response = await client.GetSlabsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Slabs.Select(slab => (ISlab)new Slab(slab.Index, slab)).ToList();
        }

        public async Task<IEnumerable<ISlabItem>> GetSlabItemsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlabItem>();
            }

            var response = await client.GetSlabItemsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.SlabItems.Select(slabItem => (ISlabItem)new SlabItem(slabItem.Index, slabItem)).ToList();
        }

        public async Task<IEnumerable<ISlabOpening>> GetSlabOpeningsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlabOpening>();
            }

            var response = await client.GetSlabOpeningsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.SlabOpenings.Select(opening => (ISlabOpening)new SlabOpening(opening.Index, opening)).ToList();
        }

        public async Task<IEnumerable<IRoof>> GetRoofsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IRoof>();
            }

            var response = await client.GetRoofsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Roofs.Select(roof => (IRoof)new Roof(roof.Index, roof)).ToList();
        }

        public async Task<IEnumerable<IStructuralWall>> GetStructuralWallsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IStructuralWall>();
            }

            var response = await client.GetStructuralWallsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.StructuralWalls.Select(wall => (IStructuralWall)new StructuralWall(wall.Index, wall)).ToList();
        }

        public async Task<IEnumerable<ISlabPatch>> GetSlabPatchesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISlabPatch>();
            }

            var response = await client.GetSlabPatchesAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.SlabPatches.Select(patch => (ISlabPatch)new SlabPatch(patch.Index, patch)).ToList();
        }

        public async Task<IEnumerable<IWindWall>> GetWindWallsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IWindWall>();
            }

            var response = await client.GetWindWallsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.WindWalls.Select(windWall => (IWindWall)new WindWall(windWall.Index, windWall)).ToList();
        }

        public async Task<IEnumerable<ISupport>> GetSupportsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<ISupport>();
            }

            var response = await client.GetSupportsAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Supports.Select(support => (ISupport)new Support(support)).ToList();
        }

        public async Task<IEnumerable<IPile>> GetPilesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IPile>();
            }

            var response = await client.GetPilesAsync(CreateRequest(indices), cancellationToken: cancellationToken);
            return response.Piles.Select(pile => (IPile)new Pile(pile.Index, pile)).ToList();
        }

        public Task<IEnumerable<Solver.IModel>> GetSolverModelsAsync(IEnumerable<AnalysisType> analysis)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult(Enumerable.Empty<Solver.IModel>());
            }

            return Solver.Model.GetAsync(client, Id, analysis);
        }
    }
}
