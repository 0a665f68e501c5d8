/*
 * Turns one RPC structural-wall message into a read-only API object. The constructor passes the
 * index and the message's area element to the AreaElement base, then copies every other field once
 * into a get-only property, converting enums with ToApi and wrapping each panel in a
 * StructuralWallPanel. Nothing is reassigned after construction, so the object shows the message
 * as it was when built.
 */
using System.Collections.Generic;
using System.Linq;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Solver;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Read-only structural wall; the area geometry comes from the AreaElement base and the panels
    /// are wrapped here.
    /// </summary>
    internal sealed class StructuralWall : AreaElement, IStructuralWall
    {
        public StructuralWall(int index, EVTARO.Rpc.Structure.StructuralWall structuralWall)
            : base(index, structuralWall.AreaElement)
        {
            Name = structuralWall.Name;
            Type = structuralWall.Type.ToApi();
            // Panels are wrapped eagerly, in message order, into a new list, so the property
            // exposes the wrappers rather than the message's own panel objects.
            Panels = new List<IStructuralWallPanel>(structuralWall.Panels.Select(panel => new StructuralWallPanel(panel)));
            // As for a support, the data is null when the message carries none.
            SupportData = (structuralWall.SupportData is null) ? null : new SupportData(structuralWall.SupportData);
            MaterialType = structuralWall.MaterialType.ToApi();
            MeshType = structuralWall.MeshType.ToApi();
            Fabrication = structuralWall.Fabrication.ToApi();
            ReinforcementApplicable = structuralWall.ReinforcementApplicable;
            MeshHorizontalSize = structuralWall.MeshHorizontalSize;
            MeshVerticalSize = structuralWall.MeshVerticalSize;
            GenerateSupport = structuralWall.GenerateSupport;
        }

        /// <summary>
        /// Constant for every wall, whatever the message holds.
        /// </summary>
        public override EntityType EntityType => EntityType.StructuralWall;
        public string Name { get; }
        public StructuralWallType Type { get; }
        public IReadOnlyList<IStructuralWallPanel> Panels { get; }
        public ISupportData SupportData { get; }
        public MaterialType MaterialType { get; }
        public MeshType MeshType { get; }
        public MemberFabrication Fabrication { get; }
        public bool ReinforcementApplicable { get; }
        public double MeshHorizontalSize { get; }
        public double MeshVerticalSize { get; }
        public bool GenerateSupport { get; }
    }
}
