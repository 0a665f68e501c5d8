/*
 * Wraps one RPC slab-item edge, turning its segment into an ISegment2D through Segment2DBase.ToApi
 * and exposing the RPC Linear flag as IsLinear.
 */
namespace EVTARO.API.Remoting.Structure
{
    using Geometry;

    internal sealed class SlabItemEdge : ISlabItemEdge
    {
        public SlabItemEdge(
            EVTARO.Rpc.Structure.SlabItemEdge slabItemEdge)
        {
            this.Segment = Segment2DBase.ToApi(slabItemEdge.Segment);
            this.IsLinear = slabItemEdge.Linear;
            this.Curvature = slabItemEdge.Curvature;
        }

        public ISegment2D Segment { get; }

        public bool IsLinear { get; }

        public double Curvature { get; }
    }
}
