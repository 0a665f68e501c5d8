namespace EVTARO.API.Remoting.Loading
{
    /// <summary>
    /// Forces and moments in global axes
    /// </summary>
    public interface IForce3DGlobal
    {
        double Fx { get; }
        double Fy { get; }
        double Fz { get; }
        double Mx { get; }
        double My { get; }
        double Mz { get; }
    }
}
