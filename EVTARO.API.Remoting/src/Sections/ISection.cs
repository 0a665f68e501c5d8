namespace EVTARO.API.Remoting.Sections
{
    /// <summary>
    /// A non-parametric section of a catalog.
    /// </summary>
    public interface ISection
    {
        string LongName { get; }
    }
}
