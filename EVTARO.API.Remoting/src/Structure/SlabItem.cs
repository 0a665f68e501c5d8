/*
 * Presents an RPC slab item as an ISlabItem area element. On top of the AreaElement base it adds
 * outline edges, a depth override, column-drop, overhang and cover values, all fixed at
 * construction.
 */
namespace EVTARO.API.Remoting.Structure
{
    using Common;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class SlabItem : AreaElement, ISlabItem
    {
        public SlabItem(
            int index,
            EVTARO.Rpc.Structure.SlabItem slabItem) :
            base(index, slabItem.AreaElement)
        {
            // The List constructor runs the Select at once, so every edge wrapper is created here
            // rather than lazily on each read. A null Edges collection would throw.
            this.Edges = new List<ISlabItemEdge>(slabItem.Edges.Select(edge => new SlabItemEdge(edge)));
            this.OverridesSlabDepth = slabItem.OverridesSlabDepth;
            this.Depth = slabItem.Depth;
            this.VerticalOffset = slabItem.VerticalOffset;
            this.IsColumnDrop = slabItem.IsColumnDrop;
            this.ColumnDropPlanBreadth = slabItem.ColumnDropPlanBreadth;
            this.ColumnDropPlanDepth = slabItem.ColumnDropPlanDepth;
            this.IsOverhang = slabItem.IsOverhang;
            // Overhang data is wrapped even when IsOverhang is false, so the RPC item must always
            // supply it.
            this.OverhangData = new SlabItemOverhangData(slabItem.OverhangData);
            this.TopCover = slabItem.TopCover;
            this.BottomCover = slabItem.BottomCover;
        }

        public override EntityType EntityType
        {
            get
            {
                return EntityType.SlabItem;
            }
        }

        public IReadOnlyList<ISlabItemEdge> Edges { get; }

        public bool OverridesSlabDepth { get; }

        public double Depth { get; }

        public double VerticalOffset { get; }

        public bool IsColumnDrop { get; }

        public double ColumnDropPlanBreadth { get; }

        public double ColumnDropPlanDepth { get; }

        public bool IsOverhang { get; }

        public ISlabItemOverhangData OverhangData { get; }

        public double TopCover { get; }

        public double BottomCover { get; }
    }
}
