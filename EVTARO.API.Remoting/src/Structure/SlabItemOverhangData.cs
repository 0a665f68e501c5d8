/*
 * Read-only copy of an RPC slab item's overhang settings: the edge-parallel and tapered flags, the
 * curvature and two widths, all taken over without conversion.
 */
namespace EVTARO.API.Remoting.Structure
{
    internal sealed class SlabItemOverhangData : ISlabItemOverhangData
    {
        public SlabItemOverhangData(
            EVTARO.Rpc.Structure.SlabItemOverhangData slabItemOverhangData)
        {
            this.IsEdgeParallel = slabItemOverhangData.IsEdgeParallel;
            this.Curvature = slabItemOverhangData.Curvature;
            this.IsTapered = slabItemOverhangData.IsTapered;
            // Both widths are kept as given, whatever IsTapered is set to.
            this.Width1 = slabItemOverhangData.Width1;
            this.Width2 = slabItemOverhangData.Width2;
        }

        public bool IsEdgeParallel { get; }

        public double Curvature { get; }

        public bool IsTapered { get; }

        public double Width1 { get; }

        public double Width2 { get; }
    }
}
