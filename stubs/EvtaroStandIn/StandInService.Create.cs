using Grpc.Core;
using EVTARO.Rpc;
using EVTARO.Rpc.Geometry;
using EVTARO.Rpc.Loading;
using EVTARO.Rpc.Sections;
using EVTARO.Rpc.Structure;
using Solver = EVTARO.Rpc.Solver;

namespace EvtaroStandIn;

/// <summary>
/// The creation calls: each adds to the open document what it is given, so that the reads return
/// it, and answers with what it added. Sections and materials come from the catalog by name.
/// </summary>
internal partial class StandInService
{
    public override Task<CreateConstructionPointResponse> CreateConstructionPoint(CreateConstructionPointRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            var point = new ConstructionPoint
            {
                Index = NextIndex(_document.ConstructionPoints.Select(e => e.Index)),
                Id = NewId(),
                Coordinates = request.Coordinates,
            };
            _document.ConstructionPoints.Add(point);
            return Task.FromResult(new CreateConstructionPointResponse { ConstructionPoint = point });
        }
    }

    // One span from the start point to the end point, holding every degree of freedom but the released ones.
    public override Task<CreateMemberResponse> CreateMember(CreateMemberRequest request, ServerCallContext context)
    {
        if (request.SectionName != "" && !_catalog.Sections.Any(e => e.LongName == request.SectionName))
        {
            throw new RpcException(new Status(StatusCode.NotFound, $"section {request.SectionName} is not in the catalog"));
        }
        var material = request.MaterialName == ""
            ? new EVTARO.Rpc.Materials.Material()
            : _catalog.Materials.FirstOrDefault(e => e.Name == request.MaterialName && e.Type == request.MaterialType)
                ?? throw new RpcException(new Status(StatusCode.NotFound, $"material {request.MaterialName} is not in the catalog"));
        lock (_lock)
        {
            var start = _document.ConstructionPoints.First(e => e.Id.Equals(request.StartPointId)).Coordinates;
            var end = _document.ConstructionPoints.First(e => e.Id.Equals(request.EndPointId)).Coordinates;
            var member = new Member
            {
                Index = NextIndex(_document.Members.Select(e => e.Member.Index)),
                Id = NewId(),
                Type = request.Type,
                MaterialType = material.Type,
                SpanCount = 1,
                RotationAngle = request.RotationAngle,
            };
            var span = new MemberSpan
            {
                Id = NewId(),
                DesignSegment = new Segment3d { Type = SegmentType.Line, Start = start, End = end },
                Curved = CurvedOption.Straight,
                StartPoint = start,
                EndPoint = end,
                Length = Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2) + Math.Pow(end.Z - start.Z, 2)),
                ExtendedSection = new ExtendedSection
                {
                    Type = ExtendedSectionType.Simple,
                    Name = request.SectionName,
                    SolverSection = new SolverSection(),
                    SpringSection = new SpringSection(),
                    LinkElementSection = new LinkElementSection { SpringX = new(), SpringY = new(), SpringZ = new() },
                },
                RotationAngle = request.RotationAngle,
                // A span's degrees of freedom are those it holds: all but the released ones.
                StartPointDegreesOfFreedom = AllDegreesOfFreedom & ~request.StartReleases,
                EndPointDegreesOfFreedom = AllDegreesOfFreedom & ~request.EndReleases,
                Material = material,
            };
            _document.Members.Add(new StandInDocument.Types.StoredMember { Member = member, Spans = { span } });
            return Task.FromResult(new CreateMemberResponse { Member = member });
        }
    }

    // Restrained flags are Fixed, the others Release: Fx/Fy/Fz major/minor/axial, Mx/My/Mz rotational.
    public override Task<CreateSupportResponse> CreateSupport(CreateSupportRequest request, ServerCallContext context)
    {
        Solver.StiffnessData Stiffness(int flag) => new()
        {
            SpringStiffness = (request.Restrained & flag) != 0 ? Solver.SpringStiffness.Fixed : Solver.SpringStiffness.Release,
        };
        lock (_lock)
        {
            var support = new Solver.Support
            {
                Index = NextIndex(_document.Supports.Select(e => e.Index)),
                Id = NewId(),
                Coordinates = _document.ConstructionPoints.First(e => e.Id.Equals(request.PointId)).Coordinates,
                SupportData = new Solver.SupportData
                {
                    SupportType = Solver.SupportType.Structure3D,
                    StiffnessMajor = Stiffness(1),
                    StiffnessMinor = Stiffness(2),
                    StiffnessAxial = Stiffness(4),
                    RotationalStiffnessMajor = Stiffness(16),
                    RotationalStiffnessMinor = Stiffness(32),
                    RotationalStiffnessAxial = Stiffness(64),
                },
            };
            _document.Supports.Add(support);
            return Task.FromResult(new CreateSupportResponse { Support = support });
        }
    }

    public override Task<CreateLoadcaseResponse> CreateLoadcase(CreateLoadcaseRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            var loadcase = new Loadcase
            {
                Id = NewId(),
                Index = NextIndex(_document.Loadcases.Select(e => e.Index)),
                Name = request.Name,
                UserName = request.Name,
                Type = request.Type,
            };
            _document.Loadcases.Add(loadcase);
            return Task.FromResult(new CreateLoadcaseResponse { Loadcase = loadcase });
        }
    }

    // Each term's loadcase goes by its index, its factor as the strength or the service factor.
    public override Task<CreateCombinationResponse> CreateCombination(CreateCombinationRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            var combination = new Combination
            {
                Id = NewId(),
                Index = NextIndex(_document.Combinations.Select(e => e.Index)),
                Name = request.Name,
                UserName = request.Name,
                Active = true,
                Strength = request.Strength,
                Service = !request.Strength,
            };
            combination.LoadcaseIndices.AddRange(request.LoadcaseIds.Select(id => _document.Loadcases.First(e => e.Id.Equals(id)).Index));
            combination.Factors.AddRange(request.Factors.Select(factor => request.Strength ? new LoadcaseFactors { StrengthFactor = factor } : new LoadcaseFactors { ServiceFactor = factor }));
            _document.Combinations.Add(combination);
            return Task.FromResult(new CreateCombinationResponse { Combination = combination });
        }
    }

    public override Task<CreateMemberLoadResponse> CreateMemberLoad(CreateMemberLoadRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            _document.MemberLoads.Add(request);
        }
        return Task.FromResult(new CreateMemberLoadResponse());
    }

    public override Task<CreatePointLoadResponse> CreatePointLoad(CreatePointLoadRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            _document.PointLoads.Add(request);
        }
        return Task.FromResult(new CreatePointLoadResponse());
    }

    private static int NextIndex(IEnumerable<int> indices) => indices.DefaultIfEmpty(-1).Max() + 1;
}
