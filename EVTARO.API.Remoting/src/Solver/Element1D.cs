/*
 * Builds a read-only 1D element from its reply message. Each per-end pair (nodes, degrees of
 * freedom, rigid offsets, rigid zones) goes into a two-slot array, so one getter per quantity
 * serves both ends. Material, extended section, fabrication, construction and cracked option are
 * converted once into API objects and enums.
 */
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Solver 1D element. The per-end values are indexed 0 for the start and 1 for the end; any
    /// other end index throws IndexOutOfRangeException.
    /// </summary>
    internal sealed class Element1D : Indexed, IElement1D
    {
        private readonly int[] _nodes;
        private readonly DegreeOfFreedom[] _dofs;
        private readonly IVector3D[] _rigidOffsets;
        private readonly double[] _rigidZones;

        internal Element1D(Rpc.Solver.Element1d element) : base(element.Index)
        {
            _nodes = new[] { element.StartNode, element.EndNode };
            Active = element.Active;
            // The message's degree-of-freedom numbers are cast straight to the enum, so any
            // number, including one with no named member, passes through unchanged.
            _dofs = new[] { (DegreeOfFreedom)element.StartDof, (DegreeOfFreedom)element.EndDof };
            // Each end offset becomes a Vector3D built from its own message and is stored as
            // IVector3D.
            _rigidOffsets = new IVector3D[] { new Vector3D(element.StartRigidOffset), new Vector3D(element.EndRigidOffset) };
            _rigidZones = new[] { element.StartRigidZone, element.EndRigidZone };
            // These three conversions call Materials.EnumExtensions by its full name.
            Fabrication = Materials.EnumExtensions.ToApi(element.Fabrication);
            Construction = Materials.EnumExtensions.ToApi(element.Construction);
            ExtendedSection = new Sections.ExtendedSection(element.ExtendedSection);
            Gamma = element.Gamma;
            AssumeCracked = Materials.EnumExtensions.ToApi(element.CrackedOption);
            // The material and section are wrapped once here and the same instances are returned
            // on every read.
            Material = new Materials.Material(element.Material);
        }

        public IMaterial Material { get; }

        public int GetNode(int endIndex)
        {
            return _nodes[endIndex];
        }

        public bool Active { get; }

        public DegreeOfFreedom GetDOF(int endIndex)
        {
            return _dofs[endIndex];
        }

        public IVector3D GetRigidOffset(int endIndex)
        {
            return _rigidOffsets[endIndex];
        }

        public double GetRigidZone(int endIndex)
        {
            return _rigidZones[endIndex];
        }

        public MemberFabrication Fabrication { get; }

        public MemberConstruction Construction { get; }

        public IExtendedSection ExtendedSection { get; }

        public double Gamma { get; }

        public CrackedOption AssumeCracked { get; }
    }
}
