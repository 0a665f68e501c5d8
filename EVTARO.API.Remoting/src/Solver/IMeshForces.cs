namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Shell forces and moments in local axes, per node and panel or as a min or max envelope. F*
    /// are forces, M* are bending moments, and Md* are generalized moments given separately for the
    /// top and bottom surfaces.
    /// </summary>
    public interface IMeshForces
    {
        /// <summary>
        /// gets the normal force component Fx in local direction
        /// </summary>
        double Fx { get; }

        /// <summary>
        /// gets the normal force component Fy in local direction
        /// </summary>
        double Fy { get; }

        /// <summary>
        /// gets the normal force component Fxy in local direction
        /// </summary>
        double Fxy { get; }

        /// <summary>
        /// gets the normal force component Fxz in local direction
        /// </summary>
        double Fxz { get; }

        /// <summary>
        /// gets the normal force component Fyz in local direction
        /// </summary>
        double Fyz { get; }

        /// <summary>
        /// gets the bending moment Mx in local direction
        /// </summary>
        double Mx { get; }

        /// <summary>
        /// gets the bending moment My in local direction
        /// </summary>
        double My { get; }

        /// <summary>
        /// gets the bending moment Mxy in local direction
        /// </summary>
        double Mxy { get; }

        /// <summary>
        /// gets the generalized moment Mdx at top surface
        /// </summary>
        double MdxTop { get; }

        /// <summary>
        /// gets the generalized moment Mdx at bottom surface
        /// </summary>
        double MdxBottom { get; }

        /// <summary>
        /// gets the generalized moment Mdy at top surface
        /// </summary>
        double MdyTop { get; }

        /// <summary>
        /// gets the generalized moment Mdy at bottom surface
        /// </summary>
        double MdyBottom { get; }
    }
}
