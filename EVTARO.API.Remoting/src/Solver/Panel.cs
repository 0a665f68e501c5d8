/*
 * Wraps one solver panel received over RPC as a read-only API object that is filled once and never
 * changes. The constructor copies every value from the message. It converts the panel type,
 * cracked option and source entity type from RPC enums through three separate `ToApi` extension
 * classes, and it wraps the material in an API `Material`. `ToString` prints only the index.
 */
using System;
using System.Collections.Generic;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Materials;
using EVTARO.Rpc.Enums;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class Panel : Indexed, IPanel
    {
        /// <summary>
        /// A private copy of the slab item indices, made in the constructor, so that later changes
        /// to the message's collection are not seen through `CountOfSlabItems` or `GetSlabItem`.
        /// </summary>
        private readonly List<int> _slabItemIndices;

        internal Panel(Rpc.Solver.Panel panel) : base(panel.Index)
        {
            Type = EnumExtensions.ToApi(panel.Type);
            Material = new Materials.Material(panel.Material);
            Thickness = panel.Thickness;
            Orientation = panel.Orientation;
            DivideStiffnessBy = panel.DivideStiffnessBy;
            TemperatureLoadTarget = panel.TemperatureLoadTarget;
            AssumeCracked = Materials.EnumExtensions.ToApi(panel.CrackedOption);
            SourceEntityType = API.Remoting.EnumExtensions.ToApi(panel.StructuralEntityType);
            SourceEntityIndex = panel.StructuralEntityIndex;
            SourceEntitySpan = panel.StructuralEntitySpanIndex;
            _slabItemIndices = new List<int>(panel.SlabItemIndices);
        }

        public override string ToString()
        {
            return Index.ToString();
        }

        public IMaterial Material { get; }

        public PanelType Type { get; }

        public double Thickness { get; }

        public double Orientation { get; }

        public double DivideStiffnessBy { get; }

        public bool TemperatureLoadTarget { get; }

        public CrackedOption AssumeCracked { get; }

        public EntityType SourceEntityType { get; }

        public int SourceEntityIndex { get; }

        public int SourceEntitySpan { get; }

        public int CountOfSlabItems => _slabItemIndices.Count;

        /// <summary>
        /// `index` is a position in the list, from 0 to `CountOfSlabItems - 1`, and is not a slab
        /// item index. A value outside that range makes the list indexer throw
        /// `ArgumentOutOfRangeException`.
        /// </summary>
        public int GetSlabItem(int index)
        {
            return _slabItemIndices[index];
        }
    }
}
