namespace EVTARO.API.Remoting.Sections
{
    /// <summary>
    /// The group of catalog sections a non-parametric section belongs to (AISC shapes).
    /// </summary>
    public enum SectionGroup
    {
        SG_W,
        SG_HP,
        SG_S,
        SG_WT,
        SG_C,
        SG_MC,
        SG_L,
        SG_2L,
        SG_2LLBB,
        SG_2LSBB,
        SG_2CBB,
        SG_HSSS,
        SG_HSSR,
        SG_HSSC,
        SG_PIPE,
        SG_BAR,
        SG_FLT,
        SG_ROD,
    }
}
