/*
 * Read-only IPileType copy of an RPC pile type: name and sizes are taken as they are, and only the
 * shape is converted with ToApi.
 */
namespace EVTARO.API.Remoting.Structure
{
    internal sealed class PileType : IPileType
    {
        public PileType(EVTARO.Rpc.Structure.PileType pileType)
        {
            this.Name = pileType.Name;
            this.Length = pileType.Length;
            this.Dimension = pileType.Dimension;
            this.Shape = pileType.Shape.ToApi();
        }

        public string Name { get; }

        public double Length { get; }

        public double Dimension { get; }

        public PileTypeShape Shape { get; }
    }
}
