/*
 * Presents RPC spring data through ISpringSection as ten get-only stiffness values fixed at
 * construction. One constructor takes a full RPC spring section and the other takes a linear
 * spring section. C# overload resolution picks between them by the static type of the argument
 * passed in from ExtendedSection or LinkElementSection.
 */
using SPR = EVTARO.Rpc.Sections.SpringSection;
using LNS = EVTARO.Rpc.Sections.LinearSpringSection;

namespace EVTARO.API.Remoting.Sections
{
    internal class SpringSection : ISpringSection
    {
        #region Constructors

        /// <summary>
        /// Copies all ten values one for one from a full RPC spring section. These include separate
        /// tension and compression stiffnesses and force limits for axial and torsional behaviour.
        /// </summary>
        internal SpringSection(SPR springSection)
        {
            this.LinearSpringStiffness = springSection.LinearSpringStiffness;
            this.RotationalSpringStiffness = springSection.RotationalSpringStiffness;
            this.AxialStiffnessKTension = springSection.AxialStiffnessKTension;
            this.AxialFMaxTension = springSection.AxialFMaxTension;
            this.AxialStiffnessKCompression = springSection.AxialStiffnessKCompression;
            this.AxialFMaxCompression = springSection.AxialFMaxCompression;
            this.TorsionalStiffnessKTension = springSection.TorsionalStiffnessKTension;
            this.TorsionalFMaxTension = springSection.TorsionalFMaxTension;
            this.TorsionalStiffnessKCompression = springSection.TorsionalStiffnessKCompression;
            this.TorsionalFMaxCompression = springSection.TorsionalFMaxCompression;
        }

        /// <summary>
        /// Used where only linear and rotational stiffness exist. The eight axial and torsional
        /// values are set to 0, so a caller cannot tell a zero limit from one that the source never
        /// had.
        /// </summary>
        internal SpringSection(LNS linearSpringSection)
        {
            // TransitionalStiffness goes to LinearSpringStiffness and RotationalStiffness goes to
            // RotationalSpringStiffness. For example, a linear spring with TransitionalStiffness
            // 500 and RotationalStiffness 20 yields 500 and 20, and the other eight properties are
            // 0.
            this.LinearSpringStiffness = linearSpringSection.TransitionalStiffness;
            this.RotationalSpringStiffness = linearSpringSection.RotationalStiffness;
            this.AxialStiffnessKTension = default(double);
            this.AxialFMaxTension = default(double);
            this.AxialStiffnessKCompression = default(double);
            this.AxialFMaxCompression = default(double);
            this.TorsionalStiffnessKTension = default(double);
            this.TorsionalFMaxTension = default(double);
            this.TorsionalStiffnessKCompression = default(double);
            this.TorsionalFMaxCompression = default(double);
        }

        #endregion

        #region ISpringSection Implementation

        public double LinearSpringStiffness { get; }

        public double RotationalSpringStiffness { get; }

        public double AxialStiffnessKTension { get; }

        public double AxialFMaxTension { get; }

        public double AxialStiffnessKCompression { get; }

        public double AxialFMaxCompression { get; }

        public double TorsionalStiffnessKTension { get; }

        public double TorsionalFMaxTension { get; }

        public double TorsionalStiffnessKCompression { get; }

        public double TorsionalFMaxCompression { get; }

        #endregion
    }
}
