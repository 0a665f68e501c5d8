/*
 * Builds a read-only public view of a remote horizontal construction plane: the constructor passes
 * the index and base plane to ConstructionPlane, then sets each field once, converting the plane
 * type and source plane id through ToApi extensions. Properties are get-only, so the object is
 * fixed after construction.
 */
using System;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    internal sealed class HorizontalConstructionPlane : ConstructionPlane, IHorizontalConstructionPlane
    {
        public HorizontalConstructionPlane(int index, Rpc.Structure.HorizontalConstructionPlane horizontalConstructionPlane) : base(index, horizontalConstructionPlane.BasePlane)
        {
            ShortReference = horizontalConstructionPlane.ShortReference;
            LongReference = horizontalConstructionPlane.LongReference;
            Level = horizontalConstructionPlane.Level;
            ZIndex = horizontalConstructionPlane.ZIndex;
            Floor = horizontalConstructionPlane.Floor;
            // Throws InvalidEnumArgumentException for an unmapped remote plane type, which aborts
            // construction.
            Type = horizontalConstructionPlane.PlaneType.ToApi();
            SlabThickness = horizontalConstructionPlane.SlabThickness;
            SourcePlaneId = horizontalConstructionPlane.SourcePlaneId.ToApi();
        }

        public override EntityType EntityType => EntityType.HorizontalConstructionPlane;
        public string ShortReference { get; }
        public string LongReference { get; }
        public double Level { get; }
        public int ZIndex { get; }
        public bool Floor { get; }
        public PlaneType Type { get; }
        public double SlabThickness { get; }
        public Guid SourcePlaneId { get; }
    }
}
