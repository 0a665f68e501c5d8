/*
 * Wraps an RPC pile as a read-only IPile. The index and converted id go to the shared base, and
 * the geometry and pile-type wrappers are built once here, so no property changes afterwards.
 */
namespace EVTARO.API.Remoting.Structure
{
    using Geometry;

    internal sealed class Pile : Common.IdentifiableAndIndexed, IPile
    {
        public Pile(
            int index,
            EVTARO.Rpc.Structure.Pile pile) :
            base(index, Rpc.Helpers.ToApi(pile.Id))
        {
            this.IsMatPile = pile.IsMatPile;
            this.IsPileCapPile = pile.IsPileCapPile;
            this.Direction = new Vector3D(pile.Direction);
            this.Position = new Point3D(pile.Position);
            // PileType's constructor reads fields of pile.PileType, so the RPC pile must carry a
            // non-null pile type.
            this.PileType = new PileType(pile.PileType);
        }

        public EntityType EntityType
        {
            get
            {
                return EntityType.Pile;
            }
        }

        public bool IsMatPile { get; }

        public bool IsPileCapPile { get; }

        public IVector3D Direction { get; }

        public IPoint3D Position { get; }

        public IPileType PileType { get; }
    }
}
