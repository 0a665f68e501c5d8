using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of 1D-element
    /// </summary>
    public interface IElement1D : IIndexed, IHaveMaterial
    {
        /// <summary>
        /// Retrieve node by index
        /// </summary>
        /// <param name="endIndex">Zero-based index of element end. 0 for start, 1 for end</param>
        /// <returns></returns>
        int GetNode(int endIndex);

        /// <summary>
        /// Active state
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// Degree of freedom
        /// </summary>
        DegreeOfFreedom GetDOF(int endIndex);

        /// <summary>
        /// Rigid offset
        /// </summary>
        IVector3D GetRigidOffset(int endIndex);

        /// <summary>
        /// Rigid zone
        /// </summary>
        double GetRigidZone(int endIndex);

        /// <summary>
        /// Bending fabrication
        /// </summary>
        MemberFabrication Fabrication { get; }

        /// <summary>
        /// Construction method
        /// </summary>
        MemberConstruction Construction { get; }

        /// <summary>
        /// Constant extended section
        /// </summary>
        IExtendedSection ExtendedSection { get; }

        /// <summary>
        /// Member friction multiplier that takes into account the effect of composite action
        /// increasing the second moment of area and reducing flexibility
        /// </summary>
        double Gamma { get; }

        /// <summary>
        /// Consider member to be cracked at ultimate limit state
        /// </summary>
        CrackedOption AssumeCracked { get; }
    }
}
