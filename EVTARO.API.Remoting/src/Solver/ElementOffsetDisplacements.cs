/*
 * Pairs the start and end displacement messages of one element in a single object, converting the
 * displacement in each message into a Loading.Displacement.
 */
namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Both ends carry the element index; it is read from the start.
    /// </summary>
    internal sealed class ElementOffsetDisplacements : IElementOffsetDisplacements
    {
        internal ElementOffsetDisplacements(Rpc.Solver.ElementEndDisplacement startDisplacement, Rpc.Solver.ElementEndDisplacement endDisplacement)
        {
            // The end message's index is never compared, so callers must pass both ends of the
            // same element.
            ElementIndex = startDisplacement.ElementIndex;
            StartOffsetDisplacement = new Loading.Displacement(startDisplacement.Displacement);
            EndOffsetDisplacement = new Loading.Displacement(endDisplacement.Displacement);
        }

        public int ElementIndex { get; }

        public Loading.IDisplacement StartOffsetDisplacement { get; }

        public Loading.IDisplacement EndOffsetDisplacement { get; }
    }
}
