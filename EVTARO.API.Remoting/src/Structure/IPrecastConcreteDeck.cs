/*
 * Precast deck product data, reached from a slab through ISlab.PrecastConcreteDeck: maker,
 * reference, depth, widths and weight per area.
 */
using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
	public interface IPrecastConcreteDeck
	{
		Country Country { get; }
		string Manufacturer { get; }
		string Reference { get; }
		string Gauge { get; }
		double Depth { get; }
		double NominalUnitWidth { get; }
		double CoreCentreSpacing { get; }
		double WeightPerArea { get; }
	}
}
