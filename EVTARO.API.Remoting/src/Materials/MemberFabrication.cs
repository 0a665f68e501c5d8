namespace EVTARO.API.Remoting.Materials
{
    /// <summary>
    /// Defines how a member is made
    /// </summary>
    public enum MemberFabrication
    {
        Unknown = 0,
        RolledSection = 1,
        Welded = 2,
        ColdFormed = 3,
    }
}
