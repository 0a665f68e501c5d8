/*
 * Builds a read-only ISlab from an RPC slab in one constructor pass. It derives from no base
 * class, so it keeps its own converted Id and the caller-supplied Index. Enum-like settings are
 * converted with ToApi, numeric values are kept as they are, and the material, precast deck and
 * metal deck become nested wrapper objects. The slab refers to its slab items and construction
 * plane only by index.
 */
namespace EVTARO.API.Remoting.Structure
{
    using System;
    using System.Collections.Generic;
    using Materials;

    internal sealed class Slab : ISlab
    {
        public Slab(
            int index,
            EVTARO.Rpc.Structure.Slab slab)
        {
            this.Id = Rpc.Helpers.ToApi(slab.Id);
            this.Index = index;
            this.ConstructionPlaneIndex = slab.ConstructionPlaneIndex;
            // The indices are copied into a new list, so later changes to the RPC collection don't
            // show through. An empty source gives an empty list, and a null one throws.
            this.SlabItemIndices = new List<int>(slab.SlabItemIndices);
            this.Depth = slab.Depth;
            this.SlabType = slab.SlabType.ToApi();
            this.DeckType = slab.DeckType.ToApi();
            this.DecompositionType = slab.DecompositionType.ToApi();
            this.ConcreteType = slab.ConcreteType.ToApi();
            this.ConcreteDensityClass = slab.ConcreteDensityClass.ToApi();
            this.Material = new Material(slab.Material);
            this.ConcreteWetDensity = slab.ConcreteWetDensity;
            this.ConcreteDryDensity = slab.ConcreteDryDensity;
            this.ConcreteWetWeightPerArea = slab.ConcreteWetWeightPerArea;
            this.ConcreteDryWeightPerArea = slab.ConcreteDryWeightPerArea;
            this.ShortTermElasticModulus = slab.ShortTermElasticModulus;
            this.LongTermMultiple = slab.LongTermMultiple;
            this.DiaphragmOption = slab.DiaphragmOption.ToApi();
            this.ToppingOption = slab.ToppingOption.ToApi();
            this.ToppingDepth = slab.ToppingDepth;
            // Both deck wrappers are built for every slab regardless of DeckType, so the RPC slab
            // must supply non-null PrecastConcreteDeck data.
            this.PrecastConcreteDeck = new PrecastConcreteDeck(slab.PrecastConcreteDeck);
            this.MetalDeck = new MetalDeck(slab.MetalDeck);
        }

        public Guid Id { get; }

        public int Index { get; }

        public EntityType EntityType
        {
            get
            {
                return EntityType.Slab;
            }
        }

        public int ConstructionPlaneIndex { get; }

        public IMaterial Material { get; }

        public IReadOnlyList<int> SlabItemIndices { get; }

        public double Depth { get; }

        public SlabType SlabType { get; }

        public DeckType DeckType { get; }

        public DecompositionType DecompositionType { get; }

        public ConcreteType ConcreteType { get; }

        public ConcreteDensityClass ConcreteDensityClass { get; }

        public double ConcreteWetDensity { get; }

        public double ConcreteDryDensity { get; }

        public double ConcreteWetWeightPerArea { get; }

        public double ConcreteDryWeightPerArea { get; }

        public double ShortTermElasticModulus { get; }

        public double LongTermMultiple { get; }

        public DiaphragmOption DiaphragmOption { get; }

        public ToppingOption ToppingOption { get; }

        public double ToppingDepth { get; }

        public IPrecastConcreteDeck PrecastConcreteDeck { get; }

        public IMetalDeck MetalDeck { get; }
    }
}
