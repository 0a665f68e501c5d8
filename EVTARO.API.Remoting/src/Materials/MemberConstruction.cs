namespace EVTARO.API.Remoting.Materials
{
    /// <summary>
    /// Defines what a member is built of
    /// </summary>
    public enum MemberConstruction
    {
        Unknown = 0,
        Steel = 1,
        Concrete = 2,
        Timber = 3,
        Composite = 4,
    }
}
