// This is no solver and no structural analysis. "Running the analysis" builds the solver model's
// entities from the structure (a node per construction point, a 1D element per member span, the
// supports) and stores, for each loadcase, support reactions that balance its applied loads: the
// resultant of its point loads and member loads split evenly over the supported nodes, opposite in
// sign, with zero element forces. Nothing is computed from stiffness, and no displacement is stored.
using Grpc.Core;
using EVTARO.Rpc;
using EVTARO.Rpc.Enums;
using EVTARO.Rpc.Loading;
using EVTARO.Rpc.Solver;

namespace EvtaroStandIn;

/// <summary>
/// RunAnalysis: replaces the solver model of the requested analysis type by one built from the
/// open document's structure, with balancing reactions per loadcase. False when there is no support.
/// </summary>
internal partial class StandInService
{
    // Every DegreeOfFreedom flag: Fx, Fy, Fz, Mx, My, Mz.
    private const int AllDegreesOfFreedom = 1 | 2 | 4 | 16 | 32 | 64;

    public override Task<RunAnalysisResponse> RunAnalysis(RunAnalysisRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            var document = _document;
            if (document.Supports.Count == 0)
            {
                return Task.FromResult(new RunAnalysisResponse { Solved = false });
            }
            var stored = new StoredSolverModel
            {
                Model = new SolverModel { Id = NewId(), AnalysisType = request.AnalysisType },
                ResultTypes = { SolverResultType.Statics },
            };
            foreach (var point in document.ConstructionPoints)
            {
                NodeAt(stored, point.Coordinates);
            }
            foreach (var support in document.Supports)
            {
                var node = NodeAt(stored, support.Coordinates);
                node.Supports.Add(support);
                node.IsSupporting = true;
                node.SupportData ??= support.SupportData;
            }
            foreach (var member in document.Members)
            {
                for (var spanIndex = 0; spanIndex < member.Spans.Count; spanIndex++)
                {
                    var span = member.Spans[spanIndex];
                    var element = new Element1d
                    {
                        Index = stored.Elements1D.Count,
                        StartNode = NodeAt(stored, span.StartPoint).Index,
                        EndNode = NodeAt(stored, span.EndPoint).Index,
                        Active = true,
                        StartDof = span.StartPointDegreesOfFreedom,
                        EndDof = span.EndPointDegreesOfFreedom,
                        StartRigidOffset = new(),
                        EndRigidOffset = new(),
                        Fabrication = member.Member.Fabrication,
                        Construction = member.Member.Construction,
                        ExtendedSection = span.ExtendedSection,
                        Material = span.Material,
                    };
                    stored.Elements1D.Add(element);
                    stored.Nodes[element.StartNode].Element1DIndices.Add(element.Index);
                    stored.Nodes[element.EndNode].Element1DIndices.Add(element.Index);
                    stored.SpanElements.Add(new SpanElements { MemberId = member.Member.Id, SpanIndex = spanIndex, ElementIndices = { element.Index } });
                }
            }
            var supported = stored.Nodes.Where(node => node.IsSupporting).ToList();
            var share = 1.0 / supported.Count;
            foreach (var loadcase in document.Loadcases)
            {
                var applied = Applied(document, loadcase.Id);
                stored.Results.Add(new StoredResults
                {
                    LoadingId = loadcase.Id,
                    SolverResultType = SolverResultType.Statics,
                    LoadingResultType = LoadingResultType.Base,
                    Mode = -1,
                    NodalForces =
                    {
                        new NodalForces
                        {
                            Type = NodalForceType.Reaction,
                            Forces =
                            {
                                supported.Select(node => new NodeForce
                                {
                                    NodeIndex = node.Index,
                                    Force = new Force3d
                                    {
                                        Fx = -applied.Fx * share, Fy = -applied.Fy * share, Fz = -applied.Fz * share,
                                        Mx = -applied.Mx * share, My = -applied.My * share, Mz = -applied.Mz * share,
                                    },
                                }),
                            },
                        },
                    },
                    ElementForces =
                    {
                        new ElementForces
                        {
                            Position = PositionAtElement.AtBeginningOfElement,
                            Forces =
                            {
                                stored.Elements1D.Select(element => new ElementForce
                                {
                                    StartForce = new ElementEndForce { ElementIndex = element.Index, Force = new() },
                                    EndForce = new ElementEndForce { ElementIndex = element.Index, Force = new() },
                                }),
                            },
                        },
                    },
                });
            }
            var earlier = document.SolverModels.Where(item => item.Model.AnalysisType == request.AnalysisType).ToList();
            foreach (var item in earlier)
            {
                document.SolverModels.Remove(item);
            }
            document.SolverModels.Add(stored);
            return Task.FromResult(new RunAnalysisResponse { Solved = true });
        }
    }

    // The node at the coordinates, added when there is none yet.
    private static Node NodeAt(StoredSolverModel stored, EVTARO.Rpc.Geometry.Point3d coordinates)
    {
        var node = stored.Nodes.FirstOrDefault(item => item.Coordinates.Equals(coordinates));
        if (node == null)
        {
            node = new Node { Index = stored.Nodes.Count, Dof = AllDegreesOfFreedom, Coordinates = coordinates };
            stored.Nodes.Add(node);
        }
        return node;
    }

    // The resultant of a loadcase's point loads (forces and moments) and member loads (forces in
    // global X, Y or Z): a point load on a span gives its value, a distributed one its average
    // value times the loaded length.
    private static Force3d Applied(StandInDocument document, Uuid loadcaseId)
    {
        var total = new Force3d();
        foreach (var load in document.PointLoads.Where(load => load.LoadcaseId.Equals(loadcaseId)))
        {
            total.Fx += load.Force.Fx;
            total.Fy += load.Force.Fy;
            total.Fz += load.Force.Fz;
            total.Mx += load.Force.Mx;
            total.My += load.Force.My;
            total.Mz += load.Force.Mz;
        }
        foreach (var load in document.MemberLoads.Where(load => load.LoadcaseId.Equals(loadcaseId)))
        {
            var span = document.Members.SelectMany(member => member.Spans).First(item => item.Id.Equals(load.SpanId));
            var value = load.Type == MemberLoadType.Force
                ? load.StartValue
                : (load.StartValue + load.EndValue) / 2 * (load.EndPosition - load.StartPosition) * span.Length;
            switch (load.Direction)
            {
                case LoadDirection.Xg:
                    total.Fx += value;
                    break;
                case LoadDirection.Yg:
                    total.Fy += value;
                    break;
                case LoadDirection.Zg:
                    total.Fz += value;
                    break;
            }
        }
        return total;
    }
}
