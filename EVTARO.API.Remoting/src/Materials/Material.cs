/*
 * Builds a read-only IMaterial from an RPC material. The constructor converts the type and head
 * code through ToApi extensions and copies the name and the three elastic and thermal constants
 * into get-only properties, which are fixed from then on.
 */
using System;

using RPC = EVTARO.Rpc.Materials;

namespace EVTARO.API.Remoting.Materials
{
    internal class Material : IMaterial
    {
        #region Constructors

        internal Material(RPC.Material material)
        {
            // Converted first, so an unmapped material type throws here and stops construction.
            this.Type = material.Type.ToApi();
            this.Name = material.Name;
            this.HeadCode = material.HeadCode.ToApi();
            this.PoissonsRatio = material.PoissonsRatio;
            this.ShearModulus = material.ShearModulus;
            this.ThermalExpansionCoefficient = material.ThermalExpansionCoefficient;
        }

        #endregion

        #region IMaterial Implementation

        public MaterialType Type { get; }

        public string Name { get; }

        public HeadCode HeadCode { get; }

        public double PoissonsRatio { get; }

        public double ShearModulus { get; }

        public double ThermalExpansionCoefficient { get; }

        #endregion
    }
}
