namespace EVTARO.API.Remoting.Loading
{
    /// <summary>
    /// Forces and moments in the local axes of an element
    /// </summary>
    public interface IForce3DLocal
    {
        double Fx { get; }
        double Fy { get; }
        double Fz { get; }
        double Mx { get; }
        double My { get; }
        double Mz { get; }
    }
}
