/*
 * Wraps an RPC link element section as ILinkElementSection by converting each of its X, Y and Z
 * springs into a SpringSection. Each property is set from a new SpringSection, so all three are
 * non-null after construction.
 */
using LNK = EVTARO.Rpc.Sections.LinkElementSection;

namespace EVTARO.API.Remoting.Sections
{
    internal sealed class LinkElementSection : ILinkElementSection
    {
        #region Constructors

        public LinkElementSection(LNK linkElementSection)
        {
            this.SpringX = new SpringSection(linkElementSection.SpringX);
            this.SpringY = new SpringSection(linkElementSection.SpringY);
            this.SpringZ = new SpringSection(linkElementSection.SpringZ);
        }

        #endregion

        #region ILinkElementSection Implementation

        public ISpringSection SpringX { get; }

        public ISpringSection SpringY { get; }

        public ISpringSection SpringZ { get; }

        #endregion
    }
}
