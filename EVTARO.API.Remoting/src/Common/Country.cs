namespace EVTARO.API.Remoting.Common
{
    /// <summary>
    /// Defines the country
    /// </summary>
    public enum Country
    {
        /// <summary>
        /// Numbers are explicit and run from 0. Unknown is the enum's default value.
        /// </summary>
        Unknown = 0,
        Worldwide = 1,
        USA = 2,
        Canada = 3,
        SouthAfrica = 4,
        UK = 5,
        Europe = 6,
        Ireland = 7,
        Australia = 8,
        Malaysia = 9,
        Singapore = 10,
        China = 11,
        Japan = 12,
        India = 13,
        Korea = 14,
        Taiwan = 15,
        Thailand = 16,
        Finland = 17,
        Norway = 18,
        Sweden = 19,
        Philippines = 20,
        Indonesia = 21,
    }
}
