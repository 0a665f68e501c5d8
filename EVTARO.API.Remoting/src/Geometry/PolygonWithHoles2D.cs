/*
 * Wraps an RPC polygon with holes as the API interface, converting the contour and each hole into
 * Polygon2D once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using EVTARO.Rpc.Geometry;

namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class PolygonWithHoles2D : IPolygonWithHoles2D
    {
        internal PolygonWithHoles2D(PolygonWithHoles2d polygonWithHoles2d)
        {
            Contour = new Polygon2D(polygonWithHoles2d.Contour);
            // Holes are built eagerly into a new list in source order, and an empty RPC hole
            // collection yields an empty list.
            Holes = new List<IPolygon2D>(polygonWithHoles2d.Holes.Select(hole => new Polygon2D(hole)));
        }

        public IPolygon2D Contour { get; }
        public IReadOnlyList<IPolygon2D> Holes { get; }
    }
}
