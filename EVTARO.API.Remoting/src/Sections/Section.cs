/*
 * Copies one catalog section's long name from the wire message; SectionFactory creates one per
 * returned section.
 */
using RPC = EVTARO.Rpc.Catalog;

namespace EVTARO.API.Remoting.Sections
{
    internal class Section : ISection
    {
        #region Constructors

        internal Section(RPC.Section section)
        {
            this.LongName = section.LongName;
        }

        #endregion

        #region ISection Implementation

        public string LongName { get; }

        #endregion
    }
}
