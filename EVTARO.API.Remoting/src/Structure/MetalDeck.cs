/*
 * Wraps an RPC-layer metal deck record as a read-only IMetalDeck: the constructor reads each value
 * from the source once, and only the country goes through ToApi while the others are taken as they
 * are.
 */
using System;
using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
    internal sealed class MetalDeck : IMetalDeck
    {
        /// <summary>
        /// The argument must not be null, because its first member access would throw
        /// NullReferenceException.
        /// </summary>
        public MetalDeck(Rpc.Structure.MetalDeck metalDeck)
        {
            // Country is the only value converted before storing, going from the RPC type to
            // Common.Country.
            Country = metalDeck.Country.ToApi ();
            Manufacturer = metalDeck.Manufacturer;
            Reference = metalDeck.Reference;
            Gauge = metalDeck.Gauge;
            Size = metalDeck.Size;
            OverallDepthOfSheet = metalDeck.OverallDepthOfSheet;
            MaximumWidthOfRibB1 = metalDeck.MaximumWidthOfRibB1;
            MaximumWidthOfRibB2 = metalDeck.MaximumWidthOfRibB2;
            MeanWidthOfTrough = metalDeck.MeanWidthOfTrough;
            RibCenters = metalDeck.RibCenters;
            DesignStrengthOfDecking = metalDeck.DesignStrengthOfDecking;
            CoverWidth = metalDeck.CoverWidth;
        }
        /// <summary>
        /// All properties are get-only and set only in the constructor, so an instance never
        /// changes after it is built.
        /// </summary>
        public Common.Country Country { get; }
        public String Manufacturer { get; }
        public String Reference { get; }
        public String Gauge { get; }
        public Double Size { get; }
        public Double OverallDepthOfSheet { get; }
        public Double MaximumWidthOfRibB1 { get; }
        public Double MaximumWidthOfRibB2 { get; }
        public Double MeanWidthOfTrough { get; }
        public Double RibCenters { get; }
        public Double DesignStrengthOfDecking { get; }
        public Double CoverWidth { get; }
    }
}
