/*
 * Copies an RPC precast concrete deck into a read-only IPrecastConcreteDeck. The country is
 * converted to the API value with ToApi, while manufacturer, reference, gauge and the numeric
 * sizes and weight are taken over unchanged.
 */
namespace EVTARO.API.Remoting.Structure
{
    using Common;

    internal sealed class PrecastConcreteDeck : IPrecastConcreteDeck
    {
        /// <summary>
        /// The argument must be non-null, because its fields are read directly. Slab builds one of
        /// these for every slab, whatever its deck type.
        /// </summary>
        public PrecastConcreteDeck(EVTARO.Rpc.Structure.PrecastConcreteDeck precastConcreteDeck)
        {
            this.Country = precastConcreteDeck.Country.ToApi();
            this.Manufacturer = precastConcreteDeck.Manufacturer;
            this.Reference = precastConcreteDeck.Reference;
            this.Gauge = precastConcreteDeck.Gauge;
            this.Depth = precastConcreteDeck.Depth;
            this.NominalUnitWidth = precastConcreteDeck.NominalUnitWidth;
            this.CoreCentreSpacing = precastConcreteDeck.CoreCentreSpacing;
            this.WeightPerArea = precastConcreteDeck.WeightPerArea;
        }

        public Country Country { get; }
        public string Manufacturer { get; }
        public string Reference { get; }
        public string Gauge { get; }
        public double Depth { get; }
        public double NominalUnitWidth { get; }
        public double CoreCentreSpacing { get; }
        public double WeightPerArea { get; }
    }
}
