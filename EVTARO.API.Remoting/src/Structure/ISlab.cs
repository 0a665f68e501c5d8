/*
 * Slab data from IModel.GetSlabsAsync, covering depth, slab and deck kind, concrete densities and
 * weights, stiffness, diaphragm and topping options, and deck product details. The slab holds its
 * items only as int indices in SlabItemIndices, which have the type IModel.GetSlabItemsAsync takes
 * for its indices argument, so item geometry is fetched in a second call.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Materials;

namespace EVTARO.API.Remoting.Structure
{
	/// <summary>
	/// Unknown is listed first, so it is the value of any SlabType left unset.
	/// </summary>
	public enum SlabType
	{
		Unknown,
		Precast,
		SteelPlate,
		Timber,
		Composite,
		Flat,
		OnBeams,
		Rib,
		Waffle,
		FoundationMat,
		General
	}

	public enum ToppingOption
	{
		Unknown,
		None,
		NonStructural,
		Structural
	}

	public interface ISlab : IEntity, IPlanarEntity, IHaveMaterial
	{
		IReadOnlyList<int> SlabItemIndices { get; }
		double Depth { get; }
		SlabType SlabType { get; }
		DeckType DeckType { get; }
		DecompositionType DecompositionType { get; }
		ConcreteType ConcreteType { get; }
		ConcreteDensityClass ConcreteDensityClass { get; }
		double ConcreteWetDensity { get; }
		double ConcreteDryDensity { get; }
		double ConcreteWetWeightPerArea { get; }
		double ConcreteDryWeightPerArea { get; }
		double ShortTermElasticModulus { get; }
		double LongTermMultiple { get; }
		DiaphragmOption DiaphragmOption { get; }
		ToppingOption ToppingOption { get; }
		double ToppingDepth { get; }

		IPrecastConcreteDeck PrecastConcreteDeck { get; }
		IMetalDeck MetalDeck { get; }
	}
}
