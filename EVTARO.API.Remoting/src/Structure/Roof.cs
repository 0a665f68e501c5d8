/*
 * Presents an RPC roof as an IRoof area element. The index and shared area-element data go to the
 * AreaElement base, and this class adds thickness, elastic and thermal constants and the roof type
 * converted with ToApi.
 */
namespace EVTARO.API.Remoting.Structure
{
    internal sealed class Roof : AreaElement, IRoof
    {
        public Roof(
            int index,
            EVTARO.Rpc.Structure.Roof roof) :
            base(index, roof.AreaElement)
        {
            this.Thickness = roof.Thickness;
            this.YoungModulus = roof.YoungModulus;
            this.ShearModulus = roof.ShearModulus;
            this.ThermalExpansionCoefficient = roof.ThermalExpansionCoefficient;
            this.Type = roof.Type.ToApi();
        }

        /// <summary>
        /// Overrides the AreaElement member and is always Roof for this class.
        /// </summary>
        public override EntityType EntityType
        {
            get
            {
                return EntityType.Roof;
            }
        }

        public double Thickness { get; }

        public double YoungModulus { get; }

        public double ShearModulus { get; }

        public double ThermalExpansionCoefficient { get; }

        public RoofType Type { get; }
    }
}
